/*
 * Reads and writes shopping cart rows, on the default database or on one chosen by name. The batch
 * writes (Add of a list, Delete of a list and AddAndMerge) run their per-row calls inside a single
 * transaction on this.ConnectionString, so an exception rolls back every row. The query methods
 * build SQL text by inserting caller values through EscapeSqlValue or ToSqlValueList.
 * DataTableToList maps result rows to ShoppingCartData models for GetListByWhere and AddAndMerge.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;
using System.Linq;

namespace BraveRel.DAL
{
    /// <summary>
    /// 购物车
    /// </summary>
    public class ShoppingCartDataDal : ShoppingCartData
    {
        public ShoppingCartDataDal()
        { }

        public ShoppingCartDataDal(string dbname)
            : base(dbname)
        { }


        #region 扩展方法

        /// <summary>
        /// 增加多条记录
        /// </summary>
        public bool Add(List<Model.ShoppingCartData> list)
        {
            bool result = false;
            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            // Every insert uses the same transaction, so an exception on any row
                            // discards the rows already inserted. An empty list commits an empty
                            // transaction and returns true.
                            this.Add(list[i], trans);
                        }
                        trans.Commit();
                        result = true;
                    }
                    catch
                    {
                        // The exception is swallowed without logging, and the caller only sees
                        // false.
                        trans.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool Delete(List<long> idList)
        {
            bool result = false;
            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < idList.Count(); i++)
                        {
                            // Ids are deleted one at a time under one transaction. As in the list
                            // Add, an empty list returns true, and an exception rolls back all
                            // deletes and returns false without logging.
                            this.Delete(idList[i], trans);
                        }
                        trans.Commit();
                        result = true;
                    }
                    catch
                    {
                        trans.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 获取购物车中各分销商关联中量表
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="affidstr"></param>
        /// <param name="pidstr"></param>
        /// <returns></returns>
        public List<ShopSpecData> GetShoppingCartAffidList(string customerId, string affidstr, string pidstr)
        {
            List<ShopSpecData> list = new List<ShopSpecData>();
            try
            {
                StringBuilder strSql = new StringBuilder();

                // With a blank affidstr no query runs and the empty list is returned.
                if (!string.IsNullOrWhiteSpace(affidstr))
                {
                    // Counts the customer's cart rows per AffiliationId of the joined product.
                    strSql.Append(" select Count(*)count, ProductData.AffiliationId,'spu'as type from  ShoppingCartData  left join ProductData on ShoppingCartData.ProductId=ProductData.Id ");
                    // affidstr such as a,b becomes 'a','b' through ToSqlValueList, and the
                    // customer id has its quotes doubled.
                    strSql.Append(string.Format(" where ShoppingCartData.CustomerId='{0}' and AffiliationId in ({1}) group by AffiliationId  ", EscapeSqlValue(customerId), ToSqlValueList(affidstr)));

                    DataTable dt = this.Query(strSql.ToString()).Tables[0];
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        foreach (DataRow item in dt.Rows)
                        {
                            // Each grouped row yields one ShopSpecData holding the affiliation id
                            // as text and the row count as a decimal. For example, three cart rows
                            // for one affiliation give Count 3.
                            list.Add(new ShopSpecData()
                            {
                                AffiliationId = item["AffiliationId"].ToString(),
                                Count = Transform.TransDecimal(item["count"].ToString())
                            });
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are logged and the list built so far is returned, so callers always get a
                // list, possibly empty.
                ExceptionHandler.HandleException(ex);
            }
            return list;
        }

        /// <summary>
        /// 获取购物车中各分销商产品总数（无购物车产品时，返回NULL）
        /// </summary>    
        /// <returns></returns>
        public object GetProductAffiontidCount(string customerId, string AffiliationId)
        {
            StringBuilder strSql = new StringBuilder();

            // Because of the GROUP BY, a customer with no cart rows for that affiliation gets no
            // row at all, which is why the result is null rather than 0.
            strSql.Append(" select Count(*) from  ShoppingCartData  left join ProductData on ShoppingCartData.ProductId=ProductData.Id ");
            strSql.Append(string.Format(" where CustomerId='{0}' and AffiliationId='{1}' group by AffiliationId ", EscapeSqlValue(customerId), EscapeSqlValue(AffiliationId)));
            //当购物车中无产品时，结果：null

            return this.GetSingle(strSql.ToString());
        }

        /// <summary>
        /// 购物车中产品Sku数量
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="AffiliationId"></param>
        /// <param name="pid"></param>
        /// <returns></returns>
        public object GetProductAffiontidCount(string customerId, string AffiliationId, string pid)
        {
            StringBuilder strSql = new StringBuilder();

            // Sums UnitCount instead of counting rows, so it reports the quantity of one product.
            // Without a GROUP BY, one row comes back, holding NULL when nothing matches.
            strSql.Append(" select sum(UnitCount) from  ShoppingCartData  left join ProductData on ShoppingCartData.ProductId=ProductData.Id ");
            // An empty AffiliationId drops the affiliation filter and sums the product over all of
            // the customer's cart rows.
            if (string.IsNullOrEmpty(AffiliationId))
            {
                strSql.Append(string.Format(" where CustomerId='{0}'  and productId ='{1}' ", EscapeSqlValue(customerId), EscapeSqlValue(pid)));
            }
            else
            {
                strSql.Append(string.Format(" where CustomerId='{0}' and AffiliationId='{1}' and productId ='{2}' ", EscapeSqlValue(customerId), EscapeSqlValue(AffiliationId), EscapeSqlValue(pid)));
            }
            return this.GetSingle(strSql.ToString());
        }

        /// <summary>
        /// 获取购物车中各分销商产品
        /// </summary>    
        /// <returns></returns>
        public DataSet GetProductAffiontidList(string customerId, string affiliationId)
        {
            StringBuilder strSql = new StringBuilder();
            // The join returns the columns of both tables, and rows come back sorted by OrderIndex
            // in descending order.
            strSql.Append(" select * from  ShoppingCartData  left join ProductData on ShoppingCartData.ProductId=ProductData.Id ");
            strSql.Append(string.Format(" where ShoppingCartData.CustomerId='{0}' and AffiliationId='{1}'  order by OrderIndex desc   ", EscapeSqlValue(customerId), EscapeSqlValue(affiliationId)));
            return this.Query(strSql.ToString());

        }

        /// <summary>
        /// 修改购物车产品状态
        /// </summary>
        /// <param name="idstr">产品Id1,产品Id2,产品Id3</param>
        /// <param name="customerid">客户ID</param>
        /// <returns></returns>
        public int updateCartState(string dbkey, string idstr, Guid customerid)
        {
            StringBuilder strSql = new StringBuilder();
            // With ids, the listed rows of this customer get release=1 and all of the customer's
            // other rows get release=0, sent as one batch of two statements. With no ids, every
            // row of the customer gets release=0.
            if (!string.IsNullOrEmpty(idstr))
            {
                // For example, idstr 5,7 gives ('5','7').
                string idList = "(" + ToSqlValueList(idstr) + ")";
                strSql.Append(string.Format("  update  shoppingCartData set release=1 where id in {0} and customerId='{1}'", idList, customerid));
                strSql.Append(string.Format("   update  shoppingCartData set release=0 where id not in {0} and customerId='{1}'", idList, customerid));
                return this.ExecuteSql(strSql.ToString());
            }
            else
            {
                strSql.Append(string.Format("   update  shoppingCartData set release=0 where   customerId='{0}'", customerid));
                return this.ExecuteSql(strSql.ToString());
            }
        }

        /// <summary>
        /// 得到购物车列表
        /// </summary>
        public DataTable GetCartList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM View_Cart ");
            // strWhere is appended after WHERE as raw SQL, so it must already be a valid condition
            // and must not be null, because Trim is called on it.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }

            return this.Query(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 读取购物车数量
        /// </summary>
        /// <returns></returns>
        public int ReturnCartCount(string where)
        {
            int cartCount = 0;
            // A non-empty condition is prefixed with WHERE; null or empty counts every row in
            // ShoppingCartData.
            if (!string.IsNullOrEmpty(where))
            {
                where = "WHERE " + where;
            }
            string strSql = string.Format(@"SELECT COUNT(0) AS [count] FROM [ShoppingCartData] {0}", where);
            DataSet ds = this.Query(strSql);
            // COUNT without GROUP BY always returns exactly one row, so Rows[0] exists; the
            // empty-string check only guards the parse.
            if (ds.Tables[0].Rows[0]["count"].ToString() != "")
            {
                cartCount = int.Parse(ds.Tables[0].Rows[0]["count"].ToString());

            }
            return cartCount;
        }

        /// <summary>
        /// 获取购物车产品列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetShoppingCartProductList(Guid manufacturersId, Guid quarazoDataId, Guid customerId)
        {
            try
            {
                // The three Guids are sent as varchar(100) strings to Proc_ShoppingCartList, with
                // quarazoDataId bound to @AffidataId. The first result table is returned, or null
                // after the exception is logged.
                SqlParameter[] p ={
                                     new SqlParameter("@ManufacturersId", SqlDbType.VarChar,100),
                                    new SqlParameter("@AffidataId", SqlDbType.VarChar,100),
                                     new SqlParameter("@CustomerId", SqlDbType.VarChar,100),
                                     };
                p[0].Value =manufacturersId.ToString();
                p[1].Value = quarazoDataId.ToString();
                p[2].Value = customerId.ToString();
                return RunProcedureOutDataSet("Proc_ShoppingCartList", p).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        public IList<Model.ShoppingCartData> GetListByWhere(string wheresql)
        {
            // wheresql goes to the inherited GetList, and the resulting table is mapped by
            // DataTableToList below.
            return this.DataTableToList(this.GetList(wheresql));

        }

        /// <summary>
        /// Maps each row by column name into a new model. A cell whose text is empty, as with
        /// DBNull, leaves that property at its default. A column missing from the table makes the
        /// DataRow indexer throw, and a non-numeric value makes Parse throw.
        /// </summary>
        public IList<Model.ShoppingCartData> DataTableToList(DataTable table)
        {
            IList<Model.ShoppingCartData> list = new List<Model.ShoppingCartData>();
            if (table != null && table.Rows.Count > 0)
            {
                Model.ShoppingCartData model = new Model.ShoppingCartData();
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    model = new Model.ShoppingCartData();
                    if (table.Rows[i]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(table.Rows[i]["Id"].ToString());
                    }
                    if (table.Rows[i]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = new Guid(table.Rows[i]["CustomerId"].ToString());
                    }
                    if (table.Rows[i]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(table.Rows[i]["ProductId"].ToString());
                    }
                    if (table.Rows[i]["Count"].ToString() != "")
                    {
                        model.Count = decimal.Parse(table.Rows[i]["Count"].ToString());
                    }
                    if (table.Rows[i]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(table.Rows[i]["CreateTime"].ToString());
                    }

                    if (table.Rows[i]["Release"].ToString() != "")
                    {
                        // Release accepts 1 or true in any letter case; any other non-empty value,
                        // such as 0 or False, gives false.
                        if ((table.Rows[i]["Release"].ToString() == "1") || (table.Rows[i]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (table.Rows[i]["SortNumber"].ToString() != "")
                    {
                        model.SortNumber = int.Parse(table.Rows[i]["SortNumber"].ToString());
                    }
                    if (table.Rows[i]["UnitId"].ToString() != "")
                    {
                        model.UnitId = long.Parse(table.Rows[i]["UnitId"].ToString());
                    }
                    if (table.Rows[i]["UnitCount"].ToString() != "")
                    {
                        model.UnitCount = decimal.Parse(table.Rows[i]["UnitCount"].ToString());
                    }
                    if (table.Rows[i]["Conversion"].ToString() != "")
                    {
                        model.Conversion = decimal.Parse(table.Rows[i]["Conversion"].ToString());
                    }
                    // CustomSpecs is copied as text without the empty check, so a null cell
                    // becomes an empty string.
                    model.CustomSpecs = table.Rows[i]["CustomSpecs"].ToString();
                    list.Add(model);
                }
            }
            return list;
        }

        /// <summary>
        /// 批量保存购物车数据
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="cartlist"></param>
        /// <returns></returns>
        public bool AddAndMerge(Guid customerId, IList<Model.ShoppingCartData> cartlist)
        {
            string prodre = ",";
            foreach (var pro in cartlist)
            {
                prodre += pro.ProductId.ToString() + ",";
            }
            // The stored rows are read before the transaction opens, and each incoming item is
            // compared against that snapshot. If a product appears twice in cartlist and is
            // already stored, both occurrences merge into the same stored row; if it is not yet
            // stored, each occurrence is inserted as its own row.
            IList<Model.ShoppingCartData> shoppingcartlist = this.GetListByWhere(string.Format(" [CustomerId]='{0}'", customerId));
            Model.ShoppingCartData model = null;
            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (Model.ShoppingCartData cartmodel in cartlist)
                        {
                            // Matching is by ProductId alone, and the first stored row for that
                            // product is the one merged into.
                            model = shoppingcartlist.Where(oc => oc.ProductId == cartmodel.ProductId).FirstOrDefault();
                            if (model != null && model.Id > 0)
                            {
                                // For example, a stored 2 in unit A plus an incoming 3 in unit A
                                // gives Count 2+3=5. An incoming 3 in unit B instead replaces the
                                // unit, the conversion and both quantities, leaving 3.
                                if (model.UnitId != cartmodel.UnitId)
                                {
                                    model.UnitId = cartmodel.UnitId;
                                    model.Conversion = cartmodel.Conversion;
                                    model.Count = cartmodel.Count;
                                    model.UnitCount = cartmodel.UnitCount;
                                }
                                else
                                {
                                    model.Count += cartmodel.Count;
                                    model.UnitCount += cartmodel.UnitCount;
                                };
                                // The stored CustomSpecs is replaced only when the incoming item
                                // sets IsReplaceSpec, while CreateTime is always taken from the
                                // incoming item.
                                if (cartmodel.IsReplaceSpec)
                                {
                                    model.CustomSpecs = cartmodel.CustomSpecs;
                                }
                                model.CreateTime = cartmodel.CreateTime;
                                this.Update(model, trans);
                            }
                            else
                            {
                                this.Add(cartmodel, trans);
                            };
                        }
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Any exception is logged, every insert and update is rolled back, and the
                        // method returns false. An empty cartlist commits nothing and returns
                        // true.
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 转义SQL字符串值中的单引号
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote, so it's becomes it''s and stays one SQL literal. A null
            // value passes through as null, which string.Format renders as empty.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 将逗号分隔的值列表转换为带引号的SQL值列表
        /// </summary>
        private static string ToSqlValueList(string values)
        {
            // Each comma-separated piece is trimmed of spaces, then parentheses, then single
            // quotes, then escaped and re-quoted, so ('a', 'b') and a,b both become 'a','b'. A
            // null input throws on Split.
            return string.Join(",", values.Split(',').Select(v => "'" + EscapeSqlValue(v.Trim().Trim('(', ')').Trim().Trim('\'')) + "'"));
        }

        #endregion
    }
}
