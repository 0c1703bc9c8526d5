/*
 * Reads order line items from Order_product_mid and the views over it. GetOrderDetailList builds a
 * condition from the order IDs and the data-set mode, then passes it to GetOrderProcductByView,
 * which runs the stored procedure Proc_View_OrderDetail. GetOrderDetailListAcross queries
 * View_OrderDetail directly instead. The other methods read the products and joined spec text of
 * one order, sum a customer's presale quantity, or load lines by a free condition; GetModel reads
 * through GetList. The catch blocks pass errors to ExceptionHandler and then return null, or -1
 * for the quantity sum.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// 订单详细信息数据库访问类
    /// </summary>
    public class OrderDetailDal : Order_product_mid
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public OrderDetailDal()
            : base()
        {
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="dbName">数据库名称</param>
        public OrderDetailDal(string dbName)
            : base(dbName)
        {
        }

        #region 根据ids获取订单明细列表

        /// <summary>
        /// 根据ids获取订单明细列表
        /// </summary>
        /// <param name="orderIds">订单ID集合</param>
        /// <param name="strWhere">查询条件</param>
        /// <param name="selectType">查询类型（0：本地订单，1：企业订单）</param>
        /// <returns>订单明细列表</returns>
        public DataTable GetOrderDetailList(string orderIds, Guid manufacturersId, Guid quarazoDataId, string strWhere = "", int selectType = 0, bool isAcross = false)
        {
            
            // Starting with "1=1" lets every later fragment be added as " and ...", so strWhere
            // must begin with " and" as well.
            string whereJoin = " 1=1 ";
            string ids = "";
            if (!string.IsNullOrEmpty(orderIds))
            {
                // When orderIds is empty, ids stays "" and is passed on unchanged. When the list
                // is given but normalizes to nothing, "0" is sent in its place.
                ids = Utility.ReplacesSplitString(orderIds, ',', ",");
                ids = ids == "" ? "0" : ids;
            }
            if (!string.IsNullOrWhiteSpace(strWhere))
            {
                whereJoin += strWhere;
            }
            // Mode 0 keeps only rows of the quarazoDataId data set. Other modes drop rows owned by
            // manufacturersId unless isAcross is set, and with isAcross no data-set condition is
            // added here.
            if (selectType == 0)
            {
                whereJoin += " and [OrderAffidataId]='" + quarazoDataId + "' ";
            }
            else
            {
                if (!isAcross)
                {
                    whereJoin += " and [OrderAffidataId] <> '" + manufacturersId + "'";
                }
                
            }
            // productId 0 is passed, and rows are sorted by CreateTime newest first, then by
            // OrderIndex.
            return GetOrderProcductByView(manufacturersId, quarazoDataId, ids, 0, whereJoin, " [CreateTime] DESC,[OrderIndex]", selectType);
        }

        #endregion

        #region 根据ids获取订单明细列表[跨企业查询用]

        /// <summary>
        /// 根据ids获取订单明细列表
        /// </summary>
        /// <param name="orderIds">订单ID集合</param>
        /// <param name="strWhere">查询条件</param>
        /// <returns>订单明细列表</returns>
        public DataTable GetOrderDetailListAcross(string orderIds, Guid manufacturersId, Guid quarazoDataId, string strWhere = "")
        {
            
            string whereJoin = string.Empty;
            if (!string.IsNullOrEmpty(orderIds))
            {
                string ids = Utility.ReplacesSplitString(orderIds, ',', ",");
                ids=ids=="" ? "0" : ids;
                // For example, "12,34" becomes " AND OrderId IN(12,34) ". The "0" substitute keeps
                // IN() from being empty. Without orderIds, no ID filter is added at all.
                whereJoin = " AND OrderId IN(" + ids + ") ";
            }
            if (!string.IsNullOrWhiteSpace(strWhere))
            {
                whereJoin += strWhere;
            }
            // Unlike GetOrderDetailList, this adds no data-set condition and does not go through
            // the stored procedure.
            string sql = "select * from View_OrderDetail where 1=1 " + whereJoin + " order by [CreateTime] DESC,[OrderIndex]";
            return Query(sql).Tables[0];
        }

        #endregion

        #region  订单商品列表
        /// <summary>
        /// 订单商品列表
        /// <example> 
        /// <code> 
        ///  示例：
        ///  OrderDetailDal dal= new OrderDetailDal();
        ///  DataTable dt = dal.GetOrderDetailProductList(111);
        /// </code>
        /// </example> 
        /// </summary>
        /// <param name="orderId">orderId</param> 
        /// <returns>订单商品列表</returns>
        public DataTable GetOrderDetailProductList(long orderId)
        {
            try
            {
                // orderId is a long, so it is formatted into the SQL as a plain number.
                string sql = string.Format(@"select * from View_OrderDetail_Product where orderId={0}", orderId);
                return Query(sql).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // On any error the caller gets null rather than a table and must check for it.
                return null;
            }
        }
        #endregion


        #region  获取订单商品列表对应的规格
        /// <summary>
        /// 获取订单商品列表对应的规格
        /// <example> 
        /// <code> 
        ///  示例：
        ///  OrderDetailDal dal= new OrderDetailDal();
        ///  DataTable dt = dal.GetOrderDetailProSpecList(111);
        /// </code>
        /// </example> 
        /// </summary>
        /// <param name="orderId">orderId</param> 
        /// <returns>返回商品ID对应的规格列表</returns>
        public DataTable GetOrderDetailProSpecList(long orderId)
        {
            try
            {
                // This derived table holds the spec rows of the non-gift products on the order.
                // Its {0} is filled by the string.Format call further down, together with the
                // other placeholders.
                string fields = " (select View_ProductSpec.* from View_ProductSpec ";
                   fields += " inner join ";
                   fields += " (select * from Order_product_mid where isGift=0 and orderId = {0}) as orderdetail ";
                   fields += " on View_ProductSpec.productId = orderdetail.productid) ";
                // Returns one row per non-gift line of the order, with that product's joined spec
                // names and values and its IsCustom flag.
                string sql = "select prospec.productId as ProductId,prospec.SpecNames as SpecName,prospec.SpecValues as SpecValue ,customspec.IsCustom";
                   sql += " from ";
                   sql += " (select * from Order_product_mid where  isGift=0 and orderId = {0}) as orderdetail ";
                   sql += " left join ";
                   sql += " (select productId, ";
                   // The correlated "for xml path('')" joins a product's spec names with commas in
                   // NameOrderIndex order, and stuff removes the leading comma, turning
                   // ",Color,Size" into "Color,Size". The next line builds SpecValues the same
                   // way, so both lists follow the same order.
                   sql += " [SpecNames]= stuff((select ',' +[SpecName] from "+fields+" t where ProductId = View_ProductSpec.ProductId order by NameOrderIndex for xml path('')), 1, 1, '') , ";
                   sql += " [SpecValues]=stuff((select ','+[SpecValue] from "+fields+" t where ProductId= View_ProductSpec.ProductId order by NameOrderIndex for xml path('')), 1, 1, '')  ";
                   sql += " from ";
                   sql += " View_ProductSpec ";
                   sql +=" group by productId ";
                   sql += " ) prospec ";
                   sql += " on prospec.productId = orderdetail.productid ";
                   sql += " left join ";
                   // Yields one row per product that has at least one value with IsCustom = 1.
                   // Because of the left join, IsCustom is null for every other product.
                   sql += " (SELECT IsCustom, ProductId FROM ProductSpecValue LEFT JOIN ProductSpecData ON SpecValueId = ProductSpecValue.Id WHERE IsCustom = 1 Group by ProductId,IsCustom) customspec";
                   sql += " ON customspec.ProductId = orderdetail.productid";
                // Fills each {0}, in the main query and in both copies of the derived table, with
                // the same orderId.
                sql = string.Format(sql,orderId);
                return Query(sql).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        #endregion

        #region 获取预售商品的数量

        /// <summary>
        /// 获取预售商品的数量
        /// </summary>
        /// <param name="manufacturersId">企业ID</param>
        /// <param name="affidataId">企业自有数据集ID</param>
        /// <param name="orderId">订单ID</param>
        /// <param name="salespresellId">商品ID</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="trans">事务对象</param>
        /// <returns></returns>
        public decimal GetSalespresellProductCount(Guid manufacturersId, Guid affidataId
            , long orderId, long salespresellId, Guid customerId, SqlTransaction trans = null)
        {
            decimal retValue = 0;
            // Counts only this presale item for this customer and leaves out orders in state 7.
            string wheres = string.Format(" SalespresellId ={0} and CustomerId ='{1}' and  OrderState!={2} "
                , salespresellId, customerId, 7);
            if (orderId > 0)
            {
                // A positive orderId excludes that order's own lines from the total. 0 or less
                // counts every matching order.
                wheres += " and OrderId!=" + orderId;
            }
            // SUM returns one row, which holds NULL when no line matches.
            string sql = @"SELECT SUM(OrderCount) OrderCount FROM Order_product_mid 
                           LEFT JOIN OrderData ON OrderData.Id=OrderId
                           WHERE 1=1 AND " + wheres;
            try
            {
                // trans is passed on, so with a transaction the read runs inside it.
                DataTable dt = QueryTran(sql, trans).Tables[0];
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0 && dt.Columns["OrderCount"] != null)
                {
                    // For a NULL sum the cell's text is the empty string, which is what
                    // Transform.TransDecimal receives.
                    retValue = Transform.TransDecimal(dt.Rows[0]["OrderCount"].ToString());
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                // -1 marks a failed read, kept apart from 0, which means nothing counted.
                retValue = -1;
            }
            return retValue;
        }
        #endregion

        #region

        /// <summary>
        /// 订单列表（视图）
        /// </summary>
        /// <param name="manufacturersId">供应商ID</param>
        /// <param name="affidataId">企业自有数据集ID</param>
        /// <param name="orderIds">订单ID集合</param>
        /// <param name="productId">商品ID</param>
        /// <param name="wheres">条件</param>
        /// <param name="orderby">排序字段</param>
        /// <param name="selectType">查询类型（0：本地订单，1：企业订单）</param>
        /// <returns></returns>
        public DataTable GetOrderProcductByView(Guid manufacturersId, Guid affidataId, string orderIds, long productId, string wheres, string orderby,int selectType=0)
        {
            try
            {
                // The caller's condition goes through SQLHelper.whereSQLFilterKeyWord before it is
                // sent to the procedure.
                wheres = SQLHelper.whereSQLFilterKeyWord(wheres);

                string sql = @"Proc_View_OrderDetail";
                // Both Guids are sent as VarChar text. Only SelectType and ProductId are numeric,
                // and the order list, condition and sort are passed as text.
                IDataParameter[] parameters =
                    {
                        new SqlParameter("@ManufacturersId", SqlDbType.VarChar, 100) { Value = manufacturersId.ToString() },
                        new SqlParameter("@QuarazoDataId", SqlDbType.VarChar, 100) { Value = affidataId.ToString() },
                        new SqlParameter("@SelectType", SqlDbType.Int, 2) { Value = selectType },
                        new SqlParameter("@OrderIds", SqlDbType.VarChar, 1000000) { Value = orderIds },
                        new SqlParameter("@ProductId", SqlDbType.BigInt, 50) { Value = productId },
                        new SqlParameter("@Wheres", SqlDbType.VarChar, 1000000) { Value = wheres },
                        new SqlParameter("@OrderBys", SqlDbType.VarChar, 1000000) { Value = orderby }
                    };
                // Only the procedure's first result table is returned.
                return RunProcedureOutDataSet(sql, parameters).Tables[0];
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return null;
            }
        }
        #endregion
        
        #region 根据条件获取实体

        /// <summary>
        /// 根据条件获取实体
        /// </summary>
        /// <param name="where"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public Model.Order_product_mid GetModel(string where, SqlTransaction tran)
        {
            IList<Model.Order_product_mid> list = DataTableHelper.DataTableToList<Model.Order_product_mid>(GetList(where, tran));
            if (list == null || list.Count <= 0)
            {
                // When nothing matches, an empty default model is returned instead of null, so
                // callers cannot tell "not found" by a null check.
                return new Model.Order_product_mid();
            }
            return list[0];
        }
        #endregion

        #region 根据条件获取LIST

        /// <summary>
        /// 根据条件获取列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public DataTable GetList(string strWhere, SqlTransaction tran)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM Order_product_mid ");
                // Here the condition follows "where" directly, so it must not start with "and". An
                // empty condition returns the whole table. A null strWhere throws inside the try,
                // and the method returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // tran lets the read run inside the caller's transaction.
                return QueryTran(strSql.ToString(), tran).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        #endregion
    }
}
