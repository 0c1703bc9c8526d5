/*
 * Reads order line items from Order_product_mid for price comparison, per-order detail listings
 * and return counts. It either builds SQL text or calls a stored procedure, and runs it through
 * the base class helpers Query, QueryTran and RunProcedureOutDataSet. Most methods return the
 * first result table; on any exception they hand it to ExceptionHandler and return null, while
 * GetList returns an empty list instead. With a transaction, GetModel builds an Id filter and
 * reads through GetList on that transaction; without one, it falls back to the non-transactional
 * GetModel.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using BraveRel.Comm;
using System.Collections.Generic;
using BraveRel.Model;
using System.Linq;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:Order_product_mid
    /// </summary>
    public class OrderProductDetailDal : Order_product_mid
    {
        public OrderProductDetailDal()
        { }

        public OrderProductDetailDal(string dbName)
            : base(dbName)
        { }
        /// <summary>
        /// 获取零售市场价，从高到低排序
        /// </summary>
        public DataTable GetOriginalProductPrice(string OrderIds, long ProductId)
        {
            // Returns one row per matching order line of ProductId across the comma-separated
            // OrderIds, sorted by OrderPrice descending, so row 0 holds the highest price.
            try
            {
                // OrderPrice is Price times Conversion when Conversion is positive, and Price
                // otherwise. For example, Price 2.5 with Conversion 12 gives 30, while Conversion
                // 0 or NULL leaves 2.5. The left join keeps lines whose UnitId has no UnitData
                // row, with a NULL UnitName. The inner join with dbo.Split keeps only lines whose
                // OrderId appears in the list.
                string strSql = string.Format(@"select * from (
select Price, Conversion, UnitData.Name as UnitName,(Case When Conversion > 0 THEN Price*Conversion ELSE Price End) as OrderPrice
FROM Order_product_mid 
left join UnitData on UnitData.Id = Order_product_mid.UnitId
inner join [dbo].[Split](@OrderIds, ',') torder 
on Order_product_mid.OrderId = torder.items
where ProductId = {0}
) temp 
Order by OrderPrice desc ", ProductId);

                // Size -1 makes the parameter varchar(max), so a long id list is not cut off.
                SqlParameter[] parameters = {
                    new SqlParameter("@OrderIds", SqlDbType.VarChar, -1)
                };
                // A null Value would leave the parameter unsent, so a null list is passed as an
                // empty string instead.
                parameters[0].Value = OrderIds ?? string.Empty;

                return Query(strSql, parameters).Tables[0];

            }
            catch (Exception es)
            {
                ExceptionHandler.HandleException(es);

                // When the query fails, callers get null rather than an empty table and must check
                // for it.
                return null;
            }
        }

        /// <summary>
        /// 订单商品详情
        /// </summary>
        /// <param name="manufacturersId">上级厂家id</param>
        /// <param name="quarazoDataId">当前厂家id</param>
        /// <param name="orderId">订单i</param>
        /// <param name="strWhere">where条件</param>
        /// <param name="orderBy">order by</param>
        /// <returns>订单商品详情信息数据集</returns>
        public DataTable GetOrderProductDetailList(Guid manufacturersId, Guid quarazoDataId, long orderId,string strWhere,string orderBy)
        {
            // Runs the Proc_View_OrderProductDetail stored procedure and returns its first result
            // table, or null after a failure. It passes both vendor ids as text, the order id, and
            // caller-supplied WHERE and ORDER BY fragments.
            try
            {
                // Only the WHERE fragment goes through SQLHelper.whereSQLFilterKeyWord; orderBy
                // reaches the procedure unchanged.
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);

                SqlParameter[] parameters = { 
					new SqlParameter("@ManufacturersId", SqlDbType.VarChar,100),        //上级厂家ID
                    new SqlParameter("@QuarazoDataId", SqlDbType.VarChar,100),             //当前厂家ID
                    new SqlParameter("@OrderId", SqlDbType.BigInt,50),                  //订单ID
                    new SqlParameter("@Wheres", SqlDbType.VarChar,1000000),             //Where条件
                    new SqlParameter("@OrderBys", SqlDbType.VarChar,500)                //Order By条件
                                            };

                // The Guid ids are sent in their string form because these parameters are declared
                // VarChar.
                parameters[0].Value = manufacturersId.ToString();
                parameters[1].Value = quarazoDataId.ToString();
                parameters[2].Value = orderId;
                parameters[3].Value = strWhere;
                parameters[4].Value = orderBy;
                return RunProcedureOutDataSet("Proc_View_OrderProductDetail", parameters).Tables[0];

            }
            catch (Exception es)
            {
                ExceptionHandler.HandleException(es);

                return null;
            }
        }

        /// <summary>
        /// 订单商品详情
        /// </summary>
        /// <param name="roomId">仓库id</param>
        /// <param name="customerId">客户id</param>
        /// <param name="orderId">订单id</param>
        /// <param name="isShowStock">是否显示库存</param>
        /// <returns>订单商品详情信息数据集</returns>
        public DataTable GetOrderProductDetailList(string roomId, string customerId, string orderId, bool isShowStock = true)
        {
            // Joins each line of the order to its product, brand and packing, and to four unit
            // names: the product's base unit, its two alternate units, and the unit the line was
            // ordered in.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" select p.Name,p.Barcode,p.ProductCode,p.ModelNum,p.ImgName,p.Conversion1,p.Conversion2,p.Description,p.CustomerId,p.SupplierId,p.IsFromSupply,p.ManufacturersId, ");
                strSql.Append(" u.Name as unitName,u1.Name as unit1Name,u2.Name as unit2Name,u3.Name as OrderUnitName, ");
                // PackMinVolme multiplies the packing's three dimensions, e.g. 0.5 × 0.4 × 0.3
                // gives 0.06; it is NULL when the product has no packing row.
                strSql.Append(" b.name as brandName,pk.Long* pk.Width* pk.Height as PackMinVolme, ");
                strSql.Append(" o.orderId,o.productId,p.UnitId,p.Unit1Id,p.Unit2Id,o.UnitId as orderUnitId,o.Conversion as orderConversion,o.OrderCount,o.IsGift ");
                // This column choice must match the join added further down. The stockList alias
                // only exists when isShowStock is true, so the false branch emits constant zeros
                // instead of referencing it.
                if (isShowStock)
                {
                    strSql.Append(" ,stockList.StockQty,stockList.FactQty ");
                }
                else
                {
                    strSql.Append(" ,0 as StockQty,0 as FactQty ");
                }
                strSql.Append(" from order_product_mid o");
                strSql.Append(" left join productData p on o.productId = p.Id ");
                strSql.Append(" left join brandData b on p.BrandId = b.id ");
                strSql.Append(" left join UnitData u on p.UnitId = u.Id ");
                strSql.Append(" left join UnitData u1 on p.Unit1Id = u1.Id ");
                strSql.Append(" left join UnitData u2 on p.Unit2Id = u2.Id ");
                strSql.Append(" left join UnitData u3 on o.UnitId = u3.Id ");
                strSql.Append(" left join ProductPackingData pk on p.PackingId = pk.Id ");
                if (isShowStock)
                {
                    strSql.Append(" left join");
                    strSql.Append("(");
                    // The derived table holds stock rows for one customer and one room. StockQty
                    // comes from StockSetting for the same manufacturer, customer and product, or
                    // is 0 when no setting exists.
                    strSql.Append(" select a.CustomerId, a.ProductId, a.FactQty, isnull(s.StockQty, 0) StockQty ");
                    strSql.Append(" from stock a ");
                    strSql.Append(" left join StockSetting s ");
                    strSql.Append(" on a.ManufacturersId = s.ManufacturersId and a.CustomerId = s.CustomerId and s.ProductId = a.ProductId ");
                    strSql.Append(" where a.CustomerId = @customerId and a.RoomId = @roomId ");
                    // Because of the left join, products with no stock row in that room still
                    // appear, but their StockQty and FactQty come back NULL rather than 0.
                    strSql.Append(")stockList on p.Id = stockList.ProductId ");
                }
                strSql.Append("where o.orderId = @orderId");

                // All three parameters are always supplied, even when isShowStock is false and the
                // query never mentions @customerId or @roomId.
                SqlParameter[] parameters = {
                    new SqlParameter("@customerId", SqlDbType.VarChar, 100),
                    new SqlParameter("@roomId", SqlDbType.VarChar, 100),
                    new SqlParameter("@orderId", SqlDbType.VarChar, 100)
                };
                // Null arguments become empty strings so every parameter carries a value.
                parameters[0].Value = customerId ?? string.Empty;
                parameters[1].Value = roomId ?? string.Empty;
                parameters[2].Value = orderId ?? string.Empty;

                return Query(strSql.ToString(), parameters).Tables[0];

            }
            catch (Exception es)
            {
                ExceptionHandler.HandleException(es);

                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetModelList(string strWhere)
        {
            // Returns order lines together with return and stock-in figures. The query is wrapped
            // in a derived table t so that strWhere can filter on the computed columns as well as
            // the table's own.
            try
            {
                // BackCount sums Qty × Conversion over live return details tied to the released
                // output row, counting only live bills in neither FlowState 0 nor 100.
                // RetiredCount does the same for bills in FlowState 100. For details of 2 × 6 and
                // 1 × 1, the sum is 13. Lines with no matching output row get 0 for both, and each
                // matching output row yields its own result row. IsSalesPresell is 1 only when
                // SalesPresellId finds a SalesPresell row.
                string sql = @"select * from (SELECT mid.*,ISNULL(StockInCustomSpec.StockInState,0) StockInState
                                ,BackCount = (SELECT ISNULL(SUM(biDetail.Qty * biDetail.Conversion), 0) FROM dbo.ReturnBillDetail biDetail
                                            INNER JOIN dbo.ReturnBill bill ON bill.Id = biDetail.ReturnBillId AND bill.DataState != 0 AND bill.FlowState != 0 AND bill.FlowState != 100
                                            WHERE biDetail.RelevanceOutPutId = outp.id AND biDetail.DataState != 0)	
                                ,RetiredCount = (SELECT ISNULL(SUM(biDetail.Qty * biDetail.Conversion), 0) FROM dbo.ReturnBillDetail biDetail
                                            INNER JOIN dbo.ReturnBill bill ON bill.Id = biDetail.ReturnBillId AND bill.FlowState = 100
                                            WHERE biDetail.RelevanceOutPutId = outp.id AND biDetail.DataState != 0)	
                                , CONVERT(bit,(CASE WHEN dbo.SalesPresell.Id is null THEN 0 ELSE 1 END)) as IsSalesPresell
                                ,dbo.SalesPresell.Type as PresellType
                                FROM order_product_mid mid
                                LEFT JOIN dbo.outputData outp ON outp.orderId = mid.orderId AND outp.productId = mid.productId AND outp.IsGift = mid.isGift AND outp.release = 1 
                                LEFT JOIN dbo.StockInCustomSpec ON mid.Id= StockInCustomSpec.opmId
                                LEFT JOIN dbo.SalesPresell on mid.SalesPresellId = dbo.SalesPresell.Id) t ";
                // A null or empty filter returns every line.
                if (!String.IsNullOrEmpty(strWhere))
                {
                    sql += " where " + strWhere;
                }

                return Query(sql).Tables[0];

            }
            catch (Exception es)
            {
                ExceptionHandler.HandleException(es);

                return null;
            }
        }

        /// <summary>
        /// Maps the matching Order_product_mid rows into model objects, reading through QueryTran
        /// on the caller's transaction. On any failure the handler runs and an empty list is
        /// returned rather than null; this includes a null strWhere, whose Trim throws inside the
        /// try.
        /// </summary>
        public IList<BraveRel.Model.Order_product_mid> GetList(string strWhere, SqlTransaction tran)
        {
            IList<BraveRel.Model.Order_product_mid> list = new List<BraveRel.Model.Order_product_mid>();
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM Order_product_mid ");
                // A blank or whitespace-only filter selects all rows.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }

                list = DataTableHelper.DataTableToList<BraveRel.Model.Order_product_mid>(QueryTran(strSql.ToString(), tran).Tables[0]);
            }
            catch (Exception es)
            {
                ExceptionHandler.HandleException(es);
            }

            return list;
        }

        /// <summary>
        /// Get
        /// </summary>
        public BraveRel.Model.Order_product_mid GetModel(long Id, SqlTransaction trans)
        {
            // Without a transaction the lookup goes to the GetModel(long) overload instead.
            if (trans == null) return GetModel(Id);

            // The numeric Id is formatted straight into the filter, e.g. 42 becomes "Id=42". The
            // first match is returned, or null when none is found.
            IList<BraveRel.Model.Order_product_mid> list = GetList(string.Format("Id={0}", Id), trans);
            if (list != null &&
                list.Count > 0)
            {
                return list[0];
            }

            return null;
        }
    }
}
