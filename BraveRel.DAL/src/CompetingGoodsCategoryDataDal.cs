/*
 * Handles data access for competing-goods product category rows, which are arranged by Parent and
 * LevelNum, plus their relation rows in MultiLevelProductCategory. Writes that touch both tables
 * open a private connection and transaction and pass it to the base Add or Delete and to the
 * relation object, so both tables commit or roll back together. UpdateSort moves a row to the
 * front of its level, ModifiedSort swaps a row with its nearest sibling, and InitiSort hands a
 * reset to a stored procedure. Other methods set a display flag, move products between categories
 * through a stored procedure, and run scalar SQL functions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BraveRel.Comm;
using System.Data.SqlClient;
using System.Data;
using BraveRel.Model;
using BraveRel.Redis;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:CompetingGoodsCategoryData
    /// </summary>	
    public class CompetingGoodsCategoryDataDal : CompetingGoodsCategoryData
    {
        private CompetingGoodsCategoryData categoryDal = new CompetingGoodsCategoryData();

        #region 产品类目多级分类关系
        /// <summary>
        /// Relation-row access object for MultiLevelProductCategory, used only with a transaction
        /// passed in by this class's methods.
        /// </summary>
        private MultiLevelProductCategory mlCategoryDal = new MultiLevelProductCategory();
        #endregion

        public CompetingGoodsCategoryDataDal()
        { }
        public CompetingGoodsCategoryDataDal(string dbkey)
            : base(dbkey)
        {
        }

        /// <summary>
        /// Each id removes its category row and then its relation rows (ManuCategoryId equal to the
        /// id), all on one transaction. An empty list commits nothing and returns true. Any
        /// exception rolls back every deletion made so far and returns false without logging. Child
        /// rows are removed only if their ids are in the list.
        /// </summary>
        public bool DeleteOwnAndChild(List<long> idList)
        {
            bool result = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction sqlTran = conn.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < idList.Count(); i++)
                        {
                            Delete(idList[i],sqlTran);
                            mlCategoryDal.DeleteByWhere(String.Format("[ManuCategoryId]={0}",idList[i]), sqlTran);
                        }
                        sqlTran.Commit();
                        result = true;
                    }
                    catch
                    {
                        sqlTran.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }

        #region 扩展
        /// <summary>
        /// 排序
        /// </summary>
        public bool UpdateSort(long id)
        {
            // Only rows that share the chosen row's levelNum shift back by one; then the chosen
            // row gets 0, so it sorts first within its level. Example: rows at one level with 0,
            // 1, 2 and the last chosen become 1, 2, 0, while rows on other levels keep their
            // values.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"
        UPDATE CompetingGoodsCategoryData SET orderIndex = orderIndex + 1 WHERE levelNum =(SELECT  levelNum From CompetingGoodsCategoryData WHERE id = @id)  
        UPDATE CompetingGoodsCategoryData SET orderIndex = 0 WHERE id = @id");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.BigInt)};
            parameters[0].Value = id;
            return ExecuteSql(strSql.ToString(), parameters) > 0;
        }
        /// <summary>
        /// 产品类别调序
        /// </summary>
        /// <param name="id"></param>
        /// <param name="isAsc"></param>
        /// <param name="QuarazoDataId"></param>
        /// <returns></returns>
        public bool ModifiedSort(long id, bool isAsc,Guid QuarazoDataId)
        {
            // The T-SQL batch reads the row's Parent, LevelNum and OrderIndex, then looks for one
            // released sibling (same Parent and LevelNum, different Id) to swap OrderIndex values
            // with. Because id is a long, concatenating it produces a numeric literal.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" DECLARE @Id BIGINT = " + id);
            strSql.Append(" DECLARE @ChangeId BIGINT = 0 ");
            strSql.Append(" DECLARE @Parent BIGINT = 0 ");
            strSql.Append(" DECLARE @LevelNum INT = 0 ");

            strSql.Append(" DECLARE @OrderIndex INT = 0 ");
            strSql.Append(" DECLARE @ChangeIndex INT = 0 ");

            strSql.Append(" SELECT @Parent=Parent,@LevelNum=LevelNum,@OrderIndex=OrderIndex FROM dbo.CompetingGoodsCategoryData WHERE Id=@Id ");
            strSql.Append(" SELECT TOP 1 @ChangeIndex=OrderIndex,@ChangeId=Id FROM dbo.CompetingGoodsCategoryData WHERE Id<>@Id AND Parent=@Parent AND LevelNum=@LevelNum AND Release=1 ");
			// Guid.Empty limits candidates to rows with IsAgency=0; any other Guid limits them to
			// rows with that CustomerId. These conditions are appended to the SELECT TOP 1 before
			// its ORDER BY.
			if (QuarazoDataId == Guid.Empty)
            {
                strSql.Append(" AND IsAgency=0 ");
            }
            else 
            {
                strSql.Append(string.Format(" AND CustomerId = '{0}' ", QuarazoDataId));
            }
            // With isAsc, the chosen sibling is the closest one at or below the current OrderIndex
            // (highest first); otherwise it is the closest at or above (lowest first). Example:
            // with current 5 and siblings 3, 4 and 7, isAsc swaps with 4, giving 4 and 5;
            // otherwise it swaps with 7, giving 7 and 5. If a sibling has an equal OrderIndex, the
            // swap leaves both values unchanged.
            if (isAsc)
            {
                strSql.Append(" AND OrderIndex<=@OrderIndex ORDER BY OrderIndex DESC ");
            }
            else
            {
                strSql.Append(" AND OrderIndex>=@OrderIndex ORDER BY OrderIndex ASC ");
            }
            // @ChangeId stays 0 when no sibling matched, so both UPDATEs are skipped and no row
            // changes.
            strSql.Append(" IF @ChangeId<>0 BEGIN UPDATE dbo.CompetingGoodsCategoryData SET OrderIndex=@ChangeIndex WHERE Id=@Id ");
            strSql.Append(" UPDATE dbo.CompetingGoodsCategoryData SET OrderIndex=@OrderIndex WHERE Id=@ChangeId END ");
            return ExecuteSql(strSql.ToString()) > 0;
        }

        /// <summary>
        /// 重置产品类别调序
        /// </summary>
        /// <param name="ManufacturersId"></param>
        /// <param name="CustomerId"></param>
        /// <param name="IsAgency"></param>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        public bool InitiSort(Guid ManufacturersId, Guid CustomerId, bool IsAgency, out string strMsg)
        {
            strMsg = string.Empty;
            try
            {
                // The stored procedure takes the manufacturer, customer and agency flag. It writes
                // a message of up to 200 characters to @ErrMsg and reports its outcome through the
                // return value.
                SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier),
					new SqlParameter("@CustomerId",	SqlDbType.UniqueIdentifier),
                    new SqlParameter("@IsAgency",SqlDbType.Bit),
					new SqlParameter("@ErrMsg",		SqlDbType.NVarChar,200),
					new SqlParameter("@ReturnValue",	SqlDbType.Int)
					};
                parameters[0].Value = ManufacturersId;
                parameters[1].Value = CustomerId;
                parameters[2].Value = IsAgency;
                parameters[3].Direction = ParameterDirection.Output;
                parameters[4].Direction = ParameterDirection.ReturnValue;

                using (SqlConnection cn = new SqlConnection(this.ConnectionString))
                {
                    if (cn.State == ConnectionState.Closed)
                        cn.Open();
                    using (SqlCommand cmd = BuildQueryCommand(cn, "Proc_CompetingGoodsCategory_InitiSort", parameters))
                    {
                        // The command runs as a stored-procedure call with a 60-second timeout.
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandTimeout = 60;
                        cmd.ExecuteNonQuery();
                    }
                }
                // Output and return values are read from the parameter objects after the
                // connection is disposed. A null or DBNull value becomes an empty message or a
                // return value of 0.
                strMsg = (parameters[3].Value != null && parameters[3].Value != DBNull.Value) ? Convert.ToString(parameters[3].Value) : string.Empty;
                int vReturnValue = (parameters[4].Value != null && parameters[4].Value != DBNull.Value) ? Convert.ToInt32(parameters[4].Value) : 0;
                // Only a return value of exactly 1 counts as success. Any other value, such as 0,
                // 2 or a negative number, yields false along with whatever message the procedure
                // wrote.
                if (vReturnValue == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // On exception, the message holds the exception text behind a fixed prefix, and
                // false is returned.
                strMsg = "异常：" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 设置产品类别状态（是否为pc端显示产品属性,当为true时pc端显示设置的产品属性）
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool SetCategorySwitch(long id, bool isOpen)
        {
            StringBuilder strSql = new StringBuilder();
            // Sets the IsPcProductListShow bit for one row and returns true when ExecuteSql
            // reports a positive value.
            strSql.Append("UPDATE CompetingGoodsCategoryData SET IsPcProductListShow = @IsPcProductListShow WHERE id = @id");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.BigInt),
                    new SqlParameter("@IsPcProductListShow",SqlDbType.Bit)
                    };
            parameters[0].Value = id;
            parameters[1].Value = isOpen;
            return ExecuteSql(strSql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// 调整产品类目(将旧类目的产品移位到新类目的方法)
        /// </summary>
        /// <param name="ManufacturersId"></param>
        /// <param name="oldId"></param>
        /// <param name="newId"></param>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        public bool MoveProductCategory(Guid ManufacturersId, long oldId, long newId, out string strMsg)
        {
            strMsg = string.Empty;
            bool result = false;
            try
            {
                // Proc_Product_MoveCategory is called with the fixed operation name
                // "MoveCategory", the manufacturer and the two category ids. The ids are longs
                // placed in VarChar(100) parameters, so they are sent as text.
                SqlParameter[] parameters = {
					new SqlParameter("@Operate", SqlDbType.VarChar, 50),
					new SqlParameter("@ManufacturersId",    SqlDbType.UniqueIdentifier),
					new SqlParameter("@CategoryOldId",    SqlDbType.VarChar,100),
					new SqlParameter("@CategoryNewId",    SqlDbType.VarChar,100),
                    new SqlParameter("@ErrorInfo",SqlDbType.NVarChar,100),
                    new SqlParameter("@ReturnValue", SqlDbType.Int)
					};
                parameters[0].Value = "MoveCategory";
                parameters[1].Value = ManufacturersId;
                parameters[2].Value = oldId;
                parameters[3].Value = newId;
                parameters[4].Direction = ParameterDirection.Output;
                parameters[5].Direction = ParameterDirection.ReturnValue;

                using (SqlConnection cn = new SqlConnection(this.ConnectionString))
                {
                    if (cn.State == ConnectionState.Closed)
                        cn.Open();
                    using (SqlCommand cmd = BuildQueryCommand(cn, "Proc_Product_MoveCategory", parameters))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandTimeout = 60;
                        cmd.ExecuteNonQuery();
                    }
                }


                strMsg = (parameters[4].Value != null && parameters[4].Value != DBNull.Value) ? Convert.ToString(parameters[4].Value) : string.Empty;
                int vReturnValue = (parameters[5].Value != null && parameters[5].Value != DBNull.Value) ? Convert.ToInt32(parameters[5].Value) : 0;
                // Any positive return value means success here, whereas InitiSort requires exactly
                // 1. strMsg carries @ErrorInfo either way.
                if (vReturnValue > 0)
                {
                    result = true;
                }
                return result;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                strMsg = "异常：" + ex.Message;
                // result is still false here, because an exception can only arise before the
                // return value is checked.
                return result;
            }
        }

        

        /// <summary>
        /// 获取产品类目(无限分类)列表
        /// </summary>
        public DataTable GetListFromView(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("SELECT * ");
                strSql.Append(" FROM [View_Category_MultiLevelCategory]");
                // Reads the View_Category_MultiLevelCategory view. A null or empty filter returns
                // all rows, and any failure is logged and yields null.
                if (!string.IsNullOrEmpty(strWhere))
                {
                    strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                    strSql.Append(" WHERE " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        #endregion

        #region 添加级删除方法
        /// <summary>
        /// 添加产品级品牌多级分类关系表(普通插入方式)
        /// </summary>
        /// <returns></returns>
        public bool AddWithMultiLevel(BraveRel.Model.CompetingGoodsCategoryData item, List<BraveRel.Model.MultiLevelProductCategory> mlList)
        {
            bool result = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction sqlTran = conn.BeginTransaction())
                {
                    try
                    {
                        // The commit depends only on nothing throwing, because the returned bools
                        // are not used. A null mlList throws and rolls back the category insert.
                        Add(item, sqlTran);
                        for (int i = 0; i < mlList.Count; i++)
                        {
                            mlCategoryDal.Add(mlList[i], sqlTran);
                        }
                        sqlTran.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        sqlTran.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 添加产品级品牌多级分类关系表(批量插入方式)
        /// </summary>
        /// <returns></returns>
        public bool AddWithMultiLevelBulkCopy(BraveRel.Model.CompetingGoodsCategoryData item, List<BraveRel.Model.MultiLevelProductCategory> mlList)
        {
            bool result = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction sqlTran = conn.BeginTransaction())
                {
                    try
                    {
                        // The category insert must report success before the relation rows are
                        // batch-written to MultiLevelProductCategory. A false result from either
                        // step rolls back both, while a null or empty list commits the category
                        // row alone.
                        result = Add(item, sqlTran);
                        if (mlList != null && mlList.Count > 0 && result)
                        {
                            DataTable table = BraveRel.Comm.DataTableHelper.ListToDataTable(mlList);     //将集合转换成DataTable
                            result = ExecuteSqlBatchTran(table, "MultiLevelProductCategory", sqlTran);
                        }
                        if (result)
                            sqlTran.Commit();
                        else
                            sqlTran.Rollback();
                    }
                    catch (Exception ex)
                    {
                        // Reset so that an exception after a successful Add still reports failure.
                        result = false;
                        ExceptionHandler.HandleException(ex);
                        sqlTran.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }
        #endregion

        #region 新增-扩展方法
        /// <summary>
        /// 最大产品类别排序号
        /// </summary>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public int GetOrderIndexMax(string wheres)
        {
            // Passes the table, the OrderIndex column and the raw condition to GetIntMax.
            return GetIntMax("CompetingGoodsCategoryData", "OrderIndex", wheres);
        }

        /// <summary>
        /// 获取多分类路径
        /// </summary>
        /// <param name="categoryId"></param>
        /// <returns></returns>
        public string GetMultipleCategoryName(string categoryId)
        {
            // A null id becomes empty, and single quotes are doubled so the value stays inside the
            // SQL string literal passed to dbo.fun_GetProductCategoryName along with 1 and the '/'
            // separator. A null scalar gives an empty string.
            categoryId = (categoryId ?? string.Empty).Replace("'", "''");
            object obj = this.GetSingle("select dbo.fun_GetProductCategoryName(1,'" + categoryId + "','/')");
            if (obj == null) return string.Empty;
            return obj.ToString();
        }

        /// <summary>
        /// 检查传入的多个类别是否都是归属于指定的类别里
        /// </summary>
        /// <param name="categoryIds"></param>
        /// <param name="productCategoryIds"></param>
        /// <returns></returns>
        public bool CheckProductCategoryIds(string categoryIds, string productCategoryIds)
        {
            categoryIds = (categoryIds ?? string.Empty).Replace("'", "''");
            productCategoryIds = (productCategoryIds ?? string.Empty).Replace("'", "''");
            // Both lists get the same quote doubling and are each split by dbo.func_splitid on
            // ','. The query counts rows whose id appears in both splits, and Convert.ToBoolean
            // turns any nonzero count into true. For example, if the splits share one id, the
            // count is 1 and the result is true; a count of 0 or a null scalar gives false.
            object obj = this.GetSingle("SELECT count(1) FROM dbo.func_splitid('" + productCategoryIds + "',',') t INNER JOIN(SELECT id FROM dbo.func_splitid('" + categoryIds + "',',')) d ON t.id = d.id ");
            if (obj == null) return false;
            return Convert.ToBoolean(obj);
        }
        #endregion
    }
}
