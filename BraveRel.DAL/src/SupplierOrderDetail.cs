/*
 * Provides the data access for the SupplierOrderDetail table on top of BaseDal: existence checks,
 * insert, full and partial update, delete by key, by key list or by condition, single-row load,
 * and list and paged queries. Each operation builds SQL text and binds typed parameters when
 * values come from a model or an id. It then hands the SQL to the BaseDal helpers Exists,
 * ExecuteSqlTran, Query or GetListByPager. The overloads without a transaction pass null to the
 * transactional versions, so several writes can share a caller's SqlTransaction. Errors are passed
 * to Comm.ExceptionHandler.HandleException and turned into false, 0 or null rather than thrown, so
 * callers must check return values.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using BraveRel.Model;

namespace BraveRel.DAL
{
    //SupplierOrderDetail
    /// <summary>
    /// 供应商订单明细表
    /// </summary>	
    public class SupplierOrderDetail : BaseDal
    {
        #region  BasicMethod
        /// <summary>
        /// 构造函数
        /// </summary>
        public SupplierOrderDetail() : base(null){ }
        /// <summary>
        /// 带数据库名称的构造函数
        /// </summary>
        /// <param name="dbname"></param>
        public SupplierOrderDetail(string dbname) : base(dbname) { }

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Counts the rows whose key column Id equals the argument. The count query goes to
			// BaseDal's Exists with tran passed through, so the check can run inside a caller's
			// transaction.
			try
			{
					StringBuilder strSql=new StringBuilder();
					strSql.Append("select count(1) from SupplierOrderDetail");
					strSql.Append(" where ");
					strSql.Append(" Id = @Id  ");
						// Size 8 matches bigint's eight-byte storage; the value is set through
						// index 0 below.
						SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
					parameters[0].Value = Id;

					return Exists(tran, strSql.ToString(),parameters);
			}
			catch (Exception ex)
			{
				// Any failure, including a database error, is handed to the handler and reported
				// as false, the same answer as a missing row.
				Comm.ExceptionHandler.HandleException(ex);
                return false;
			}
		}

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // where is raw SQL condition text appended after " where ". A blank or whitespace-only
            // string adds no condition, so the count covers the whole table. A null where throws
            // on Trim, which is caught and gives false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from SupplierOrderDetail");
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                // No parameters are passed because the condition is already part of the text.
                return Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }




        #region  执行简单SQL语句
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.SupplierOrderDetail model)
		{
            // Forwards with a null transaction; how null is handled is up to ExecuteSqlTran.
            return this.Add(model, null);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SupplierOrderDetail model,SqlTransaction tran)
        {
            // Inserts all fourteen columns, Id included, so the caller must set a unique Id on the
            // model first; this method does not create one.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into SupplierOrderDetail(");
                // The column list and the values list below are matched by position, so both must
                // keep the same order when a column is added or removed.
                strSql.Append("Id,SupplierOrderId,OrderId,ProductId,Price,OrderCount,OrderIndex,UnitId,UnitCount,Conversion,State,Remark,Release,ProCommissionPercent");
                strSql.Append(") values (");
                strSql.Append("@Id,@SupplierOrderId,@OrderId,@ProductId,@Price,@OrderCount,@OrderIndex,@UnitId,@UnitCount,@Conversion,@State,@Remark,@Release,@ProCommissionPercent");
                strSql.Append(") ");
                // These types fix how values are sent: Price as money, OrderCount, UnitCount,
                // Conversion and ProCommissionPercent as decimal, Remark as nvarchar of up to 1000
                // characters, and Release as bit.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@SupplierOrderId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@Price", SqlDbType.Money,8),
					new SqlParameter("@OrderCount", SqlDbType.Decimal,9),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@UnitId", SqlDbType.BigInt,8),
					new SqlParameter("@UnitCount", SqlDbType.Decimal,9),
					new SqlParameter("@Conversion", SqlDbType.Decimal,9),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.NVarChar,1000),
					new SqlParameter("@Release", SqlDbType.Bit,1),
                    new SqlParameter("@ProCommissionPercent", SqlDbType.Decimal,9)
                };
                // The indexes below depend on the array order above. Moving or inserting a
                // parameter in the array without shifting these indexes binds values to the wrong
                // names.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.SupplierOrderId;
                parameters[2].Value = model.OrderId;
                parameters[3].Value = model.ProductId;
                parameters[4].Value = model.Price;
                parameters[5].Value = model.OrderCount;
                parameters[6].Value = model.OrderIndex;
                parameters[7].Value = model.UnitId;
                parameters[8].Value = model.UnitCount;
                parameters[9].Value = model.Conversion;
                parameters[10].Value = model.State;
                parameters[11].Value = model.Remark;
                parameters[12].Value = model.Release;
                parameters[13].Value = model.ProCommissionPercent;

                // Success means ExecuteSqlTran returned a positive count; a count of zero gives
                // false without any exception.
                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                // A rejected insert ends here and reaches the caller only as false.
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SupplierOrderDetail model)
		{
            // Forwards with a null transaction.
            return this.Update(model, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplierOrderDetail model,SqlTransaction tran)
        {
            // Overwrites every column of the row whose Id matches model.Id, so any property left
            // at its default overwrites the stored value. Use the setAttSql overload to change
            // only some columns.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update SupplierOrderDetail set ");
                // Id is set from the same parameter used in the WHERE clause, so this method never
                // changes a row's key.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" SupplierOrderId = @SupplierOrderId , ");
                strSql.Append(" OrderId = @OrderId , ");
                strSql.Append(" ProductId = @ProductId , ");
                strSql.Append(" Price = @Price , ");
                strSql.Append(" OrderCount = @OrderCount , ");
                strSql.Append(" OrderIndex = @OrderIndex , ");
                strSql.Append(" UnitId = @UnitId , ");
                strSql.Append(" UnitCount = @UnitCount , ");
                strSql.Append(" Conversion = @Conversion , ");
                strSql.Append(" State = @State , ");
                strSql.Append(" Remark = @Remark , ");
                strSql.Append(" Release = @Release , ");
                strSql.Append(" ProCommissionPercent = @ProCommissionPercent  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // Same parameter layout as Add; both lists must stay in step with the table's
                // columns.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@SupplierOrderId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@Price", SqlDbType.Money,8),
					new SqlParameter("@OrderCount", SqlDbType.Decimal,9),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@UnitId", SqlDbType.BigInt,8),
					new SqlParameter("@UnitCount", SqlDbType.Decimal,9),
					new SqlParameter("@Conversion", SqlDbType.Decimal,9),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.NVarChar,1000),
					new SqlParameter("@Release", SqlDbType.Bit,1),
                    new SqlParameter("@ProCommissionPercent", SqlDbType.Decimal,9)
                };
                parameters[0].Value = model.Id;
                parameters[1].Value = model.SupplierOrderId;
                parameters[2].Value = model.OrderId;
                parameters[3].Value = model.ProductId;
                parameters[4].Value = model.Price;
                parameters[5].Value = model.OrderCount;
                parameters[6].Value = model.OrderIndex;
                parameters[7].Value = model.UnitId;
                parameters[8].Value = model.UnitCount;
                parameters[9].Value = model.Conversion;
                parameters[10].Value = model.State;
                parameters[11].Value = model.Remark;
                parameters[12].Value = model.Release;
                parameters[13].Value = model.ProCommissionPercent;
                // A model whose Id matches no row updates nothing and returns false.
                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

		/// <summary>
		/// 更新一部分数据
		/// </summary>
		public virtual bool Update( string setAttSql, string where)
		{
            // Forwards with a null transaction.
            return this.Update(setAttSql, where, null);
        }

        /// <summary>
        /// 更新一部分数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            // setAttSql is a ready SET list and where is a condition; both are inserted as raw SQL
            // text without parameters, so any values must already be SQL literals. Example:
            // setAttSql "State = 2" and where "OrderId = 10" give "UPDATE SupplierOrderDetail  SET
            // State = 2 WHERE OrderId = 10".
            try
            {
                string strSql = string.Format("UPDATE SupplierOrderDetail " +
                    " SET {0}" +
                    " WHERE {1}", setAttSql, where);
                // Returns true if at least one row changed, however many the condition matched.
                if (this.ExecuteSqlTran(tran, strSql) > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id)
		{
            // Forwards with a null transaction.
            return Delete(Id, null);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            // Deletes by key; an Id with no row affects nothing and returns false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SupplierOrderDetail ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // Forwards with a null transaction.
            return this.DeleteList(ids, null);
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            // ids is a comma-separated list of numeric keys, optionally in single quotes. Each key
            // becomes its own bigint parameter rather than being pasted into the SQL text.
            try
            {
                StringBuilder strSql = new StringBuilder();
                // RemoveEmptyEntries drops the empty items that doubled or trailing commas would
                // produce.
                string[] idParts = ids.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                SqlParameter[] parameters = new SqlParameter[idParts.Length];
                StringBuilder idNames = new StringBuilder();
                // Example: "12, '15',,7" splits into "12", " '15'" and "7". The loop names them
                // @Id0, @Id1 and @Id2 with the values 12, 15 and 7, which produces "where ID in
                // (@Id0,@Id1,@Id2)".
                for (int i = 0; i < idParts.Length; i++)
                {
                    string name = "@Id" + i;
                    if (i > 0)
                    {
                        idNames.Append(",");
                    }
                    idNames.Append(name);
                    parameters[i] = new SqlParameter(name, SqlDbType.BigInt, 8);
                    // Whitespace is trimmed before quotes, so " '15'" becomes 15. A non-numeric or
                    // out-of-range item makes long.Parse throw before any SQL runs, so nothing is
                    // deleted and the method returns false.
                    parameters[i].Value = long.Parse(idParts[i].Trim().Trim('\''));
                }
                strSql.Append("delete from SupplierOrderDetail ");
                strSql.Append(" where ID in (" + idNames.ToString() + ")  ");
                // True if at least one listed row was deleted; listed ids with no row are ignored.
                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Forwards with a null transaction.
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            // where is raw condition text placed after " where ". The method returns
            // ExecuteSqlTran's count directly instead of a bool.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SupplierOrderDetail ");
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
                return this.ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // Failure gives 0, the same value as a condition that matches no rows.
                return 0;
            }
        }
        #endregion

        #region  执行带参数的SQL语句

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SupplierOrderDetail GetModel(long Id)
		{
            // Loads one row by Id and copies it field by field into a new model. Returns null when
            // no row matches or when anything fails.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, SupplierOrderId, OrderId, ProductId, Price, OrderCount, OrderIndex, UnitId, UnitCount, Conversion, State, Remark, Release, ProCommissionPercent  ");
                strSql.Append("  from SupplierOrderDetail ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is created before the query but is returned only when a row is found.
                BraveRel.Model.SupplierOrderDetail model = new BraveRel.Model.SupplierOrderDetail();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only Rows[0] is read; any further rows are ignored.
                if (ds.Tables[0].Rows.Count > 0)
                {

                    // A database NULL arrives as DBNull, and its ToString is empty. Each check of
                    // this kind therefore skips null columns and leaves the model's own default
                    // for that property. Values are rebuilt by parsing their string form.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SupplierOrderId"].ToString() != "")
                    {
                        model.SupplierOrderId = long.Parse(ds.Tables[0].Rows[0]["SupplierOrderId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OrderId"].ToString() != "")
                    {
                        model.OrderId = long.Parse(ds.Tables[0].Rows[0]["OrderId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Price"].ToString() != "")
                    {
                        // decimal.ToString and decimal.Parse both use the current culture, so the
                        // string round trip keeps the value; a stored 12.5 comes back equal to
                        // 12.5.
                        model.Price = decimal.Parse(ds.Tables[0].Rows[0]["Price"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OrderCount"].ToString() != "")
                    {
                        model.OrderCount = decimal.Parse(ds.Tables[0].Rows[0]["OrderCount"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["UnitId"].ToString() != "")
                    {
                        model.UnitId = long.Parse(ds.Tables[0].Rows[0]["UnitId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["UnitCount"].ToString() != "")
                    {
                        model.UnitCount = decimal.Parse(ds.Tables[0].Rows[0]["UnitCount"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Conversion"].ToString() != "")
                    {
                        model.Conversion = decimal.Parse(ds.Tables[0].Rows[0]["Conversion"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["State"].ToString() != "")
                    {
                        model.State = int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
                    }
                    // Remark is copied without a check, so a NULL remark becomes an empty string,
                    // not null.
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    // A bit column arrives as a bool whose ToString is "True", which matches after
                    // ToLower; "1" is also accepted. Any other text gives false, and NULL leaves
                    // the default.
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["ProCommissionPercent"].ToString() != "")
                    {
                        model.ProCommissionPercent = decimal.Parse(ds.Tables[0].Rows[0]["ProCommissionPercent"].ToString());
                    }

                    return model;
                }
                else
                {
                    // A missing row and a failure both return null, so callers cannot tell them
                    // apart.
                    return null;
                }
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            // strWhere is raw condition text. A blank string returns every row and column of the
            // table, and a null one throws, which is caught and gives null.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM SupplierOrderDetail ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first table of the returned DataSet is used.
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            // Example: top 5, fileNames "Id,Price", blank strWhere and orderBy "OrderIndex" build
            // "select  top 5 Id,Price FROM  SupplierOrderDetail  order by OrderIndex". A top of
            // zero or less adds no row limit.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is raw column-list text such as "*" or "Id,Price".
                strSql.Append(" " + fileNames + " FROM  SupplierOrderDetail ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // The order clause is always added, so orderBy must hold a valid non-empty
                // ordering.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex,out int Counts)
        {
            // Paging is delegated to BaseDal's GetListByPager with all columns; how pageIndex is
            // counted and how Counts is filled are defined there.
            try
            {
                return GetListByPager("SupplierOrderDetail", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // An out parameter must be set on every path, so the failure branch sets Counts to
                // 0 before returning null.
                Counts = 0;
                return null;
            }

        }
        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public virtual DataTable GetList(string fldName,string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the overload above, except that fldName chooses the returned columns.
                return GetListByPager("SupplierOrderDetail", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        #endregion

        #endregion

    }
}
