/*
 * Provides data access for ProductPriceParentChange price changes. It counts rows under an
 * optional filter and runs Proc_ParentChangeMultiLevelProductPriceNotice with a product's old and
 * new parent market price, level price and customer price, either inside a caller's transaction or
 * on its own. It also pages the customer price-change list, and passes a set of change ids to
 * Proc_UpdateProductPriceParentChange. Apart from Count, the database calls catch exceptions, log
 * them through ExceptionHandler and return false, or null with Counts 0.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    public class ProductPriceParentChangeDal : ProductPriceParentChange
    {
        /// <summary>
        /// Keeps the key passed to the base constructor; the parameterless constructor sets it to
        /// an empty string.
        /// </summary>
        private string _dbName;
        public ProductPriceParentChangeDal()
        { _dbName = ""; }
        public ProductPriceParentChangeDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }

        /// <summary>
        /// 获得数据条数
        /// </summary>
        public int Count(string where)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from ProductPriceParentChange");
            // where must not be null; blank text counts every row, and any other text is appended
            // as a raw SQL predicate.
            if (where.Trim() != "")
            {
                strSql.Append(" where " + where);
            }
            object obj = GetSingle(strSql.ToString());
            int cmdresult;
            // A null or DBNull result counts as 0; any other value is converted through
            // Transform.TransInt32.
            if ((object.Equals(obj, null)) || (object.Equals(obj, DBNull.Value)))
            {
                cmdresult = 0;
            }
            else
            {
                cmdresult = Transform.TransInt32(obj.ToString());
            }
            return cmdresult;

        }

        /// <summary>
        /// 多级经销商价格变价审核
        /// </summary>
        public bool UpdateMultiLevelProductPutaway1(Guid manufacturersId, Guid quarazoDataId,
            long productId, decimal parentOldMarketPrice, decimal parentNewMarketPrice, long levelId, decimal levelOldPrice, decimal levelNewPrice, Guid customerId, decimal customerOldPrice, decimal customerNewPrice, SqlTransaction trans)
        {
            // Stays true unless the procedure call throws. Whatever the procedure returns is not
            // inspected.
            bool result = true;

            try
            {
                // The eleven parameters hold old and new prices at three tiers: parent market
                // price, level price and customer price. Values are assigned below by index, so
                // positions must stay in step.
                SqlParameter[] parameters =                 
                {
                            new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier, 100),
                            new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier, 100),
                            new SqlParameter("@ProductId", SqlDbType.BigInt, 50),
                            new SqlParameter("@ParentOldMarketPrice", SqlDbType.Money, 9),
                            new SqlParameter("@ParentNewMarketPrice", SqlDbType.Money, 9),
                            new SqlParameter("@LevelId", SqlDbType.BigInt, 50),
                            new SqlParameter("@LevelOldPrice", SqlDbType.Money, 9),
                            new SqlParameter("@LevelNewPrice", SqlDbType.Money, 9),
                            new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier, 100),
                            new SqlParameter("@CustomerOldPrice", SqlDbType.Money, 9),
                            new SqlParameter("@CustomerNewPrice", SqlDbType.Money, 9)
            };
                parameters[0].Value = manufacturersId;
                parameters[1].Value = quarazoDataId;
                parameters[2].Value = productId;
                parameters[3].Value = parentOldMarketPrice;
                parameters[4].Value = parentNewMarketPrice;
                parameters[5].Value = levelId;
                parameters[6].Value = levelOldPrice;
                parameters[7].Value = levelNewPrice;
                parameters[8].Value = customerId;
                parameters[9].Value = customerOldPrice;
                parameters[10].Value = customerNewPrice;

                // With a transaction, the procedure runs on that transaction's connection, so its
                // changes commit or roll back with the caller's other work. Without one, it runs
                // on its own. The returned DataSet is discarded in both cases.
                if (trans != null)
                {
                    RunProcedureOutDataSet(trans, "Proc_ParentChangeMultiLevelProductPriceNotice", parameters);
                }
                else
                {
                    RunProcedureOutDataSet("Proc_ParentChangeMultiLevelProductPriceNotice", parameters);
                }
            }
            catch (Exception ex)
            {
                result = false;
                ExceptionHandler.HandleException(ex);
            }

            return result;
        }

        /// <summary>
        /// 多级经销商价格变价审核
        /// </summary>
        public bool UpdateMultiLevelProductPutaway(Guid manufacturersId, Guid quarazoDataId,
            long productId, decimal parentOldMarketPrice, decimal parentNewMarketPrice, long levelId, decimal levelOldPrice, decimal levelNewPrice, Guid customerId, decimal customerOldPrice, decimal customerNewPrice, SqlTransaction trans)
        {
            return true;
        }

        /// <summary>
        /// 获得客户不同等级产品变价通知列表
        /// </summary>
        public DataTable GetCustomerProductChangePriceList(Guid quarazoDataId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                Counts = 0;
                // Here the paging values are bound as Int, and @Counts at index 5 is the one
                // output parameter.
                SqlParameter[] parameters = {                            
		                new SqlParameter("@QuarazoDataId", SqlDbType.VarChar,100),	
                        new SqlParameter("@strWhere",SqlDbType.VarChar,1000000),
                        new SqlParameter("@OrderByFld",SqlDbType.VarChar,500),
                        new SqlParameter("@pageSize",SqlDbType.Int),
                        new SqlParameter("@pageIndex",SqlDbType.Int),
                        new SqlParameter("@Counts",SqlDbType.Int),	
            };
                parameters[0].Value = quarazoDataId.ToString();
                parameters[1].Value = wheres;
                parameters[2].Value = orderBy;
                parameters[3].Value = pageSize;
                parameters[4].Value = pageIndex;

                parameters[5].Direction = ParameterDirection.Output;

                // The out overload supplies the total, and the first table of the DataSet is the
                // requested page.
                return RunProcedure("Proc_Product_MultiLevel_ChangePrice_SKU", parameters, "ds", out Counts).Tables[0];
            }
            catch (Exception ex)
            {
                // Failure gives null and Counts 0, so callers must null-check before reading rows.
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 全部忽略，变价flag为1
        /// </summary>
        public bool UpdateProductPriceParentChange(Guid quarazoDataId, string ids)
        {
            try
            {
                // A size of -1 on a VarChar parameter maps to varchar(max), so ids of any length
                // are sent as one string. How that string is split is up to the procedure.
                SqlParameter[] parameters = {                            
		                new SqlParameter("@QuarazoDataId", SqlDbType.VarChar,100),	
                        new SqlParameter("@ProChangeIds",SqlDbType.VarChar,-1)
                };
                parameters[0].Value = quarazoDataId.ToString();
                parameters[1].Value = ids;

                this.RunProcedureOutDataSet("Proc_UpdateProductPriceParentChange", parameters);

                // True means only that the procedure returned without an exception; no
                // affected-row count is checked.
                return true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
    }
}
