/*
 * Reads and writes rows of the ReturnPurchaseOrdersDetail table by building SQL text and handing
 * it to helper methods inherited from BaseDal: Exists, ExecuteSqlTran, Query and GetListByPager.
 * Most operations come in pairs, where the short overload passes a null transaction to the full
 * one, so a caller can run a statement on its own or inside an open SqlTransaction. Single-row
 * operations bind the Guid key and the model's seventeen columns as typed parameters, while the
 * filter-based methods splice caller-supplied SQL fragments into the statement. Each method that
 * runs SQL catches exceptions, passes them to ExceptionHandler.HandleException and returns false,
 * 0 or null, so those results can mean either no match or a failure.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

using System.Data.SqlTypes;
using BraveRel.Model;
using BraveRel.Comm;
namespace BraveRel.DAL
{
	/// <summary>
	///数据访问类:ReturnPurchaseOrdersDetail
	/// </summary>
	public class ReturnPurchaseOrdersDetail :BaseDal
	{
        /// <summary>
        /// Passes a null database name to BaseDal; the overload below forwards a name chosen by the
        /// caller instead.
        /// </summary>
        public ReturnPurchaseOrdersDetail() :base(null) { }

        public ReturnPurchaseOrdersDetail(String dbname) : base(dbname) { }

		#region  BasicMethod
        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public virtual bool Exists(Guid Id, SqlTransaction tran = null)
        {
            // Counts rows whose Id equals the given key through the base Exists helper, passing
            // tran along so the check uses the caller's transaction when one is supplied; tran
            // defaults to null.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ReturnPurchaseOrdersDetail");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;


                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                // The exception goes to ExceptionHandler and the method reports false, so a caller
                // cannot tell a missing row from a database error.
                ExceptionHandler.HandleException(ex);
				return false;
            }
        }

        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual bool Exists(string where)
		{
			// The where text is appended verbatim after " where ". A blank or whitespace-only
			// string skips the clause and counts the whole table, for example " " gives select
			// count(1) from ReturnPurchaseOrdersDetail. A null string makes Trim throw, and the
			// catch turns that into false.
			try
            {
                StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from ReturnPurchaseOrdersDetail");
				if (where.Trim()!="")
				{
                    strSql.Append(" where "+where);
				}
				// No parameters and no transaction are passed, so any values in the filter must
				// already be literals in the where text.
				return Exists(strSql.ToString(), null);
			}
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
				return false;
            }
		}
        #endregion

        #region  ExtensionMethod
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ReturnPurchaseOrdersDetail model)
        {

            // Forwards with a null transaction; the overload below does the work.
            return Add(model, null);
        }



        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ReturnPurchaseOrdersDetail model, SqlTransaction tran)
        {
            try
            {
                // Inserts one row holding all seventeen columns. The column list, the @-name list
                // and the parameter array below must stay in the same order, because values are
                // assigned by array index.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ReturnPurchaseOrdersDetail(");
                strSql.Append("Id,ApprovedPrice,UnitId,MinUnitID,MinUnitName,MultiUnitConversion,MinUnitQty,MinUnitPrice,Remark,ReturnId,POId,OrderNo,ProductId,RoomId,Qty,MarketPrice,Price");
                strSql.Append(") values (");
                strSql.Append("@Id,@ApprovedPrice,@UnitId,@MinUnitID,@MinUnitName,@MultiUnitConversion,@MinUnitQty,@MinUnitPrice,@Remark,@ReturnId,@POId,@OrderNo,@ProductId,@RoomId,@Qty,@MarketPrice,@Price");
               strSql.Append(") ");

                // Sizes follow the declared column types: @MinUnitName is NChar of length 10,
                // @Remark is VarChar of 500, and the two Guid columns are UniqueIdentifier of 16
                // bytes.
                SqlParameter[] parameters ={
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ApprovedPrice", SqlDbType.Decimal,9),
					new SqlParameter("@UnitId", SqlDbType.BigInt,8),
					new SqlParameter("@MinUnitID", SqlDbType.BigInt,8),
					new SqlParameter("@MinUnitName", SqlDbType.NChar,10),
					new SqlParameter("@MultiUnitConversion", SqlDbType.Decimal,4),
					new SqlParameter("@MinUnitQty", SqlDbType.Decimal,9),
					new SqlParameter("@MinUnitPrice", SqlDbType.Decimal,9),
					new SqlParameter("@Remark", SqlDbType.VarChar,500),
					new SqlParameter("@ReturnId", SqlDbType.BigInt,8),
					new SqlParameter("@POId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderNo", SqlDbType.Int,4),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier,16),
                    new SqlParameter("@Qty", SqlDbType.Decimal,9),
                    new SqlParameter("@MarketPrice", SqlDbType.Decimal,9),
					new SqlParameter("@Price", SqlDbType.Decimal,9)};
                // Id is not generated here, so whatever Guid the model carries becomes the row's
                // key; index n must match the nth parameter declared above.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ApprovedPrice;
                parameters[2].Value = model.UnitId;
                parameters[3].Value = model.MinUnitID;
                parameters[4].Value = model.MinUnitName;
                parameters[5].Value = model.MultiUnitConversion;
                parameters[6].Value = model.MinUnitQty;
                parameters[7].Value = model.MinUnitPrice;
                parameters[8].Value = model.Remark;
                parameters[9].Value = model.ReturnId;
                parameters[10].Value = model.POId;
                parameters[11].Value = model.OrderNo;
                parameters[12].Value = model.ProductId;
                parameters[13].Value = model.RoomId;
                parameters[14].Value = model.Qty;
                parameters[15].Value = model.MarketPrice;
                parameters[16].Value = model.Price;
                // Success means ExecuteSqlTran returned a value above zero; a failed insert is
                // caught below and reported as false.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                return false;
            }
        }



        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ReturnPurchaseOrdersDetail model)
        {

            // Forwards with a null transaction; the overload below does the work.
            return Update(model, null);
        }



        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ReturnPurchaseOrdersDetail model, SqlTransaction tran)
        {
            try
            {

                // Overwrites every column of the row from the model, so any field the caller left
                // at its default replaces the stored value.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update ReturnPurchaseOrdersDetail set ");
                // Id is set from the same @Id used in the WHERE clause, so the key never changes;
                // a model whose Id matches no row updates nothing and the method returns false.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ApprovedPrice = @ApprovedPrice , ");
                strSql.Append(" UnitId = @UnitId , ");
                strSql.Append(" MinUnitID = @MinUnitID , ");
                strSql.Append(" MinUnitName = @MinUnitName , ");
                strSql.Append(" MultiUnitConversion = @MultiUnitConversion , ");
                strSql.Append(" MinUnitQty = @MinUnitQty , ");
                strSql.Append(" MinUnitPrice = @MinUnitPrice , ");
                strSql.Append(" Remark = @Remark , ");
                strSql.Append(" ReturnId = @ReturnId , ");
                strSql.Append(" POId = @POId , ");
                strSql.Append(" OrderNo = @OrderNo , ");
                strSql.Append(" ProductId = @ProductId , ");
                strSql.Append(" RoomId = @RoomId , ");
                strSql.Append(" Qty = @Qty , ");
                strSql.Append(" MarketPrice = @MarketPrice , ");
                strSql.Append(" Price = @Price  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

                // Same parameter layout and index order as in Add. Reordering either list without
                // the other sends values to the wrong columns.
                SqlParameter[] parameters ={
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ApprovedPrice", SqlDbType.Decimal,9),
					new SqlParameter("@UnitId", SqlDbType.BigInt,8),
					new SqlParameter("@MinUnitID", SqlDbType.BigInt,8),
					new SqlParameter("@MinUnitName", SqlDbType.NChar,10),
					new SqlParameter("@MultiUnitConversion", SqlDbType.Decimal,4),
					new SqlParameter("@MinUnitQty", SqlDbType.Decimal,9),
					new SqlParameter("@MinUnitPrice", SqlDbType.Decimal,9),
					new SqlParameter("@Remark", SqlDbType.VarChar,500),
					new SqlParameter("@ReturnId", SqlDbType.BigInt,8),
					new SqlParameter("@POId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderNo", SqlDbType.Int,4),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Qty", SqlDbType.Decimal,9),
                    new SqlParameter("@MarketPrice", SqlDbType.Decimal,9),
                    new SqlParameter("@Price", SqlDbType.Decimal,9)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ApprovedPrice;
                parameters[2].Value = model.UnitId;
                parameters[3].Value = model.MinUnitID;
                parameters[4].Value = model.MinUnitName;
                parameters[5].Value = model.MultiUnitConversion;
                parameters[6].Value = model.MinUnitQty;
                parameters[7].Value = model.MinUnitPrice;
                parameters[8].Value = model.Remark;
                parameters[9].Value = model.ReturnId;
                parameters[10].Value = model.POId;
                parameters[11].Value = model.OrderNo;
                parameters[12].Value = model.ProductId;
                parameters[13].Value = model.RoomId;
                parameters[14].Value = model.Qty;
                parameters[15].Value = model.MarketPrice;
                parameters[16].Value = model.Price;
                // True when ExecuteSqlTran returns more than zero; false when it returns zero or
                // when an exception is caught.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql,string where)
        {
            
            // Forwards with a null transaction; the overload below does the work.
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {

                // Both fragments are substituted verbatim. For example, setAttSql "Qty = 3" with
                // where "ReturnId = 7" gives UPDATE ReturnPurchaseOrdersDetail  SET Qty = 3 WHERE
                // ReturnId = 7. WHERE is always emitted, so where must be a non-empty condition,
                // and the statement can change many rows, not just one.
                String strSql = String.Format("UPDATE ReturnPurchaseOrdersDetail  SET {0} WHERE {1}",setAttSql,where);
               
                // No parameters are bound here, so every value must already appear as a literal
                // inside the two fragments.
                if (ExecuteSqlTran(tran, strSql) > 0)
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
                ExceptionHandler.HandleException(ex) ; 
                return false;
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id)
        {
            
            // Forwards with a null transaction; the overload below does the work.
            return Delete(Id, null);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {

            try
            {
                // Removes the single row whose key matches, binding Id as a UniqueIdentifier
                // parameter.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ReturnPurchaseOrdersDetail ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                // Returns false both when no row had this Id and when the delete threw.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                return false;
            }

        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            
            // Forwards with a null transaction; the overload below does the work.
            return DeleteList(ids, null);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                // Deletes every row whose key appears in ids. The string goes inside IN (...)
                // unchanged, so it must be a comma-separated list of SQL literals, and each Guid
                // value needs its own quotes.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ReturnPurchaseOrdersDetail ");
                strSql.Append(" where ID in (" + ids + ")  ");

                // Reports true when at least one row was removed, even if some of the listed ids
                // matched nothing.
                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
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
                return false;
            }
        }

        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Forwards with a null transaction; the overload below does the work.
            return DeleteByWhere(where,null);
        }
        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                // The where text is always placed after " where ", so it must be a non-empty
                // condition. No parameters are bound, so any values must be literals inside it.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ReturnPurchaseOrdersDetail ");
                strSql.Append(string.Format(" where {0} ",where));

                // Returns the helper's count directly instead of a bool, and 0 after a caught
                // exception, so 0 covers both "nothing matched" and "failed".
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex) ;
                return 0;
            }
        }

        /// <summary> 
        /// 得到一个对象实体 
        /// </summary> 
        /// <param name="Id"></param> 
        public virtual  BraveRel.Model.ReturnPurchaseOrdersDetail GetModel(Guid Id)
		{
            try
            {

                // Selects the seventeen named columns for one key, the same set that Add and
                // Update write.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ApprovedPrice, UnitId, MinUnitID, MinUnitName, MultiUnitConversion, MinUnitQty, MinUnitPrice, Remark, ReturnId, POId, OrderNo, ProductId, RoomId, Qty, MarketPrice, Price  ");
                strSql.Append("  from ReturnPurchaseOrdersDetail ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;


                // The model is created before the query but is returned only when a row comes
                // back; otherwise the method returns null.
                BraveRel.Model.ReturnPurchaseOrdersDetail model = new BraveRel.Model.ReturnPurchaseOrdersDetail();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only row 0 is read; any further rows are ignored.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A NULL column arrives as DBNull, whose ToString is empty. For that reason
                    // each Guid or numeric field is parsed only when its text is non-empty, and
                    // otherwise it keeps the model's default value.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ApprovedPrice"].ToString() != "")
                    {
                        model.ApprovedPrice = decimal.Parse(ds.Tables[0].Rows[0]["ApprovedPrice"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["UnitId"].ToString() != "")
                    {
                        model.UnitId = Int64.Parse(ds.Tables[0].Rows[0]["UnitId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["MinUnitID"].ToString() != "")
                    {
                        model.MinUnitID = Int64.Parse(ds.Tables[0].Rows[0]["MinUnitID"].ToString());
                    }
                    // MinUnitName is copied as text without a check, so NULL becomes an empty
                    // string. Because the column is NChar(10), a shorter stored value comes back
                    // padded with trailing spaces.
                    model.MinUnitName = ds.Tables[0].Rows[0]["MinUnitName"].ToString();
                    if (ds.Tables[0].Rows[0]["MultiUnitConversion"].ToString() != "")
                    {
                        model.MultiUnitConversion = decimal.Parse(ds.Tables[0].Rows[0]["MultiUnitConversion"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["MinUnitQty"].ToString() != "")
                    {
                        model.MinUnitQty = decimal.Parse(ds.Tables[0].Rows[0]["MinUnitQty"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["MinUnitPrice"].ToString() != "")
                    {
                        model.MinUnitPrice = decimal.Parse(ds.Tables[0].Rows[0]["MinUnitPrice"].ToString());
                    }
                    // Remark is copied the same way, so NULL becomes an empty string rather than
                    // null.
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    if (ds.Tables[0].Rows[0]["ReturnId"].ToString() != "")
                    {
                        model.ReturnId = Int64.Parse(ds.Tables[0].Rows[0]["ReturnId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["POId"].ToString() != "")
                    {
                        model.POId = Int64.Parse(ds.Tables[0].Rows[0]["POId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OrderNo"].ToString() != "")
                    {
                        model.OrderNo = int.Parse(ds.Tables[0].Rows[0]["OrderNo"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ProductId"].ToString() != "")
                    {
                        model.ProductId = Int64.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["RoomId"].ToString() != "")
                    {
                        model.RoomId = Guid.Parse(ds.Tables[0].Rows[0]["RoomId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Qty"].ToString() != "")
                    {
                        model.Qty = decimal.Parse(ds.Tables[0].Rows[0]["Qty"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["MarketPrice"].ToString() != "")
                    {
                        model.MarketPrice = decimal.Parse(ds.Tables[0].Rows[0]["MarketPrice"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["Price"].ToString() != "")
                    {
                        model.Price = decimal.Parse(ds.Tables[0].Rows[0]["Price"].ToString());
                    }

                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Any query or parse failure yields null, the same result as a missing row.
                ExceptionHandler.HandleException(ex);
                return null;
            }
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual DataTable GetList(string strWhere)
		{
            try
            {

                // Returns all columns of the matching rows as the first table of the query result.
                // A blank strWhere returns the whole table; a null strWhere makes Trim throw, and
                // the catch returns null.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM ReturnPurchaseOrdersDetail ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames, string strWhere, string orderBy)
		{

           try
            {
                // Builds a TOP/select-list/filter/order query. For example, top 5, fileNames
                // "Id,Qty", strWhere "ReturnId=7" and orderBy "OrderNo" give select  top 5 Id,Qty
                // FROM  ReturnPurchaseOrdersDetail  where ReturnId=7 order by OrderNo.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of zero or less omits TOP, so every matching row is returned.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is the select list and is inserted as-is, for example "*" or a
                // comma-separated list of column names.
                strSql.Append(" " + fileNames + " FROM  ReturnPurchaseOrdersDetail ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // " order by " is always appended, so orderBy must name at least one column for
                // the statement to parse.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{

           try
            {

                // Delegates to the base pager with this table name and every column ("*"). The
                // pager fills Counts and returns the requested page as a table.
                return GetListByPager("ReturnPurchaseOrdersDetail", "*", strWhere, orderBy, pageSize, pageIndex,out  Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // C# requires the out parameter to be assigned on every return path, so the
                // failure path sets Counts to 0 alongside the null table.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="fldName"></param>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Works like the overload above, except the caller picks the column list through
                // fldName instead of fixing it to "*".
                return GetListByPager("ReturnPurchaseOrdersDetail", fldName, strWhere, orderBy, pageSize, pageIndex, out  Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts is set to 0 on failure for the same out-parameter rule, so callers see an
                // empty count together with a null table.
                Counts = 0;
                return null;
            }
        }

		#endregion  ExtensionMethod
	}
}
