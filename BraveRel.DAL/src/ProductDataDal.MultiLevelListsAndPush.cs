/*
 * Reads product lists for multi-level distribution and pushes products to agency customers. The
 * five paged list methods escape the caller's filter clause, fill a stored-procedure parameter
 * array by index, and pass it to RunProcedure. RunProcedure supplies the total row count through
 * an out argument, and the method returns the first table; on any exception the method logs
 * through ExceptionHandler, sets the count to zero and returns null. GetListByProductIds reads
 * either through MultiLevelProductDal or directly from View_ProductInfo. ProductPush and
 * ProductAllPush open one connection, reuse one SqlCommand, run a push procedure per selected
 * customer and count successes, while AgencyUpdatePuaway changes shelf state in two tables under
 * one transaction. The shared fields customerDal, settingDal, multiproductDal and
 * proallpushcustomerDal are reassigned inside the methods that use them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    public partial class ProductDataDal : ProductData
    {
        /// <summary>
        /// 获取产品数据信息
        /// 数据源：多级分销上下级产品表（MultiLevelProduct）+存储过程
        /// </summary>
        /// <param name="manufacturersId">厂商Id</param>
        /// <param name="quarazoDataId">管理员推广ID</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="isOrderWhere">是否排除筛选条件的第一个 and</param>
        /// <param name="searchContent">查询内容</param>
        /// <param name="isCategorySearch">是否分类查询</param>
        /// <param name="multproCategoryIds">多选分类查询Ids</param>
        /// <param name="proCategoryIds">多选分类其中之一查询Ids</param>
        /// <param name="proAndCategoryIds">多选分类都是包含查询Ids</param>
        /// <param name="roomId">仓库id</param>
        /// <param name="wheres">查询条件</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="pageSize">每页显示行数</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="Counts">总行数</param>
        /// <returns></returns>
        public DataTable GetProcMultiLevelProductInfo(Guid manufacturersId, Guid quarazoDataId, Guid customerId, bool isOrderWhere, string searchContent, bool isCategorySearch, string multproCategoryIds, string proCategoryIds, string proAndCategoryIds, Guid roomId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Everything runs inside this try, so a failure in the escaping, the parameter setup
            // or the procedure call gives a null table and a zero count; callers must check for
            // null before reading rows.
            try
            {
                //处理带关键字转义  前端係统输入形式('asd_')  数据库保存 ('asd\_')
                wheres = BraveRel.Comm.SQLHelper.whereSQLFilterKeyWord(wheres);
                // Gives the out argument a value up front; the call to RunProcedure below
                // overwrites it through its own out argument with the procedure's total row count.
                Counts = 0;

                // Values are assigned below by array index, so inserting or reordering an entry
                // here means shifting every index after it; the output parameter @Counts must stay
                // in the slot that receives ParameterDirection.Output.
                SqlParameter[] parameters = {				
					new SqlParameter("@ManufacturersId", SqlDbType.VarChar,100),
					new SqlParameter("@QuarazoDataId", SqlDbType.VarChar,100),
                    new SqlParameter("@CustomerId", SqlDbType.VarChar,100),
					new SqlParameter("@strSearch", SqlDbType.VarChar,1000000),
                    new SqlParameter("@IsCategorySearch",SqlDbType.Bit,1),
                    new SqlParameter("@strMultProCategoryIds", SqlDbType.VarChar,1000000),
                    new SqlParameter("@strProCategoryIds", SqlDbType.VarChar,1000000),
                    new SqlParameter("@strAndProCategoryIds", SqlDbType.VarChar,1000000),
					new SqlParameter("@strWhere", SqlDbType.VarChar,1000000),
                    new SqlParameter("@IsOrderWhere",SqlDbType.Bit,1),
                    new SqlParameter("@StockRoomId", SqlDbType.VarChar,100),
					new SqlParameter("@OrderByFld", SqlDbType.VarChar,500),
					new SqlParameter("@pageSize", SqlDbType.VarChar,50),
					new SqlParameter("@pageIndex", SqlDbType.VarChar,50),
					new SqlParameter("@Counts", SqlDbType.Int)
					};

                // The Guid parameters are declared VarChar, so the ids are sent in text form; a
                // 36-character Guid string fits well within the size of 100.
                parameters[0].Value = manufacturersId.ToString();
                parameters[1].Value = quarazoDataId.ToString();
                parameters[2].Value = customerId.ToString();
                parameters[3].Value = searchContent;
                // Passed as a Bit, so the procedure receives 1 for true and 0 for false.
                parameters[4].Value = isCategorySearch;
                parameters[5].Value = multproCategoryIds;
                parameters[6].Value = proCategoryIds;
                parameters[7].Value = proAndCategoryIds;
                parameters[8].Value = wheres;
                parameters[9].Value = isOrderWhere;
                // When no warehouse is chosen, Guid.Empty becomes an empty string rather than its
                // text form, so the procedure sees an empty value instead of a Guid.
                parameters[10].Value = Guid.Empty == roomId ? "" : roomId.ToString();
                parameters[11].Value = orderBy;
                // The page numbers are ints placed into VarChar parameters, so they reach the
                // procedure as text, for example a page size of 20 is sent as "20".
                parameters[12].Value = pageSize;
                parameters[13].Value = pageIndex;
                // @Counts is the only output parameter; the procedure fills it with the total
                // number of matching rows, not just the rows on this page.
                parameters[14].Direction = ParameterDirection.Output;

                string sqlCmd = "Proc_MultiLevelProduct_Info";
                IDataParameter[] dbprms = parameters;

                // The SqlParameter array is handed over as IDataParameter[]; "ds" names the
                // returned DataSet, and only its first table is returned to the caller.
                return RunProcedure(sqlCmd, dbprms, "ds", out Counts).Tables[0];
            }
            catch (Exception ex)
            {
                // After logging, the count is reset to zero because RunProcedure may have failed
                // before or after setting it.
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取产品信息
        /// 如果非代理则数据源来自 ：产品库（ProductData）
        /// 数据源为代理 ，则数据来源于：多级分销上下级相关表（MultiLevelProduct）
        /// </summary>
        /// <param name="manufacturersId">厂商Id</param>
        /// <param name="quarazoDataId">管理员推广ID</param>
        /// <param name="isAgency">是否代理</param>
        /// <param name="productIds">产品Ids</param>
        public DataTable GetListByProductIds(Guid manufacturersId, Guid quarazoDataId, bool isAgency, string productIds)
        {
            // Holds the SQL text used only by the non-agency branch.
            string sortString = "";
            // Agency callers read from the multi-level product data, and all other callers read
            // from the plain product view.
            if (isAgency)
            {    
                // A new MultiLevelProductDal on the same database name replaces whatever the
                // shared field held before.
                multiproductDal = new MultiLevelProductDal(_dbName);

                // Filters to released rows and sorts by OrderIndex and then CreateTime, both
                // descending, which matches the non-agency branch; productIds is passed through
                // unchanged.
                return multiproductDal.GetModelFromView(manufacturersId, quarazoDataId, productIds,"[Release]=1", "[OrderIndex] DESC,[CreateTime] DESC");

            }

            else
            {

                // productIds is a comma-separated list expanded by dbo.split; null becomes an
                // empty string and single quotes are doubled so the text stays inside the literal,
                // for example "12,15" becomes split('12,15',',').
                sortString = "select * from View_ProductInfo where id in(select * from dbo.split('" + (productIds ?? "").Replace("'", "''") + "',',')) AND [Release]=1 Order by [OrderIndex] DESC,[CreateTime] DESC";

                // This method has no try/catch, so query errors propagate to the caller instead of
                // producing null as in the paged methods.
                return Query(sortString).Tables[0];
            }

        }


        /// <summary>
        /// 获取代理链接查询页面的产品数据信息
        /// 数据源为 ：多级分销上下级产品表（MultiLevelProduct）
        /// </summary>
        /// <param name="quarazoDataId">管理员推广ID</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="isOrderWhere">是否排除筛选条件的第一个 and</param>
        /// <param name="searchContent">查询内容</param>
        /// <param name="isCategorySearch">是否分类查询</param>
        /// <param name="multproCategoryIds">多选分类查询Ids</param>
        /// <param name="proCategoryIds">多选分类其中之一查询Ids</param>
        /// <param name="proAndCategoryIds">多选分类都是包含查询Ids</param>
        /// <param name="roomId">仓库id</param>
        /// <param name="wheres">查询条件</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="pageSize">每页显示行数</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="Counts">总行数</param>
        /// <returns></returns>
        public DataTable GetListFromViewForAgency(Guid quarazoDataId, Guid customerId, bool isOrderWhere, string searchContent, bool isCategorySearch, string multproCategoryIds, string proCategoryIds, string proAndCategoryIds, Guid roomId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Same error contract as the other paged methods: on failure the count is zero and the
            // result is null.
            try
            {
                //处理带关键字转义  前端係统输入形式('asd_')  数据库保存 ('asd\_')
                wheres = BraveRel.Comm.SQLHelper.whereSQLFilterKeyWord(wheres);
                // Gives the out argument a value before RunProcedure overwrites it.
                Counts = 0;

                //--代理单据产品查询改为从 Proc_Product_MultiLevel_OrderPrice_SKU 读取，订单买了什么规格下次开单还是只能选择什么规格，但下单还是可以选所有的規格
                //--代理单据查询仓库sku改为只能选与客户权限仓同地区的sku（可能这样下次开单客户才知道怎么选同地区的仓库，其他的仓库凭另一个入口进去则可选所有的仓库
                //--注：OrderPrice订单价格，customerId=原来用户的意思是客户id（代理），代理点进去代理产品购买他的价格要替换为这个字段， affId=原来用户的意思是商家的推广id，代理点进去代理产品购买他自己适用的上一级售价要替换为这个字段 如果auffId为空，说明这个产品是在商家自己的产品库
                SqlParameter[] parameters = {
					new SqlParameter("@QuarazoDataId", SqlDbType.VarChar,100),
                    new SqlParameter("@CustomerId", SqlDbType.VarChar,100),
					new SqlParameter("@strWhere", SqlDbType.VarChar,1000000),
                    new SqlParameter("@strSearch", SqlDbType.VarChar,1000000),
                    new SqlParameter("@IsCategorySearch",SqlDbType.Bit,1),
                    new SqlParameter("@strMultProCategoryIds", SqlDbType.VarChar,1000000),
                    new SqlParameter("@strProCategoryIds", SqlDbType.VarChar,1000000),
                    new SqlParameter("@strAndProCategoryIds", SqlDbType.VarChar,1000000),
                    new SqlParameter("@IsOrderWhere",SqlDbType.Bit,1),
                    new SqlParameter("@StockRoomId", SqlDbType.VarChar,100),
					new SqlParameter("@OrderByFld", SqlDbType.VarChar,1000000),
					new SqlParameter("@pageSize", SqlDbType.VarChar,50),
					new SqlParameter("@pageIndex", SqlDbType.VarChar,50),
					new SqlParameter("@Counts", SqlDbType.Int)

					};

                // Unlike GetProcMultiLevelProductInfo, an empty account id is sent as an empty
                // string here, while customerId on the next line is always sent in text form, even
                // when it is empty.
                parameters[0].Value = Guid.Empty == quarazoDataId ? "" : quarazoDataId.ToString();
                parameters[1].Value = customerId.ToString();
                // In this array @strWhere comes before @strSearch, the reverse of
                // GetProcMultiLevelProductInfo, so indexes here do not line up with that method.
                parameters[2].Value = wheres;
                parameters[3].Value = searchContent;
                parameters[4].Value = isCategorySearch;
                parameters[5].Value = multproCategoryIds;
                parameters[6].Value = proCategoryIds;
                parameters[7].Value = proAndCategoryIds;
                parameters[8].Value = isOrderWhere;
                // An unselected warehouse is sent as an empty string.
                parameters[9].Value = Guid.Empty == roomId ? "" : roomId.ToString();
                parameters[10].Value = orderBy;
                parameters[11].Value = pageSize;
                parameters[12].Value = pageIndex;
                // The output @Counts sits at index 13 because this array has no manufacturer
                // parameter.
                parameters[13].Direction = ParameterDirection.Output;

                // Same paging and filter parameters as the general list, but the rows come from
                // this order-price/SKU procedure.
                string sqlCmd = "Proc_Product_MultiLevel_OrderPrice_SKU";
                IDataParameter[] dbprms = parameters;

                // Returns the first table of the DataSet, while RunProcedure sets Counts from the
                // output parameter.
                return RunProcedure(sqlCmd, dbprms, "ds", out Counts).Tables[0];
            }
            catch (Exception ex)
            {
                // Logs the failure and returns null with a zero count.
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }


        }


        /// <summary>
        /// 获取直播模块产品信息
        /// </summary>
        /// <param name="manufacturersId">厂商Id</param>
        /// <param name="quarazoDataId">管理员推广ID</param>
        /// <param name="wheres">查询条件</param>
        /// <param name="isShowShield">是否显示屏蔽产品</param>
        /// <param name="isPermission">是否产品授权</param>        
        /// <param name="orderBy">排序条件</param>
        /// <param name="pageSize">每页显示行数</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="Counts">总行数</param>
        /// <returns></returns>
        public DataTable GetLiveSelectProductInfo(Guid manufacturersId, Guid quarazoDataId, string wheres, bool isShowShield, bool isPermission, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Any failure yields null and a zero count.
            try
            {
                //处理带关键字转义  前端係统输入形式('asd_')  数据库保存 ('asd\_')
                wheres = BraveRel.Comm.SQLHelper.whereSQLFilterKeyWord(wheres);
                // Gives the out argument a value before RunProcedure sets it.
                Counts = 0;

                // Nine parameters; the two flags are Bit and the last entry is the output row
                // count at index 8.
                SqlParameter[] parameters = {				
					new SqlParameter("@ManufacturersId", SqlDbType.VarChar,100),
					new SqlParameter("@QuarazoDataId", SqlDbType.VarChar,100),
					new SqlParameter("@strWhere", SqlDbType.VarChar,1000000),
                    new SqlParameter("@IsShowShield", SqlDbType.Bit,2),
                    new SqlParameter("@IsPermission", SqlDbType.Bit,2),
					new SqlParameter("@OrderByFld", SqlDbType.VarChar,1000000),
					new SqlParameter("@pageSize", SqlDbType.VarChar,50),
					new SqlParameter("@pageIndex", SqlDbType.VarChar,50),
					new SqlParameter("@Counts", SqlDbType.Int)
					};

                parameters[0].Value = manufacturersId.ToString();
                parameters[1].Value = quarazoDataId.ToString();
                parameters[2].Value = wheres;
                // The two flags choose whether shielded products appear and whether the
                // product-permission filter applies, and are sent as 1 or 0.
                parameters[3].Value = isShowShield;
                parameters[4].Value = isPermission;
                parameters[5].Value = orderBy;
                parameters[6].Value = pageSize;
                parameters[7].Value = pageIndex;
                // Marks @Counts as the value read back for the total row count.
                parameters[8].Direction = ParameterDirection.Output;

                // The procedure for the single live-module product selection.
                string sqlCmd = "Proc_Live_SelectProductInfo";
                IDataParameter[] dbprms = parameters;

                // Returns only the first result table.
                return RunProcedure(sqlCmd, dbprms, "ds", out Counts).Tables[0];
            }
            catch (Exception ex)
            {
                // Logs the failure and returns null with a zero count.
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取直播模块产品信息(带【分流】)
        /// </summary>
        /// <param name="manufacturersId">厂商Id</param>
        /// <param name="quarazoDataId">管理员推广ID</param>
        /// <param name="showShieldAgencyLevel">是否开启产品屏蔽等级(0显示全部等级，1只显示厂商可见的，2显示指定等级的)</param>
        /// <param name="showShieldQuarazoDataIds">屏蔽指定等级代理商账号管理员Ids</param>
        /// <param name="wheres">查询条件</param>
        /// <param name="isShowShield">是否显示屏蔽产品</param>
        /// <param name="isPermission">是否产品授权</param>        
        /// <param name="orderBy">排序条件</param>
        /// <param name="pageSize">每页显示行数</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="Counts">总行数</param>
        /// <returns></returns>
        public DataTable GetDiversionLiveSelectProductInfo(Guid manufacturersId, Guid quarazoDataId, int showShieldAgencyLevel, string showShieldQuarazoDataIds, string wheres, bool isShowShield, bool isPermission, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Any failure, including a null id list below, yields null and a zero count.
            try
            {
                //处理带关键字转义  前端係统输入形式('asd_')  数据库保存 ('asd\_')
                wheres = BraveRel.Comm.SQLHelper.whereSQLFilterKeyWord(wheres);
                // Gives the out argument a value before RunProcedure sets it.
                Counts = 0;

                // Compared with GetLiveSelectProductInfo, two shield parameters are inserted at
                // indexes 2 and 3, so every later index shifts by two and the output count moves
                // to index 10.
                SqlParameter[] parameters = {				
					new SqlParameter("@ManufacturersId", SqlDbType.VarChar,100),
					new SqlParameter("@QuarazoDataId", SqlDbType.VarChar,100),                    
                    new SqlParameter("@ShowShieldAgencyLevel", SqlDbType.Int,3),  
                    new SqlParameter("@ShowShieldQuarazoDataIds", SqlDbType.VarChar,1000000),                   
					new SqlParameter("@strWhere", SqlDbType.VarChar,1000000),
                    new SqlParameter("@IsShowShield", SqlDbType.Bit,2),
                    new SqlParameter("@IsPermission", SqlDbType.Bit,2),
					new SqlParameter("@OrderByFld", SqlDbType.VarChar,1000000),
					new SqlParameter("@pageSize", SqlDbType.VarChar,50),
					new SqlParameter("@pageIndex", SqlDbType.VarChar,50),
					new SqlParameter("@Counts", SqlDbType.Int)
					};

                parameters[0].Value = manufacturersId.ToString();
                parameters[1].Value = quarazoDataId.ToString();                
                // The level goes in as text into an Int parameter; the documented values are 0 for
                // all levels, 1 for manufacturer-visible only and 2 for the listed levels.
                parameters[2].Value = showShieldAgencyLevel.ToString();
                // Calling ToString on a null id string throws here, which lands in the catch and
                // returns null.
                parameters[3].Value = showShieldQuarazoDataIds.ToString();
                parameters[4].Value = wheres; 
                parameters[5].Value = isShowShield;
                parameters[6].Value = isPermission;
                parameters[7].Value = orderBy;
                parameters[8].Value = pageSize;
                parameters[9].Value = pageIndex;
                // @Counts at index 10 receives the total row count.
                parameters[10].Direction = ParameterDirection.Output;

                // The shunting variant of the live-module product procedure.
                string sqlCmd = "Proc_DiversionLive_SelectProductInfo";
                IDataParameter[] dbprms = parameters;

                // Returns the first table of the DataSet, with Counts filled from the output
                // parameter.
                return RunProcedure(sqlCmd, dbprms, "ds", out Counts).Tables[0];
            }
            catch (Exception ex)
            {
                // Logs the failure and returns null with a zero count.
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }


        }


        /// <summary>
        /// 获取直播模块产品信息
        /// </summary>
        /// <param name="manufacturersId">厂商Id</param>
        /// <param name="quarazoDataId">管理员推广ID</param>
        /// <param name="wheres">查询条件</param>
        /// <param name="isShowShield">是否显示屏蔽产品</param>
        /// <param name="isPermission">是否产品授权</param>        
        /// <param name="orderBy">排序条件</param>
        /// <param name="pageSize">每页显示行数</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="Counts">总行数</param>
        /// <returns></returns>
        public DataTable GetLiveSelectMulProductInfo(Guid manufacturersId, Guid quarazoDataId, string wheres, bool isShowShield, bool isPermission, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Any failure yields null and a zero count.
            try
            {
                //处理带关键字转义  前端係统输入形式('asd_')  数据库保存 ('asd\_')
                wheres = BraveRel.Comm.SQLHelper.whereSQLFilterKeyWord(wheres);
                // Gives the out argument a value before RunProcedure sets it.
                Counts = 0;

                // Same nine-parameter layout and indexes as GetLiveSelectProductInfo; only the
                // procedure name differs.
                SqlParameter[] parameters = {				
					new SqlParameter("@ManufacturersId", SqlDbType.VarChar,100),
					new SqlParameter("@QuarazoDataId", SqlDbType.VarChar,100),
					new SqlParameter("@strWhere", SqlDbType.VarChar,1000000),
                    new SqlParameter("@IsShowShield", SqlDbType.Bit,2),
                    new SqlParameter("@IsPermission", SqlDbType.Bit,2),
					new SqlParameter("@OrderByFld", SqlDbType.VarChar,1000000),
					new SqlParameter("@pageSize", SqlDbType.VarChar,50),
					new SqlParameter("@pageIndex", SqlDbType.VarChar,50),
					new SqlParameter("@Counts", SqlDbType.Int)
					};

                parameters[0].Value = manufacturersId.ToString();
                parameters[1].Value = quarazoDataId.ToString();
                parameters[2].Value = wheres;
                parameters[3].Value = isShowShield;
                parameters[4].Value = isPermission;
                parameters[5].Value = orderBy;
                parameters[6].Value = pageSize;
                parameters[7].Value = pageIndex;
                // @Counts at index 8 receives the total row count.
                parameters[8].Direction = ParameterDirection.Output;

                // The multi-select variant of the live-module procedure.
                string sqlCmd = "Proc_Live_SelectMulProductInfo";
                IDataParameter[] dbprms = parameters;

                // Returns only the first result table.
                return RunProcedure(sqlCmd, dbprms, "ds", out Counts).Tables[0];
            }
            catch (Exception ex)
            {
                // Logs the failure and returns null with a zero count.
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }


        }

        /// <summary>
        /// 获取产品编号集合（产品库=ProductData）
        /// </summary>
        /// <returns>List<long></returns>
        public List<long> GetProductIdList(string wheres,string orderBy)
        {
            try
            {
                // Stays empty when no rows match.
                List<long> result = new List<long>();

                // Unlike the paged methods, wheres and orderBy are inserted as given, with no
                // keyword escaping.
                var vsSql = new System.Text.StringBuilder();
                vsSql.Append("SELECT [Id] FROM [ProductData]");
                // A null or empty clause is omitted, for example wheres "Release=1" and orderBy
                // "Id" give SELECT [Id] FROM [ProductData] WHERE Release=1 ORDER BY Id.
                if (!string.IsNullOrEmpty(wheres))
                {
                    vsSql.AppendFormat(" WHERE {0}", wheres);
                }
                if (!string.IsNullOrEmpty(orderBy))
                {
                    vsSql.AppendFormat(" ORDER BY {0}", orderBy);
                }

                // Query returns a DataSet, and only its first table is read.
                var vdSet = Query(vsSql.ToString());

                // The row count bounds the loop, so zero rows skip straight to the return.
                int vliCount = vdSet.Tables[0].Rows.Count;

                if (vliCount > 0)
                {                    
                    for (int i = 0; i < vliCount; i++)
                    {
                        // Each Id is read as text and converted with Transform.TransInt64, keeping
                        // the database order from ORDER BY.
                        long pId = Transform.TransInt64(vdSet.Tables[0].Rows[i]["Id"].ToString());
                        result.Add(pId);
                    }
                }
                                            
                // Ids come back in query order, and duplicates stay only if the table returns
                // them.
                return result;
            }
            catch (Exception ex)
            {
                // On failure an empty list is returned rather than null, so callers cannot tell an
                // error from no match.
                ExceptionHandler.HandleException(ex);
                return new List<long>();
            }
        }

        /// <summary>
        /// 货架推送
        /// </summary>
        /// <param name="manufacturersId">厂商Id</param>
        /// <param name="quarazoDataId">帐户ID</param>
        /// <param name="userAccount">当前登录用户</param>
        /// <returns>true推送成功,false推送失败</returns>
        public Tuple<bool, int> ProductPush(List<long> productIdList, List<Guid> agencyIdList, Guid manufacturersId, Guid quarazoDataId, String userAccount,bool isAgency, bool isPutaway,bool isBathPushAll, bool isBathPushAllAgency, bool isAllNextLevelCus)
        {           
            // Unless every agency is targeted, an explicit non-empty agency list is required;
            // otherwise the method returns (false, 0) without touching the database.
            if (!isBathPushAllAgency)
            {
                if (agencyIdList == null || agencyIdList.Count<=0)
                {
                    return new Tuple<bool, int>(false, 0);
                }
            }
            

            // All three helpers are recreated on the current database name and stored in shared
            // fields used later in the loop.
            customerDal = new CustomerDataDal(_dbName);
            settingDal= new SystemSettingDal(_dbName);
            multiproductDal = new MultiLevelProductDal(_dbName);

            string agencyIds = "";
            string productIds = "";
            agencyIdList = agencyIdList == null ? new List<Guid>() : agencyIdList;
            // Builds a quoted list for the IN clause, for example two ids give 'id1','id2',
            // followed by the fixed entry appended on the next line.
            agencyIdList.ForEach(ageId => { agencyIds += "'"+ageId.ToString()+ "'" + ","; });
            // The fixed final entry means the list never ends with a comma and IN() is never
            // empty, even for an empty agency list.
            agencyIds += "'00000000-0000-0000-0000-000000000000'";

            productIdList = productIdList == null ? new List<long>() : productIdList;
            // Builds the product id list the same way, for example [3, 7] gives "3,7," and then
            // "3,7,0" after the next line; an empty list gives just "0".
            productIdList.ForEach(proId => { productIds += proId.ToString() + ","; });
            productIds += "0";


            bool pushResult = true;
            // Counts customers for which the push procedure and both follow-up steps finished
            // without an exception.
            int pushNum = 0;

  
            
            IList<Model.CustomerData> customerList = null;

            // In all-agency mode the targets are the direct children of quarazoDataId; otherwise
            // they are the listed ids; both cases keep only released multi-level customers.
            if (isBathPushAllAgency)
            {
                customerList=DataTableHelper.DataTableToList<Model.CustomerData>(customerDal.GetList(string.Format("[ParentId] ='{0}' AND [IsMultiLevel]=1 AND [Release]=1", quarazoDataId)));
            }
            else
            {
                customerList=DataTableHelper.DataTableToList<Model.CustomerData>(customerDal.GetList(string.Format("[Id] in({0}) AND [IsMultiLevel]=1 AND [Release]=1", agencyIds)));
            }
            
            // With no matching customer nothing is pushed, and the result is (true, 0).
            if (customerList != null && customerList.Count > 0)
            {
                using (SqlConnection conn = new SqlConnection(ConnectionString))
                {
                  
                    // One command object is reused for every customer, so its parameters are
                    // cleared before each execution.
                    SqlCommand commandRun = new SqlCommand();

                    commandRun.Connection = conn;
                    conn.Open();                  


                    //区分商家，只允许特定商家才执行更新价格
                    Dictionary<Guid, bool> checkMallCostPriceDic = new Dictionary<Guid, bool>();

                    // Holds the selected customer plus, if requested, its lower-level customers;
                    // it is rebuilt for each selected customer.
                    var enumAllCustomer = new List<Model.CustomerData>();
                    foreach (var curcustomer in customerList)
                    {
                        enumAllCustomer = new List<Model.CustomerData>();
                        enumAllCustomer.Add(curcustomer);
                        //一并推送全部下级
                        if (isAllNextLevelCus)
                        {
                            // GetMultiLevelLowerIds returns text used inside IN(...), and the
                            // query excludes the current customer so that customer is not added
                            // twice; a customer below two selected customers is pushed once per
                            // occurrence.
                            var mulLowwerIds = customerDal.GetMultiLevelLowerIds(curcustomer.Id);
                            var lowerCus = DataTableHelper.DataTableToList<Model.CustomerData>(customerDal.GetList(string.Format("[Id] in({0}) and [Id] <>'{1}' AND [IsMultiLevel]=1 AND [Release]=1"
                                                                                                                              , mulLowwerIds, curcustomer.Id)));
                            if (lowerCus != null && lowerCus.Count > 0)
                            {
                                foreach (var lowcus in lowerCus)
                                {
                                    enumAllCustomer.Add(lowcus);
                                }
                            }
                        }



                        // Looks up the cost-price setting per distinct ParentId and caches it in
                        // the dictionary, so siblings share one settings query; a missing setting
                        // counts as false.
                        foreach (var curcus in enumAllCustomer)
                        {
                            //校验是否允许此客户进行更新产品的成本价                        
                            bool customerCanExcuteCostPrice = false;
                            if (!checkMallCostPriceDic.ContainsKey(curcus.ParentId))
                            {
                                var sysSettingList = DataTableHelper.DataTableToList<Model.SystemSetting>(settingDal.GetList(string.Format("CustomerId='{0}' and code='{1}'", curcus.ParentId, "AllowPushUpdateProductCostPrice")));
                                if (sysSettingList != null && sysSettingList.Count > 0)
                                {
                                    // The first matching setting row decides, parsed with
                                    // Transform.TransBool.
                                    customerCanExcuteCostPrice = Transform.TransBool(sysSettingList[0].Value);
                                }
                                checkMallCostPriceDic.Add(curcus.ParentId, customerCanExcuteCostPrice);
                            }
                            else
                            {
                                customerCanExcuteCostPrice = checkMallCostPriceDic[curcus.ParentId];
                            }

                            // This is read for every customer; zero or less means no level limit,
                            // otherwise deeper customers are skipped and not counted, for example
                            // a limit of 3 skips LevelNum 4.
                            int lowestPushNum = Transform.TransInt32(ConfigHelper.GetConfig("utility", "ProductPush", "PushCustomerLevelNum"));

                            if (lowestPushNum <= 0 || curcus.LevelNum <= lowestPushNum)
                            {
                                try
                                {

                                    // Reopens the shared connection if an earlier step left it
                                    // closed, so the loop can continue.
                                    if (conn.State == ConnectionState.Closed) { conn.Open(); }


                                    commandRun.CommandText = "Proc_Product_Push";
                                    commandRun.CommandType = CommandType.StoredProcedure;

                                    commandRun.Parameters.Clear();
                                    // Gives each push up to 120 seconds, since one call can cover
                                    // many products.
                                    commandRun.CommandTimeout = 120;

                                    //添加存储过程传入参数
                                    var parameters = new SqlParameter[]
                                {
                                new SqlParameter ("@ManufacturersId",SqlDbType.UniqueIdentifier,100),
                                new SqlParameter ("@QuarazoDataId", SqlDbType.UniqueIdentifier, 100),
                                new SqlParameter ("@CustomerId", SqlDbType.UniqueIdentifier,100),
                                new SqlParameter("@UserAccount",SqlDbType.NVarChar,50),
                                new SqlParameter("@ProductIds",SqlDbType.VarChar,1000000),
                                new SqlParameter("@IsPutaway",SqlDbType.Bit,1),
                                new SqlParameter("@IsAgency",SqlDbType.Bit,1),
                                new SqlParameter("@IsBathPushAll",SqlDbType.Bit, 1)
                                };

                                    // The account parameter is the customer's own ParentId rather
                                    // than the quarazoDataId argument, so a lower-level customer
                                    // is pushed from its direct parent.
                                    parameters[0].Value = manufacturersId;
                                    parameters[1].Value = curcus.ParentId;
                                    parameters[2].Value = curcus.Id;
                                    parameters[3].Value = userAccount;
                                    // Every customer receives the same product id string built
                                    // above.
                                    parameters[4].Value = productIds;
                                    parameters[5].Value = isPutaway;
                                    parameters[6].Value = isAgency;
                                    parameters[7].Value = isBathPushAll;
                                    foreach (SqlParameter parameter in parameters)
                                    {
                                        // Parameters are added fresh because the collection was
                                        // cleared above.
                                        commandRun.Parameters.Add(parameter);
                                    }

                                    // Runs the push for this customer, and the follow-up steps run
                                    // only if it does not throw.
                                    commandRun.ExecuteNonQuery();


                                    //成本价系统设置 是否允许三级下级更新产品进价
                                    if (customerCanExcuteCostPrice)
                                    {
                                        // Runs only when the parent's setting allows it; in bulk
                                        // push mode an empty product list is passed instead of the
                                        // id string.
                                        UpdateProductCostPrice(null, manufacturersId, curcus.ParentId, curcus.Id, userAccount, isBathPushAll,0, isBathPushAll ? "" : productIds);
                                    }


                                    //推送完一个客户就将此客户在推送完成后程序之前的所有下级的产品下架,这些产品就完全是上级的了
                                    multiproductDal.Update(string.Format("IsPutaway=0"),
                                                                                  string.Format(@"CustomerID='{0}' AND ManuProductId IN (
                                    select Id from V_ProductUnionMultiLevelProduct a
                                    where customerid='{0}' and CustomType=1 and IsPutaway=1
                                    and not Exists (Select 1 from V_ProductUnionMultiLevelProduct t where customerid='{0}' and t.AffiliationId=a.AffiliationId and CustomType=0 and IsPutaway=1)
                                    )", curcus.Id));

                                    // Reached only after the push, the optional cost-price update
                                    // and the Update that takes down the customer's own listings
                                    // all complete.
                                    pushNum++;

                                }
                                catch (Exception ex)
                                {
                                    // A failure for one customer is logged and not counted, and
                                    // the loop moves on to the next customer.
                                    ExceptionHandler.HandleException(ex);
                                }
                            }

                        }

                       

                    }





                    // Closes the connection explicitly, although the using block disposes it
                    // anyway.
                    conn.Close();

                }
            }



            // The flag is false only on the early return above, so here it is true and pushNum
            // tells how many customers were pushed.
            return new Tuple<bool, int>(pushResult, pushNum);
        }


        /// <summary>
        /// 产品更新推送给所有下级
        /// </summary>
        /// <param name="manufacturersId">厂商Id</param>
        /// <param name="quarazoDataId">帐户ID</param>
        /// <param name="pushId">推送ID</param>
        /// <returns>true推送成功,false推送失败</returns>
        public Tuple<bool, int,int> ProductAllPush(Guid manufacturersId, Guid quarazoDataId, long pushId)
        {

            
            // Both helpers are recreated on the current database name and stored in shared fields.
            customerDal = new CustomerDataDal(_dbName);
            proallpushcustomerDal = new ProductAllPushCustomerDal(_dbName);

            bool pushResult = true;
            int pushedCusTotalNum = 0;
            int pushNum = 0;

            // Targets only direct children of the account that are multi-level, released and not
            // banned.
            IList<Model.CustomerData> customerList = DataTableHelper.DataTableToList<Model.CustomerData>(customerDal.GetList(string.Format("[ParentId] ='{0}' AND [IsMultiLevel]=1 AND [Release]=1 AND IsBan=0 ", quarazoDataId)));

            if (customerList != null && customerList.Count > 0)
            {
                
                // Collects customers already recorded by an unfinished push so they can be
                // skipped, which lets a repeated call resume.
                IList<Model.CustomerData> emptypushCus = new List<Model.CustomerData>();
                Model.ProductAllPushCustomer sProductAllPushCustomer = proallpushcustomerDal.GetPushingModel(quarazoDataId);
                // With no push record, an empty model is used and no customer is skipped.
                sProductAllPushCustomer = sProductAllPushCustomer == null ? new Model.ProductAllPushCustomer() : sProductAllPushCustomer;
                if (!string.IsNullOrEmpty(sProductAllPushCustomer.PushCustomerId))
                {
                    // PushCustomerId is a comma-separated id list, and entries that
                    // Transform.TransGuid turns into Guid.Empty are ignored.
                    string[] pushCustomerIds = sProductAllPushCustomer.PushCustomerId.Split(',');
                    for (int i = 0; i < pushCustomerIds.Length; i++)
                    {
                        if (Transform.TransGuid(pushCustomerIds[i]) != Guid.Empty)
                        {
                            emptypushCus.Add(new Model.CustomerData { Id = Transform.TransGuid(pushCustomerIds[i])});
                        }
                    }
                }

                // The total is the number of eligible children; progress starts from the number
                // already recorded, for example 10 children with 4 recorded leaves 6 to push, with
                // the progress value running from 4 to 9.
                pushedCusTotalNum = customerList.Count;
                pushNum = emptypushCus.Count;

                // Wraps the connection work so that a failure to open the connection is logged and
                // the counts are returned as they stand.
                try
                {
                    using (SqlConnection conn = new SqlConnection(ConnectionString))
                    {

                        // One command object is reused, and its parameters are cleared before each
                        // execution.
                        SqlCommand commandRun = new SqlCommand();

                        commandRun.Connection = conn;
                        conn.Open();


                        // A left join kept only where no match exists, so this iterates over the
                        // eligible children that are not in the already-pushed list.
                        foreach (var curcustomer in (from customer in customerList
                                                     join pushcustomer in emptypushCus on customer.Id equals pushcustomer.Id into emptypushcustomer
                                                     from pushcustomer in emptypushcustomer.DefaultIfEmpty()
                                                     where pushcustomer == null
                                                     select customer))
                        {
                            // The configured time window is checked before every customer; once
                            // outside it the loop stops, and the remaining customers are not
                            // pushed in this call.
                            if (!TimeHelper.IsCurDateRange(ConfigHelper.GetConfig("utility", "ProductPush", "ProductAllPushUpdateTimeRange")))
                            {
                                break;
                            }

                            try
                            {

                                // Reopens the shared connection if it was closed, so the loop can
                                // continue.
                                if (conn.State == ConnectionState.Closed) { conn.Open(); }


                                commandRun.CommandText = "Proc_Product_AllPush";
                                commandRun.CommandType = CommandType.StoredProcedure;

                                commandRun.Parameters.Clear();
                                // Allows each push up to 120 seconds.
                                commandRun.CommandTimeout = 120;

                                //添加存储过程传入参数
                                var parameters = new SqlParameter[]
                                {
                                            new SqlParameter("@ManufacturersId",SqlDbType.UniqueIdentifier,100),
                                            new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier, 100),
                                            new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,100),
                                            new SqlParameter("@CustomerCount",SqlDbType.Int,8),
                                            new SqlParameter("@PushCustomerCount",SqlDbType.Int,8),
                                            new SqlParameter("@PushId",SqlDbType.BigInt,50)
                                };

                                parameters[0].Value = manufacturersId;
                                parameters[1].Value = quarazoDataId;
                                parameters[2].Value = curcustomer.Id;
                                // The procedure receives the total and the progress value as it
                                // stood before this customer, so the first pushed customer sees
                                // the count already recorded.
                                parameters[3].Value = pushedCusTotalNum;
                                parameters[4].Value = pushNum;
                                parameters[5].Value = pushId;

                                foreach (SqlParameter parameter in parameters)
                                {
                                    commandRun.Parameters.Add(parameter);
                                }

                                // Runs the push for this customer, and the progress counter
                                // increases only if it does not throw.
                                commandRun.ExecuteNonQuery();

                                // Counts this customer, and the value is passed as the progress
                                // for the next customer.
                                pushNum++;

                            }
                            catch (Exception ex)
                            {
                                // A failure for one customer is logged and not counted, and the
                                // loop continues.
                                ExceptionHandler.HandleException(ex);
                            }

                        }

                        // Closes the connection explicitly; the using block would also dispose it.
                        conn.Close();

                    }
                }
                catch (Exception ex)
                {

                    // Logs a failure of the connection as a whole and keeps the counts reached so
                    // far.
                    ExceptionHandler.HandleException(ex);
                }


            }
            else {

                // With no eligible children the call still reports success, with zero counts.
                pushResult = true;
            }



            // The third value includes customers recorded before this call, not just those pushed
            // now.
            return new Tuple<bool, int, int>(pushResult, pushedCusTotalNum, pushNum);
        }


        #region ====代理后台====
        
        /// <summary>
        /// 修改产品上架或者下架
        /// </summary>
        /// <param name="productId">产品Id</param>
        /// <param name="isPutaway">是否上架</param>
        /// <param name="customerId">客户Id</param>
        /// <returns></returns>
        public bool AgencyUpdatePuaway(long productId, bool isPutaway,Guid customerId)
        {
            // Becomes false when either update reports failure or anything throws.
            bool result = true;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                // Both updates use this transaction, so the product row and the customer's
                // multi-level row change together or not at all.
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // A new MultiLevelProductDal on the same database name replaces the shared
                        // field.
                        multiproductDal = new MultiLevelProductDal(_dbName);
                        //修改产品上下架
                        if (!this.Update(string.Format("IsPutaway={0}",isPutaway ? 1 : 0), string.Format("Id={0}", productId), trans))
                        {
                            // If the product row is not updated, the transaction is rolled back
                            // and the second update is skipped.
                            trans.Rollback();
                            result = false;
                        }

                        // Sets the same shelf value on this customer's multi-level copy of the
                        // product.
                        if (result)
                        {
                            //修改产品上下架；
                            if (!multiproductDal.Update(string.Format("IsPutaway={0}", isPutaway ? 1 : 0), string.Format("CustomerId='{0}' and ManuProductId={1}",customerId,productId), trans))
                            {
                                // A failed second update also undoes the first update through the
                                // rollback.
                                trans.Rollback();
                                result = false;
                            }
                        }
                        if (result)
                        {                            
                            // Commits only when both updates reported success.
                            trans.Commit();
                        }
                    }
                    catch
                    {
                        // Any exception rolls back both updates and returns false instead of
                        // throwing.
                        trans.Rollback();
                        result = false;
                    }
                }
                // Closes the connection explicitly before the using block disposes it.
                conn.Close();
            }
            // True only when both updates succeeded and the transaction was committed.
            return result;
        }

        #endregion
    }
}
