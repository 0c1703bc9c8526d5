/*
 * Provides data access for price-change notices: it counts ProductParentChangeNotice rows under an
 * optional filter, pages the pending notice list through a stored procedure, and applies
 * market-price or cost-price results through two more procedures. Count lets exceptions escape to
 * the caller. The other three methods catch exceptions, pass them to
 * ExceptionHandler.HandleException and report failure through their return value (null with Counts
 * 0, or false). The two result methods each open and close their own connection and take no
 * transaction, so each procedure call stands alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;
using BraveRel.Redis;

namespace BraveRel.DAL
{
    public class ProductParentChangeNoticeDal : ProductParentChangeNotice
    {
        /// <summary>
        /// Holds the key that the keyed constructor also hands to the base class; the parameterless
        /// constructor sets it to an empty string.
        /// </summary>
        private string _dbName;
        public ProductParentChangeNoticeDal()
        { _dbName = ""; }
        public ProductParentChangeNoticeDal(string dbkey)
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
            strSql.Append("select count(1) from ProductParentChangeNotice");
            // where must not be null because Trim is called on it, and blank or whitespace text
            // gives an unfiltered count. Any other text is appended as a raw SQL predicate, so
            // "Flag=0" yields "select count(1) from ProductParentChangeNotice where Flag=0".
            if (where.Trim() != "")
            {
                strSql.Append(" where " + where);
            }
            object obj = GetSingle(strSql.ToString());
            int cmdresult;
            // A null or DBNull scalar counts as 0. Any other value goes through its string form
            // into Transform.TransInt32.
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
        /// 获取待改价变价通知列表
        /// </summary>
        public DataTable ProductParentChangeNoticeList(Guid manufacturersId, Guid quarazoDataId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // The out parameter is set here, and set again in the catch block, because C#
                // requires every exit path to assign it.
                Counts = 0;
                // Values are assigned below by array index, so the order here must match those
                // assignments. Both Guids and the paging numbers are bound to VarChar parameters,
                // and the provider converts the values it is given.
                SqlParameter[] parameters = {                            
		                new SqlParameter("@ManufacturersId", SqlDbType.VarChar,100),
		                new SqlParameter("@QuarazoDataId", SqlDbType.VarChar,100),	
                        new SqlParameter("@strWhere",SqlDbType.VarChar,1000000),
                        new SqlParameter("@OrderByFld",SqlDbType.VarChar,1000000),
                        new SqlParameter("@pageSize",SqlDbType.VarChar,50),
                        new SqlParameter("@pageIndex",SqlDbType.VarChar,50),
                        new SqlParameter("@Counts",SqlDbType.Int),	
            };
                parameters[0].Value = manufacturersId.ToString();
                parameters[1].Value = quarazoDataId.ToString();
                parameters[2].Value = wheres;
                parameters[3].Value = orderBy;
                parameters[4].Value = pageSize;
                parameters[5].Value = pageIndex;

                // @Counts is the only output parameter. The RunProcedure overload with out Counts
                // is what returns the total to the caller.
                parameters[6].Direction = ParameterDirection.Output;

                // Only the first table of the returned DataSet is used, and it holds the requested
                // page of rows.
                return RunProcedure("Proc_ProductParentChangeNoticeList", parameters, "ds", out Counts).Tables[0];
            }
            catch (Exception ex)
            {
                // On any failure the caller gets null and Counts 0, so the result must be
                // null-checked before its rows are read.
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 修改父类供应商市场价
        /// </summary>
        public bool ProductPriceParentChangeResult_MarketPrice(Guid manufacturersId, Guid quarazoDataId,
            long productId, decimal oldMarketPrice, decimal marketPrice)
        {
            // result changes only in the catch block, so true means the procedure ran without an
            // exception. It does not depend on how many rows changed.
            bool result = true;

            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                // The connection is opened before the try block, so an Open failure leaves the
                // method as an exception rather than a false return.
                conn.Open();
                try
                {

                    if (conn.State == ConnectionState.Closed)
                    {
                        conn.Open();
                    }
                    cmd.CommandText = "Proc_ProductPriceParentChangeResult_MarketPrice";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Clear();

                    // Unlike the list method, the Guids are bound as UniqueIdentifier and passed
                    // as Guid values, and the prices use Money. Each value is assigned by its
                    // index in this array.
                    SqlParameter[] parms =
                    {
                            new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier, 100),
                            new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier, 100),
                            new SqlParameter("@ProductId", SqlDbType.BigInt, 50),
                            new SqlParameter("@OldMarketPrice", SqlDbType.Money, 10),
                            new SqlParameter("@MarketPrice", SqlDbType.Money, 10)
                        };
                    parms[0].Value = manufacturersId;
                    parms[1].Value = quarazoDataId;
                    parms[2].Value = productId;
                    parms[3].Value = oldMarketPrice;
                    parms[4].Value = marketPrice;


                    cmd.Parameters.AddRange(parms);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {

                    ExceptionHandler.HandleException(ex);
                    result = false;
                }
                // Close runs after both success and a handled failure. If Open throws, the using
                // block still disposes the connection.
                conn.Close();
            }

            return result;
        }

        /// <summary>
        /// 修改供应商产品变价通知
        /// </summary>
        public bool ProductPriceParentChangeResult_CostPrice(Guid manufacturersId, Guid quarazoDataId, Guid customerId,
    long productId, decimal oldCostPrice, decimal costPrice, long levelId, decimal oldDiscountRatio, decimal oldMultiple)
        {
            // As in the market-price method, true only means no exception reached the catch block.
            bool result = true;

            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                conn.Open();
                try
                {
                    if (conn.State == ConnectionState.Closed)
                    {
                        conn.Open();
                    }
                    cmd.CommandText = "Proc_ProductPriceParentChangeResult_CostPrice";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Clear();
                    // The nine parameters carry the customer and level scope, the old and new cost
                    // price, and the old discount ratio and multiple. Each value is assigned below
                    // by its position in this array.
                    SqlParameter[] parms =
                    {
                            new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier, 100),
                            new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier, 100),
                            new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier, 100),
                            new SqlParameter("@ProductId", SqlDbType.BigInt, 50),
                            new SqlParameter("@OldCostPrice", SqlDbType.Money, 10),
                            new SqlParameter("@CostPrice", SqlDbType.Money, 10),
                            new SqlParameter("@LevelId", SqlDbType.BigInt, 50),
                            new SqlParameter("@OldDiscountRatio", SqlDbType.Decimal, 18),
                            new SqlParameter("@OldMultiple", SqlDbType.Decimal, 18)
                        };
                    parms[0].Value = manufacturersId;
                    parms[1].Value = quarazoDataId;
                    parms[2].Value = customerId;
                    parms[3].Value = productId;
                    parms[4].Value = oldCostPrice;
                    parms[5].Value = costPrice;
                    parms[6].Value = levelId;
                    parms[7].Value = oldDiscountRatio;
                    parms[8].Value = oldMultiple;


                    cmd.Parameters.AddRange(parms);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {

                    ExceptionHandler.HandleException(ex);
                    result = false;
                }
                // Runs on both paths, and the using block disposes the connection afterwards.
                conn.Close();
            }

            return result;
        }
    }
}
