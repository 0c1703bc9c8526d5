/*
 * Data access for presale activities (SalesPresell rows) and the orders placed against them. It
 * reads listings, counts and statistics through stored procedures and direct SQL, changes activity
 * state and sold quantities, and saves batches of activities inside one transaction. Its largest
 * part checks cart lines against an activity's point threshold, minimum order, per-customer limit
 * and remaining stock, and returns a ReturnData whose Message, Result and ReturnObj tell the
 * caller what to change. Helper DAL objects are kept in fields. Each method creates the helpers it
 * needs at its start from the same _dbName, so a helper field is only usable after the method that
 * creates it has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Web;

using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;



namespace BraveRel.DAL
{
    /// <summary>
    /// Inherits the query helpers used throughout (Query, QueryTran, RunProcedure, Update, Add,
    /// GetList, GetModel, GetListByPager) from SalesPresell. The model type of the same name is
    /// always written as Model.SalesPresell to tell the two apart.
    /// </summary>
    public class SalesPresellDal : SalesPresell
    {
        /// <summary>
        /// Database key handed to every helper DAL created by the methods, so helpers work against
        /// the same database as this object; the default constructor leaves it as an empty string.
        /// </summary>
        private string _dbName;
        /// <summary>
        /// Helper DALs are not set here or in the constructors; CheckSalesPresellOrderCanEdit,
        /// CheckSalesPresellQty and SaveAcrossData assign them on each call before using them.
        /// </summary>
        private OrderDetailDal orderDetailDal;
        private ProductDataDal productDal;
        private MemberPointRuleDal memberpointruleDal;
        private OrderProductDetailDal opmDal;
        private PromotionDataDal promotionDal;
        private MultiLevelProductNoPutawayDal mulproputawayDal;
        private CustomerDataDal customerDal;
        private UnitDataDal unitDal;

        /// <summary>
        /// Default constructor keeps the base class's default database and stores an empty key for
        /// helpers.
        /// </summary>
        public SalesPresellDal()
            : base()
        {
            _dbName = "";
        }
        /// <summary>
        /// The same key is passed to the base class and kept in _dbName, so helpers created later
        /// use the database this instance was built for.
        /// </summary>
        public SalesPresellDal(string dbKey)
            : base(dbKey)
        {
            _dbName = dbKey;
        }

        #region 获取产品专区预定信息
        /// <summary>
        /// 获取产品专区预定信息
        /// </summary>
        /// <param name="salePressllId">预定活动Id</param>
        /// <returns>所有产品专区预定信息</returns>
        public DataTable GetSalePressCustomerList(long salePressllId)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // AreaName is the area name, '其他地区' when the left join found no area (NULL) and
                // '新注册' when the name is empty. ReserveTime joins month, day and a label chosen by
                // s.Type: a 5 March order on a Type 1 activity gives "3月5日 预定成功". The customer
                // name is reduced to six asterisks plus its last character, so "张三" becomes
                // "******三".
                strSql.Append("SELECT o.SalesPresellId,case when att.Name IS NULL Then '其他地区' when  att.Name='' then '新注册' else att.Name end as AreaName,CONVERT(nvarchar(20), MONTH(od.CreateTime))+'月'+CONVERT(nvarchar(20), day(od.CreateTime))+'日 '+(CASE WHEN s.Type=1 THEN '预定成功' ELSE '购买成功' END) as ReserveTime,'******'+right(c.CustomerName,1) as ReserveCustomerName ");
                strSql.Append("FROM Order_product_mid o ");
                strSql.Append(" INNER JOIN SalesPresell s ON o.SalesPresellId = s.Id INNER JOIN orderData od ON o.OrderId = od.Id INNER JOIN CustomerData c ON od.CustomerId = c.Id   LEFT JOIN AttributionAreaData att ON c.AttributionAreaId = att.Id ");
                // The activity id is formatted straight into the text. Orders whose OrderState is
                // 7 are excluded, and rows come newest first.
                strSql.Append(string.Format(" where s.Id={0} and od.OrderState<>7 order by  od.CreateTime desc", salePressllId));
                DataTable dt = this.Query(strSql.ToString()).Tables[0];
                // An empty result is returned as null, not as an empty table, and so is any
                // exception after it is logged; callers must test for null.
                if (dt.Rows.Count > 0)
                    return dt;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return null;
        }
        #endregion

        #region 预售产品列表API
        /// <summary>
        /// 预售产品列表API
        /// </summary>
        /// <param name="isAgency">是否是分销商</param>
        /// <param name="quarazoDataId">联盟商家Id</param>
        /// <param name="customerId">买家Id</param>
        /// <param name="wheres">查询条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">页面大小</param>
        /// <param name="pageIndex">当前页面</param>
        /// <param name="Counts">总数量</param>
        /// <returns>预售产品列表</returns>
        public DataTable GetCustomerSalesPresellProductList(bool isAgency, Guid quarazoDataId, Guid customerId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Two stored procedures share one parameter layout; the procedure is chosen by
            // isAgency and paging is done inside the procedure.
            try
            {
                Counts = 0;
                DataSet ds = null;
                // Parameters are addressed by index below, so their order here must stay in step
                // with the assignments.
                SqlParameter[] parameters ={
                                    new SqlParameter("@QuarazoDataId", SqlDbType.VarChar,100),
                                    new SqlParameter("@CustomerId", SqlDbType.VarChar,100),
                                    new SqlParameter("@strWhere", SqlDbType.VarChar,1000000),
                                    new SqlParameter("@OrderByFld", SqlDbType.VarChar,500),
                                    new SqlParameter("@pageSize", SqlDbType.VarChar,50),
                                    new SqlParameter("@pageIndex",SqlDbType.VarChar,50),
                                    new SqlParameter("@Counts",SqlDbType.Int)
                                     };
                // An empty merchant Guid is sent as an empty string, not as the all-zero Guid
                // text, so the procedure receives an empty value for it.
                parameters[0].Value = quarazoDataId == Guid.Empty ? "" : quarazoDataId.ToString();
                parameters[1].Value = customerId.ToString();
                parameters[2].Value = wheres;
                parameters[3].Value = orderBy;
                // Page size and index are ints but are sent in VarChar parameters.
                parameters[4].Value = pageSize;
                parameters[5].Value = pageIndex;
                // @Counts is marked as output so the procedure's total row count can come back
                // through RunProcedure's Counts out argument.
                parameters[6].Direction = ParameterDirection.Output;
                // isAgency true reads the multi-level product procedure, false the ordinary one.
                if (isAgency)
                {
                    ds = RunProcedure("Proc_SalesPresellMultiLevelProduct", parameters, "ds", out Counts);
                }
                else
                {
                    ds = RunProcedure("Proc_SalesPresellProduct", parameters, "ds", out Counts);
                }
                // Only the first result table is returned.
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                // On any error the count is reset to 0 and null is returned, so callers see no
                // rows and a zero total.
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        #endregion

        #region 获取产品专区数量
        /// <summary>
        /// 获取产品专区数量
        /// </summary>
        /// <param name="isAgency">是否代理商</param>
        /// <param name="quarazoDataId">联盟商家Id</param>
        /// <param name="customerId">买家Id</param>
        /// <param name="wheres">查询条件</param>
        /// <returns>数量</returns>
        public int GetCustomerSalesPresellProductCount(bool isAgency, Guid quarazoDataId, Guid customerId, string wheres)
        {
            // Returns 0 when the procedure returns nothing usable or when any exception is raised.
            int ret = 0;
            try
            {
                DataSet ds = null;
                // Same first three parameters as the paged list, so a count and a page built from
                // the same wheres describe the same rows.
                SqlParameter[] parameters ={
                                    new SqlParameter("@QuarazoDataId", SqlDbType.VarChar,100),
                                    new SqlParameter("@CustomerId", SqlDbType.VarChar,100),
                                    new SqlParameter("@strWhere", SqlDbType.VarChar,1000000),
                                     };
                parameters[0].Value = quarazoDataId == Guid.Empty ? "" : quarazoDataId.ToString();
                parameters[1].Value = customerId.ToString();
                parameters[2].Value = wheres;
                // The _Count procedures are chosen by isAgency in the same way as the paged list.
                if (isAgency)
                {
                    ds = RunProcedureOutDataSet("Proc_SalesPresellMultiLevelProduct_Count", parameters);
                }
                else
                {
                    ds = RunProcedureOutDataSet("Proc_SalesPresellProduct_Count", parameters);
                }
                // The count is taken from the first cell of the first row of the first table.
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows != null)
                {
                    ret = Transform.TransInt32(ds.Tables[0].Rows[0][0]);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                ret = 0;
            }
            return ret;
        }
        #endregion

        #region 获取活动信息
        /// <summary>
        /// 获取活动信息
        /// </summary>
        /// <param name="manufacturersId">品牌方</param>
        /// <param name="quarazoDataId">联盟商家Id</param>
        /// <param name="salespresellId">活动Id</param>
        /// <param name="wheres">查询条件</param>
        /// <param name="orderby">排序</param>
        /// <param name="pageSize">页面大小</param>
        /// <param name="pageIndex">当前页面</param>
        /// <param name="count">总数量</param>
        /// <returns>活动信息</returns>
        public DataTable GetSalesPresellInfoPage(Guid manufacturersId, Guid quarazoDataId, long salespresellId, string wheres, string orderby, int pageSize, int pageIndex, out int count)
        {
            try
            {
                // Here wheres is passed through SQLHelper.whereSQLFilterKeyWord before it is sent
                // as @Wheres, unlike the product list methods, which send it unchanged.
                wheres = SQLHelper.whereSQLFilterKeyWord(wheres);

                count = 0;
                SqlParameter[] parameters ={					
				             new SqlParameter("@ManufacturersId", SqlDbType.VarChar,100),
                             new SqlParameter("@QuarazoDataId", SqlDbType.VarChar,100),
                             new SqlParameter("@SalesPresellId", SqlDbType.BigInt,50),
				             new SqlParameter("@Wheres", SqlDbType.VarChar,1000000),
                             new SqlParameter("@OrderBys",SqlDbType.VarChar,500),
                             new SqlParameter("@pageSize",SqlDbType.VarChar,50),
                             new SqlParameter("@pageIndex",SqlDbType.VarChar,50),
                             new SqlParameter("@Counts",SqlDbType.Int)
                                      };
                parameters[0].Value = manufacturersId.ToString();
                // Unlike the product list, an empty merchant Guid is sent as its full string form
                // rather than as an empty string.
                parameters[1].Value = quarazoDataId.ToString();
                parameters[2].Value = salespresellId;
                parameters[3].Value = wheres;
                parameters[4].Value = orderby;
                parameters[5].Value = pageSize;
                parameters[6].Value = pageIndex;
                // The total count comes back through @Counts into the count out argument.
                parameters[7].Direction = ParameterDirection.Output;
                return RunProcedure("Proc_View_Presell", parameters, "ds", out count).Tables[0];
            }
            catch (Exception ex)
            {
                // On failure count is 0 and null is returned.
                ExceptionHandler.HandleException(ex);
                count = 0;
                return null;
            }
        }
        #endregion

        #region 获取活动信息
        /// <summary>
        /// 获取活动信息
        /// </summary>
        /// <param name="manufacturersId">品牌方</param>
        /// <param name="quarazoDataId">联盟商家Id</param>
        /// <param name="salespresellId">活动id</param>
        /// <returns>活动信息</returns>
        public DataTable GetViewPresell(Guid manufacturersId, Guid quarazoDataId, long salespresellId)
        {
            int count = 0;
            // Fetches one page of up to 10000 rows with no extra filter and no ordering, and
            // throws the total count away.
            return GetSalesPresellInfoPage(manufacturersId, quarazoDataId, salespresellId, "", "", 10000, 1, out count);
        }
        #endregion

        #region 获取某个活动信息:该方法只适用于后台返回活动信息
        /// <summary>
        /// 获取活动信息
        /// </summary>
        /// <param name="salespresellId">活动Id</param>
        /// <returns>活动信息</returns>
        public DataTable GetPresell(long salespresellId)
        {
            try
            {
                // The derived table counts orders per activity from order_product_mid, skipping
                // OrderState 7 and rows with no activity. The left join keeps activities that have
                // no orders, and for these OrderQty is NULL.
                string strsql = @"select *,OrderQty  from SalesPresell
LEFT JOIN 
(
SELECT SalesPresellId, Count(OrderId) as OrderQty
FROM order_product_mid
LEFT JOIN OrderData ON OrderData.Id=OrderId
WHERE OrderData.OrderState<>7 and SalesPresellId> 0
GROUP BY SalesPresellId
) as proOrder On proOrder.SalesPresellId = SalesPresell.Id
where Id = @salespresellId";
                // The id is bound as a parameter, not formatted into the text.
                SqlParaHelper parahelper = new SqlParaHelper();
                parahelper.Add("salespresellId", salespresellId);
                return Query(strsql, parahelper.GetParas).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        #endregion

        #region 获取模型根据产品Id
        /// <summary>
        /// 获取模型根据产品Id
        /// </summary>
        /// <param name="pId">产品Id</param>
        /// <param name="manuId">品牌方Id</param>
        /// <param name="dateTime">活动时间</param>
        /// <returns>模型</returns>
        public Model.SalesPresell GetModel(long pId, Guid manuId, DateTime dateTime)
        {
            // Starts from an empty model, so the caller gets a blank model, never null, when
            // nothing matches or the query fails.
            Model.SalesPresell model = new Model.SalesPresell();
            try
            {
                // Matches only State 1 activities for this product and manufacturer whose
                // StartTime to EndTime range contains dateTime, with both ends included, because
                // BETWEEN is inclusive.
                string strSql = @"select * from salespresell where State=1 and ProductId=@pId and ManufacturersId=@manuId and @dateTime Between StartTime and EndTime ";
                SqlParaHelper parahelper = new SqlParaHelper();
                parahelper.Add("pId", pId);
                parahelper.Add("manuId", manuId);
                parahelper.Add("dateTime", dateTime);
                var dt = Query(strSql, parahelper.GetParas).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    // If several activities match, only the first row returned is used.
                    model = DataTableHelper.DataTableToList<Model.SalesPresell>(dt)[0];
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return model;
        }
        #endregion

        #region 保存--AddOrUpdate
        /// <summary>
        ///  保存--AddOrUpdate
        /// </summary>
        /// <param name="list">预售活动列表</param>
        /// <param name="isUpdate">操作类型:false插入 true更新</param>
        /// <returns>操作结果:true操作成功 false操作失败</returns>
        public bool Save(List<Model.SalesPresell> list, bool isUpdate)
        {
            bool flag = false;
            // The whole list is written on one connection and one transaction, so either all items
            // are stored or none are.
            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (var item in list)
                        {
                            if (isUpdate)
                            {
                                // The first update that reports failure rolls the transaction back
                                // and ends the method with false.
                                if (!Update(item, trans))
                                {
                                    trans.Rollback();
                                    return false;
                                }
                            }
                            else
                            {
                                // Add's return value is not checked; only an exception from Add
                                // stops the batch.
                                Add(item, trans);
                            }
                        }
                        // An empty list commits nothing and still returns true.
                        trans.Commit();
                        flag = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        // Any exception is logged and everything written so far is rolled back, so
                        // the method returns false.
                        trans.Rollback();
                    }
                }
            }
            return flag;
        }
        #endregion

        #region 更改预售活动状态
        /// <summary>
        /// 更改预售活动状态 
        /// </summary>
        /// <param name="salesPresellId">Id</param>
        /// <param name="state">状态：已终止</param>
        /// <returns>操作结果</returns>
        public bool UpdateState(long salesPresellId, Model.Enum.SalesPresellStateEnum state)
        {
            try
            {
                // The new state is written as its int value. DateTime.Now is put into the SET text
                // with the current culture's default format.
                string listCols = string.Format(" State={0},UpdateTime='{1}'", (int)state, DateTime.Now);
                string listWhere = string.Format(" ID={0}", salesPresellId);
                // Uses the inherited Update that takes a SET fragment and a WHERE fragment.
                return Update(listCols, listWhere);
            }
            catch
            {
                // Any exception gives false and is not logged.
                return false;
            }
        }
        #endregion

        #region 更新预售活动状态
        /// <summary>
        /// 更新预售活动状态：异步计划任务 5秒执行一次
        /// </summary>
        public bool UpdateState(SqlTransaction tran)
        {
            // Two statements run in one batch. A State 0 activity becomes 1 once the clock is past
            // 5 seconds before StartTime: with StartTime 10:00:00, a run at 09:59:56 switches it.
            // Any activity not in State 2 or 4 becomes 2 once the clock is past 2 seconds before
            // EndTime. Because the first statement runs first, an activity whose both times have
            // passed goes from 0 to 1 to 2 in a single run.
            string sql = @"UPDATE [SalesPresell] SET State=1 WHERE GETDATE() > Dateadd(S,-5,StartTime) and State=0
                           UPDATE [SalesPresell] SET State=2 WHERE GETDATE() > Dateadd(S,-2,EndTime) and (State!=2 and State!=4)";
            try
            {
                // Without a transaction the batch runs on its own through QueryDS; with one it
                // joins the caller's transaction through QueryTran.
                if (tran == null)
                {
                    QueryDS(sql);
                }
                else
                {
                    QueryTran(sql, tran);
                }
                return true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Errors are logged and reported as false, so the caller decides whether to roll
                // back its transaction.
                return false;
            }
        }
        #endregion

        #region 根据订单修改已售数量
        /// <summary>
        /// 根据当前购买成功订单更改带预售活动已售数量(虚拟已售数量)
        /// </summary>
        /// <param name="salesPresellId">活动ID</param>
        /// <param name="oldOrderUnitCount">原订单购买数量</param>
        /// <param name="newOrderUnitCount">新订单购买数量</param>
        public bool UpdateSoldQty(long salesPresellId, decimal oldOrderUnitCount, decimal newOrderUnitCount, SqlTransaction tran)
        {
            try
            {
                // An unchanged quantity needs no write and counts as success.
                if (oldOrderUnitCount == newOrderUnitCount)
                    return true;
                // Id 0 means the order line has no activity, and this is reported as failure.
                if (salesPresellId == 0)
                    return false;
                // Both SoldQty and VirtualQty move by the difference: with an old count of 3 and a
                // new count of 5, each becomes itself + 5 - 3, a rise of 2. A smaller new count
                // lowers them.
                string listCols = string.Format("SoldQty=SoldQty+{0}-{1},VirtualQty=VirtualQty+{0}-{1}", newOrderUnitCount, oldOrderUnitCount, salesPresellId);
                string listWhere = string.Format("id={0}", salesPresellId);
                // Runs inside the caller's transaction, so the change commits or rolls back with
                // the order change.
                return Update(listCols, listWhere, tran);
            }
            catch (Exception ex)
            {
                // Exceptions are rethrown, not logged, so the caller's transaction handling sees
                // them.
                throw ex;
            }
        }
        #endregion

        #region 获取行数
        /// <summary>
        /// 计算行数
        /// </summary>
        /// <param name="strWhere">where条件</param>
        /// <returns>行数</returns>
        public int GetCount(string strWhere)
        {
            int totalCount = 0;
            StringBuilder strSql = new StringBuilder();
            // count(1) over SalesPresell. strWhere is appended as raw SQL when it is not empty, so
            // it must be a valid condition.
            strSql.Append("select count(1) from SalesPresell");
            if (!string.IsNullOrEmpty(strWhere))
                strSql.AppendFormat(" where {0}", strWhere);
            DataSet dsTotal = Query(strSql.ToString());
            // There is no try block here, so database errors reach the caller.
            if (dsTotal.Tables != null && dsTotal.Tables[0].Rows.Count > 0)
            {
                totalCount = Transform.TransInt32(dsTotal.Tables[0].Rows[0][0].ToString());
            }
            return totalCount;
        }
        #endregion

        #region 只检查是否可修改预售订单
        /// <summary>
        /// 只检查是否可修改预售订单
        /// </summary>
        /// <param name="manufacturersId">品牌方Id</param>
        /// <param name="quarazoDataId">联盟商家Id</param>
        /// <param name="proList">产品列表</param>
        /// <param name="oldCount">原始订单数量</param>
        /// <returns>操作结果</returns>
        public ReturnData CheckSalesPresellOrderCanEdit(Guid manufacturersId, Guid quarazoDataId, IList<Model.Order_product_mid> proList, out decimal oldCount)
        {
            // oldCount stays 0 unless a checked line matched a stored order line, and after the
            // loop it holds the value from the last such line.
            oldCount = 0;
            orderDetailDal = new OrderDetailDal(_dbName);
            opmDal = new OrderProductDetailDal(_dbName);
            ReturnData data = new ReturnData();
            #region 检查活动是否可编辑订单数量
            // Only lines tied to an activity (SalesPresellId not 0) are checked; other lines are
            // skipped.
            foreach (var order in proList)
            {
                if (order.SalesPresellId != 0)
                {
                    // The activity is loaded only if its state is ALREADY_PAY, IN_PROGRESS or
                    // IS_OVER. In any other state pre is null and the line may be edited. The
                    // single-argument GetList returns a DataTable, which is converted to models
                    // here.
                    IList<Model.SalesPresell> list = DataTableHelper.DataTableToList<Model.SalesPresell>(this.GetList(string.Format("ID={0} and State in ({1},{2},{3})", order.SalesPresellId, (int)SalesPresellStateEnum.ALREADY_PAY, (int)SalesPresellStateEnum.IN_PROGRESS, (int)SalesPresellStateEnum.IS_OVER)));
                    Model.SalesPresell pre = list == null || list.Count <= 0 ? null : list[0];
                    if (pre != null)
                    {
                        //检查活动是否可编辑订单数量
                        Model.Order_product_mid oldOrderMid = null;
                        // Looks up the stored order line for the same order and product to compare
                        // the old quantity with the new one.
                        DataTable dt = opmDal.GetList(string.Format("OrderId={0} AND ProductId={1}", order.OrderId, order.ProductId));
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            oldOrderMid = DataTableHelper.DataRowToModel<Model.Order_product_mid>(dt.Rows[0]);
                        }
                        // A line with no stored row is compared against an empty model.
                        oldOrderMid = oldOrderMid ?? new Model.Order_product_mid();
                        // Converts the stored count to sale units: a stored OrderCount of 12 with
                        // Conversion 6 gives oldCount 2.
                        oldCount = oldOrderMid.OrderCount / order.Conversion;
                        // In these states any change to the line's count is refused. The message
                        // names the activity's state description, and the method returns on the
                        // first refused line.
                        if (oldOrderMid.OrderCount != order.OrderCount)
                        {
                            data.Result = false;
                            data.Message = string.Format("该预售活动已{0}，不能修改预售订单", ((SalesPresellStateEnum)pre.State).GetEnumDescription());
                            return data;
                        }
                    }
                }
            }
            #endregion
            data.Result = true;
            return data;
        }

        /// <summary>
        /// 检查预售商品是否可购买 --多个商品检查
        /// </summary>
        /// <param name="manufacturersId">品牌方Id</param>
        /// <param name="quarazoDataId">联盟商家Id</param>
        /// <param name="CustomerId">买家Id</param>
        /// <param name="proList">产品列表</param>
        /// <param name="trans">事务</param>
        /// <returns>操作结果</returns>
        public ReturnData CheckSalesPresellQty(Guid manufacturersId, Guid quarazoDataId, Guid CustomerId, IList<Model.Order_product_mid> proList, SqlTransaction trans = null)
        {
            // Helper DALs are created again on every call with this instance's database key.
            orderDetailDal = new OrderDetailDal(_dbName);
            productDal = new ProductDataDal(_dbName);
            memberpointruleDal = new MemberPointRuleDal(_dbName);
            customerDal = new CustomerDataDal(_dbName);
            opmDal = new OrderProductDetailDal(_dbName);
            this.unitDal = new UnitDataDal(_dbName);
            ReturnData data = new ReturnData();
            // Result starts true. Each failing rule below sets it false, appends to Message and
            // sets ReturnObj to the quantity the buyer should use.
            data.Result = true;
            foreach (var order in proList)
            {
                if (order.SalesPresellId != 0)
                {
                    // With a null transaction this reads through the base GetModel; otherwise it
                    // reads inside the caller's transaction.
                    Model.SalesPresell presell = GetModel(order.SalesPresellId, trans);
                    if (presell != null)//检查是否预售
                    {
                        #region 检查预售商品购买数量是否正确
                        int PointThreshold = 0;
                        //预售是否跨境商品检查积分购买门槛（主商品和预售商品）
                        if (presell.IsAcross)
                        {
                            //积分门槛大于0才检查
                            if (presell.PointThreshold > 0)
                            {
                                PointThreshold = presell.PointThreshold;
                                //预售跨境商品的积分
                                Model.CustomerData cust = customerDal.GetModel(CustomerId, trans);
                                if (!(cust != null && cust.TotalPoint > PointThreshold))
                                {
                                    //不符合需求
                                    data.Message += string.Format("积分商城累计获得{0}积分以上才可购买秒杀商品", PointThreshold);
                                    data.ReturnObj = 0;
                                    data.Result = false;
                                    // Failing a point rule ends the whole check at once with
                                    // ReturnObj 0; items after it are not examined.
                                    return data;
                                }
                            }
                        }
                        else if (presell.Type == (int)PreSellTypeEnum.FLASH_SALE)//检查闪购跨积分商城是否购买
                        {
                            // Flash-sale activities that are not IsAcross are judged by
                            // MemberPointRuleDal.IsShowFlashSale, which also supplies the
                            // threshold shown in the message.
                            if (!memberpointruleDal.IsShowFlashSale(manufacturersId, quarazoDataId, CustomerId, out PointThreshold, trans))
                            {
                                //闪购跨积分商城购买不满足最低购买位置的积分
                                data.Message += string.Format("积分商城累计获得{0}积分以上才可购买秒杀商品", PointThreshold);
                                data.ReturnObj = 0;
                                data.Result = false;
                                return data;
                            }
                        }
                        //以下情况检查购买数量是否正确
                        Model.Order_product_mid oldOrderMid = null;
                        // This overload of opmDal.GetList takes the transaction and returns
                        // models; the first match is the stored line for this order and product.
                        IList<Model.Order_product_mid> templist = opmDal.GetList(string.Format("OrderId={0} AND ProductId={1}", order.OrderId, order.ProductId), trans);
                        if (templist != null && templist.Count > 0)
                        {
                            oldOrderMid = templist[0];
                        }
                        oldOrderMid = oldOrderMid ?? new Model.Order_product_mid();
                        Model.ProductData proData = this.productDal.GetModel(order.ProductId, trans);
                        // The product code is used only in messages, and is empty when the product
                        // is not found.
                        string proCode = proData != null ? proData.ProductCode : "";
                        // Quantity rules run only when the line's count differs from the stored
                        // one. A new line is compared with an empty model, so it is always
                        // checked. Unlike the point rules, a failure here does not return early:
                        // later items are still checked and their messages are appended.
                        if (oldOrderMid.OrderCount != order.OrderCount)
                        {
                            // Gets the quantity this customer has already bought in this activity,
                            // taking the count returned by the order detail DAL.
                            decimal proCountOrder = orderDetailDal.GetSalespresellProductCount(manufacturersId, quarazoDataId, 0, order.SalesPresellId, CustomerId, trans);
                            // Converted to sale units only when both the count and Conversion are
                            // positive; otherwise it is 0.
                            decimal HasBuyCount = proCountOrder > 0 && order.Conversion > 0 ? proCountOrder / order.Conversion : 0m;    //已销售
                            if (HasBuyCount == -1)
                            {
                                data.Result = false;
                                data.ReturnObj = 0;
                                data.Message += "请刷新重试";
                            }
                            // Despite its name, SoldQty is the stock still available to this line.
                            // It is the activity's SaleQty plus the line's own previous quantity,
                            // because an edit releases what the line held before. With SaleQty 10
                            // and an old count of 12 at Conversion 6, it is 10 + 2 = 12.
                            decimal SoldQty = presell.SaleQty + (oldOrderMid.OrderCount > 0 && order.Conversion > 0 ? oldOrderMid.OrderCount / order.Conversion : 0);//剩余可售
                            // The requested quantity in sale units: OrderCount 18 at Conversion 6
                            // is 3.
                            decimal OrderUnitCount = order.OrderCount > 0 && order.Conversion > 0 ? order.OrderCount / order.Conversion : 0;            //购物车商品数量
                            decimal MinOrderCount = presell.MinOrderCount;      //起售量
                            // The customer's remaining limit. With a limit of 5 and 3 already
                            // bought it is 2. Every use below also tests presell.MaxOrderCount >
                            // 0, so a limit of 0 means no limit.
                            decimal maxOrderCount = presell.MaxOrderCount - HasBuyCount;       //剩余可售量--可售量------------指该商品还可以购买多少份onecash剩余库存
                            // The unit name is only appended to messages, and is empty when the
                            // unit is missing.
                            var unitData = this.unitDal.GetModel(order.UnitId, trans);
                            var unitName = unitData == null ? "" : unitData.Name;
                            //数量检查情况开始
                            if (presell.MaxOrderCount > 0 && maxOrderCount < 0)
                            {
                                data.Message += string.Format(",商品【编码：{0}】的可售卖数量{1:0}{2}", proCode, 0, unitName);
                                data.ReturnObj = 0;
                                data.Result = false;
                                ExceptionHandler.HandleException("预售商品数量异常");
                            }
                            else if (SoldQty == 0m || (presell.MaxOrderCount > 0 && maxOrderCount == 0))//已售完或限购数量为0
                            {
                                if (SoldQty == 0m)
                                {
                                    data.Message += string.Format(",商品【编码：{0}】已售罄", proCode, 0, unitName);
                                }
                                else
                                {
                                    data.Message += string.Format(",商品【编码：{0}】限购数量为0{2}，不能购买", proCode, 0, unitName);
                                }
                                data.ReturnObj = 0;
                                data.Result = false;
                            }
                            else if (MinOrderCount > 0 && OrderUnitCount < MinOrderCount)//起售量大于0时
                            {
                                // Request below both the minimum and the remaining limit.
                                if (presell.MaxOrderCount > 0 && OrderUnitCount < maxOrderCount)
                                {
                                    if (MinOrderCount < maxOrderCount)
                                    {
                                        // Example: minimum 2, stock 10, remaining limit 5, request
                                        // 1. The minimum is within stock, so the buyer is told to
                                        // order at least 2 and ReturnObj is 2.
                                        if (MinOrderCount <= SoldQty)
                                        {
                                            data.Message += string.Format(",商品【编码：{0}】数量不能低于商品起订量{1:0}{2}", proCode, MinOrderCount, unitName);
                                            data.ReturnObj = MinOrderCount;
                                            data.Result = false;
                                        }
                                        else if (MinOrderCount > SoldQty && (OrderUnitCount != SoldQty))
                                        {
                                            data.Message += string.Format(",商品【编码：{0}】购买数量只能为{1:0}{2}", proCode, SoldQty, unitName);
                                            data.ReturnObj = SoldQty;
                                            data.Result = false;
                                        }
                                    }
                                    else
                                    {
                                        // The minimum is not below the remaining limit, so the
                                        // minimum cannot be met. The buyer is pointed to the stock
                                        // when stock is the smaller value, otherwise to the limit:
                                        // minimum 4, limit 3, stock 10, request 1 gives "only 3".
                                        if (maxOrderCount > SoldQty && (OrderUnitCount != SoldQty))
                                        {
                                            data.Message += string.Format(",商品【编码：{0}】购买数量只能为{1:0}{2}", proCode, SoldQty, unitName);
                                            data.ReturnObj = SoldQty;
                                            data.Result = false;
                                        }
                                        else if (maxOrderCount <= SoldQty && (OrderUnitCount != maxOrderCount))
                                        {
                                            data.Message += string.Format(",商品【编码：{0}】购买数量只能为{1:0}{2}", proCode, maxOrderCount, unitName);
                                            data.ReturnObj = maxOrderCount;
                                            data.Result = false;
                                        }
                                    }
                                }
                                else if (presell.MaxOrderCount > 0 && OrderUnitCount > maxOrderCount)
                                {
                                    if (maxOrderCount > SoldQty)
                                    {
                                        data.Message += string.Format(",商品【编码：{0}】的可售卖数量{1:0}{2}", proCode, SoldQty, unitName);
                                        data.ReturnObj = SoldQty;
                                        data.Result = false;
                                    }
                                    else
                                    {
                                        data.Message += string.Format(",商品【编码：{0}】不能超过限购数量{1:0}{2}", proCode, maxOrderCount, unitName);
                                        data.ReturnObj = maxOrderCount;
                                        data.Result = false;
                                    }
                                }
                                else if (presell.MaxOrderCount > 0 && OrderUnitCount == maxOrderCount)
                                {
                                    if (OrderUnitCount > SoldQty)
                                    {
                                        data.Message += string.Format(",商品【编码：{0}】的可售卖数量{1:0}{2}", proCode, SoldQty, unitName);
                                        data.ReturnObj = SoldQty;
                                        data.Result = false;
                                    }
                                }
                                else if (OrderUnitCount <= SoldQty)
                                {
                                    // Stock covers more than the minimum, so the buyer must reach
                                    // the minimum. Otherwise stock is at or below the minimum and
                                    // the buyer may only take exactly the remaining stock.
                                    if (MinOrderCount < SoldQty)
                                    {
                                        data.Message += string.Format(",商品【编码：{0}】不能少于起订量{1:0}{2}", proCode, MinOrderCount, unitName);
                                        data.ReturnObj = MinOrderCount;
                                        data.Result = false;
                                    }
                                    else if (OrderUnitCount != SoldQty)
                                    {
                                        data.Message += string.Format(",商品【编码：{0}】购买数量只能为{1:0}{2}", proCode, SoldQty, unitName);
                                        data.ReturnObj = SoldQty;
                                        data.Result = false;
                                    }
                                }
                                else
                                {
                                    data.Message += string.Format(",商品【编码：{0}】的可售卖数量{1:0}{2}", proCode, SoldQty, unitName);
                                    data.ReturnObj = SoldQty;
                                    data.Result = false;
                                }

                            }
                            else if (presell.MaxOrderCount > 0 && OrderUnitCount > maxOrderCount)
                            {
                                if (SoldQty < OrderUnitCount && SoldQty < maxOrderCount)
                                {
                                    data.Message += string.Format(",商品【编码：{0}】的可售卖数量{1:0}{2}", proCode, SoldQty, unitName);
                                    data.ReturnObj = SoldQty;
                                    data.Result = false;
                                }
                                else
                                {
                                    data.Message += string.Format(",商品【编码：{0}】不能超过限购数量{1:0}{2}", proCode, maxOrderCount, unitName);
                                    data.ReturnObj = maxOrderCount;
                                    data.Result = false;
                                }
                            }
                            else if (OrderUnitCount > SoldQty)//购物车中的数量大于可购买数量
                            {
                                data.Message += string.Format(",商品【编码：{0}】的可售卖数量{1:0}{2}", proCode, SoldQty, unitName);
                                data.ReturnObj = SoldQty;
                                data.Result = false;
                            }
                        }
                        #endregion
                    }
                }
            }
            // Result is true only if no item failed. Message holds every failure in item order and
            // ReturnObj holds the suggestion from the last failure.
            return data;
        }
        /// <summary>
        /// 检查预售商品是否可购买
        /// </summary>
        /// <param name="manufacturersId">品牌方Id</param>
        /// <param name="quarazoDataId">联盟商家Id</param>
        /// <param name="CustomerId">买家Id</param>
        /// <param name="proList">产品列表</param>
        /// <param name="isCheckState">检查订单是否可编辑</param>
        /// <returns>操作结果</returns>
        public ReturnData CheckSalesPresellQty(Guid manufacturersId, Guid quarazoDataId, Guid CustomerId, IList<Model.Order_product_mid> proList, bool isCheckState)
        {
            // Wraps the transaction-based check without a transaction, so every read uses the
            // helpers' own connections.
            decimal oldCount = 0;
            ReturnData data = new ReturnData();
            if (isCheckState)
            {
                // With isCheckState set, the edit-state check runs first, and the quantity check
                // runs only if that passes.
                data = this.CheckSalesPresellOrderCanEdit(manufacturersId, quarazoDataId, proList, out oldCount);
                if (data.Result)
                {
                    data = this.CheckSalesPresellQty(manufacturersId, quarazoDataId, CustomerId, proList, null);
                }
                else
                {
                    data.Result = false;
                    // When editing is refused, ReturnObj is the line's previous quantity rounded,
                    // so the caller can restore it.
                    data.ReturnObj = Math.Round(oldCount);
                }
            }
            else
            {
                // Without the state check, this is the quantity check alone.
                data = this.CheckSalesPresellQty(manufacturersId, quarazoDataId, CustomerId, proList, null);
            }
            return data;
        }
        #endregion

        #region 获取最近的预售活动
        /// <summary>
        /// 获取最近的预售活动
        /// </summary>
        /// <param name="strWhere">!!!条件</param>
        public DataTable GetLatestSalesPresell(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * from (");
                // ROW_NUMBER is restarted per ProductId and ordered by StartTime. Keeping RowNum 1
                // leaves, for each product, the earliest-starting activity among the rows that
                // pass strWhere.
                strSql.Append("SELECT ROW_NUMBER() OVER (PARTITION BY ProductId ORDER BY StartTime) AS RowNum,*  FROM( ");
                strSql.Append("select * ");
                strSql.Append(" FROM SalesPresell ");
                // strWhere is appended raw when it is not blank. A null strWhere raises an
                // exception inside the try, so null is returned.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                strSql.Append(") AS p ");
                strSql.Append(" ) as ppar WHERE RowNum = 1");
                var ds = Query(strSql.ToString());
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        #endregion

        #region 获取模型
        /// <summary>
        /// 获取模型
        /// </summary>
        /// <param name="strWhere">!!!条件</param>
        public IList<Model.SalesPresell> GetList(string strWhere, SqlTransaction tran)
        {
            // Starts with an empty list, so an error or no match gives an empty list, never null.
            IList<Model.SalesPresell> list = new List<Model.SalesPresell>();
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM SalesPresell ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Runs the query on the given transaction, so rows written earlier in that same
                // transaction are visible.
                var ds = QueryTran(strSql.ToString(), tran);
                list = DataTableHelper.DataTableToList<Model.SalesPresell>(ds.Tables[0]);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return list;
        }
        /// <summary>
        /// 获取模型
        /// </summary>
        /// <param name="Id">活动Id</param>
        /// <param name="trans">事务</param>
        /// <returns>模型</returns>
        public Model.SalesPresell GetModel(long Id, SqlTransaction trans)
        {
            // Without a transaction this falls back to the base GetModel. With one, it goes
            // through GetList so the read uses the caller's transaction.
            if (trans == null)
            {
                return base.GetModel(Id);
            }
            IList<Model.SalesPresell> list = GetList(string.Format("Id={0}", Id), trans);
            if (list != null && list.Count > 0)
            {
                return list[0];
            }
            // Null when no activity has this id.
            return null;
        }
        #endregion

        #region 获取预售销量
        /// <summary>
        /// 获取预售销量
        /// </summary>
        /// <param name="manufacturersId">品牌方Id</param>
        /// <param name="SalesPresellId">活动Id</param>
        /// <returns>销量数据</returns>
        public DataTable GetPresellTotalData(Guid manufacturersId, long SalesPresellId)
        {
            try
            {
                DataSet ds = null;
                SqlParameter[] parameters ={
                                    new SqlParameter("@ManufacturersId ", SqlDbType.VarChar,100),
                                    new SqlParameter("@SalesPresellId", SqlDbType.VarChar,50)
                                     };
                // Both values are sent as text, including the numeric activity id.
                parameters[0].Value = manufacturersId.ToString();
                parameters[1].Value = SalesPresellId.ToString();
                ds = RunProcedureOutDataSet("Proc_SalesPresell_Data", parameters);
                // Returns the procedure's first table; any failure gives an empty DataTable, never
                // null.
                if (ds.Tables[0] != null)
                {
                    return ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return new DataTable();
        }

        /// <summary>
        /// 获取预售分享数据
        /// </summary>
        /// <param name="manufacturersId">品牌方Id</param>
        /// <param name="SalesPresellId">活动Id</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="pageSize">页面大小</param>
        /// <param name="pageIndex">当前页面</param>
        /// <param name="Counts">总行数</param>
        /// <returns>预售分享数据</returns>
        public DataTable GetAcrossPresellData(Guid manufacturersId, long SalesPresellId, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Stays null if the procedure call fails, while Counts is then reset to 0.
            DataTable dt = null;
            try
            {
                Counts = 0;
                DataSet ds = null;
                SqlParameter[] parameters ={
                                    new SqlParameter("@ManufacturersId", SqlDbType.VarChar,100),
                                    new SqlParameter("@SalesPresellId", SqlDbType.VarChar,100),
                                    new SqlParameter("@OrderByFld", SqlDbType.VarChar,500),
                                    new SqlParameter("@pageSize", SqlDbType.Int),
                                    new SqlParameter("@pageIndex",SqlDbType.Int),
                                    new SqlParameter("@Counts", SqlDbType.Int),
                                     };
                parameters[0].Value = manufacturersId.ToString();
                parameters[1].Value = SalesPresellId.ToString();
                parameters[2].Value = orderBy;
                // Here page size and index go in Int parameters, unlike the other paged procedures
                // in this class.
                parameters[3].Value = pageSize;
                parameters[4].Value = pageIndex;
                parameters[5].Direction = ParameterDirection.Output;
                dt = RunProcedure("Proc_SalesPresellData_Across", parameters, "ds", out Counts).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
            }
            return dt;
        }
        #endregion

        /// <summary>
        /// 获取预售订单列表
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="pageSize">每页行数</param>
        /// <param name="pageIndex">当前页面</param>
        /// <param name="Counts">总行数</param>
        /// <returns>列表</returns>
        public DataTable GetPresellOrderDataList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // The filter is passed through SQLHelper.whereSQLFilterKeyWord before paging.
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);

                // Pages over the View_PresellOrderList view with all columns; the total row count
                // comes back in Counts.
                return GetListByPager("View_PresellOrderList", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        #region 保存预售分享活动
        /// <summary>
        ///  保存预售分享活动--AddOrUpdate
        /// </summary>
        /// <param name="manufacturersId">品牌方Id</param>
        /// <param name="list">预售活动列表</param>
        /// <param name="isUpdate">操作类型:false插入 true更新</param>
        /// <returns>操作结果:true操作成功 false操作失败</returns>
        public bool SaveAcrossData(Guid manufacturersId, List<Model.SalesPresell> list, bool isUpdate)
        {
            // Helpers are created with this instance's database key; mulproputawayDal is used by
            // the selected-agency branch below.
            promotionDal = new PromotionDataDal(_dbName);
            mulproputawayDal = new MultiLevelProductNoPutawayDal(_dbName);
            customerDal = new CustomerDataDal(_dbName);
            bool flag = false;
            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Unlike Save, the result of each Add or Update is checked, and the loop
                        // stops at the first one that fails.
                        foreach (var item in list)
                        {
                            if (isUpdate)
                            {
                                flag = base.Update(item, trans);
                            }
                            else
                            {
                                flag = base.Add(item, trans);
                            }
                            if (!flag)
                            {
                                break;
                            }
                        }
                        // The putaway clean-up runs only when every item was stored, and so only
                        // when the list has at least one item, which keeps list[0] valid.
                        if (flag)
                        {
                            // The product ids of all items are joined with commas, for example
                            // "101,102", and passed to dbo.func_splitid in the SQL below.
                            var proIds = string.Join(",", list.Select(lp => lp.ProductId).ToList());

                            //销售渠道为所有品牌方的经销商 处理未上架
                            if (list[0].IsAgencyOpen == 0)
                            {
                                StringBuilder updatasql = new StringBuilder();
                                // When IsAgencyOpen is 0, every MultiLevelProductNoPutaway row for
                                // these products with IsPutaway 0 is deleted, inside the same
                                // transaction.
                                updatasql.AppendFormat(@"delete MultiLevelProductNoPutaway
                                                        from MultiLevelProductNoPutaway 
                                                        left join dbo.func_splitid('{0}', ',') proid 
                                                        on MultiLevelProductNoPutaway.ManuProductId = proid.Id
                                                        where proid.id is not null and MultiLevelProductNoPutaway.IsPutaway=0", proIds);

                                ExecuteSqlTran(trans, updatasql.ToString(), new SqlParameter[] { new SqlParameter() });
                            }
                            else//销售渠道为选定的经销商 处理未上架
                            {
                                StringBuilder updatasql = new StringBuilder();
                                // Otherwise the query finds the distinct customers holding
                                // IsPutaway 0 rows for these products, limited to multi-level
                                // customers whose LevelNum equals IsAgencyOpen or whose id is
                                // listed in @AgencyIds.
                                updatasql.AppendFormat(
                                    @"select Distinct(CustomerId) from MultiLevelProductNoPutaway
                                                    left join
                                                    (
                                                        select CustomerData.Id from CustomerData
                                                        left join dbo.func_splitid(@AgencyIds, ',') cusid 
                                                        on convert(uniqueidentifier, cusid.Id) = CustomerData.Id
                                                        where CustomerData.IsMultiLevel=1
                                                        and (CustomerData.LevelNum={0} or cusid.id is not null)
                                                    ) cusdata 
                                                    on MultiLevelProductNoPutaway.CustomerId = cusdata.Id
                                                    left join dbo.func_splitid('{1}', ',') proid 
                                                    on MultiLevelProductNoPutaway.ManuProductId = proid.Id
                                                    where cusdata.Id is not null and proid.id is not null and MultiLevelProductNoPutaway.IsPutaway=0"
                                    , list[0].IsAgencyOpen, proIds);
                                SqlParaHelper parahelper = new SqlParaHelper();
                                // When AgencyIds is empty, a fixed all-zero Guid string is bound
                                // instead, so the convert to uniqueidentifier always receives a
                                // Guid-formatted value.
                                parahelper.Add("AgencyIds", string.IsNullOrEmpty(list[0].AgencyIds) ? "00000000-0000-0000-0000-000000000000" : list[0].AgencyIds);

                                DataTable dt = this.Query(updatasql.ToString(), parahelper.GetParas).Tables[0];
                                IList<Model.MultiLevelProductNoPutaway> mullist = DataTableHelper.DataTableToList<Model.MultiLevelProductNoPutaway>(dt);

                                foreach (var item in mullist)
                                {
                                    // Each found customer is handed to
                                    // UpdateMultiLevelProductPutaway with the full product id list
                                    // and both flags true.
                                    mulproputawayDal.UpdateMultiLevelProductPutaway(manufacturersId, item.CustomerId, proIds, true, true);
                                }
                            }
                        }
                        // A failed add or update in a non-empty list rolls everything back and
                        // returns false. An empty list skips the loop and the clean-up, commits,
                        // and returns true.
                        if (!flag && list.Count > 0)
                        {
                            trans.Rollback();
                            return false;
                        }
                        trans.Commit();
                        flag = true;
                    }
                    catch (Exception ex)
                    {
                        // Exceptions from any step, including the putaway clean-up, are logged and
                        // the whole transaction is rolled back.
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
            }
            return flag;
        }
        #endregion
    }
}
