/*
 * Provides create, read, update and delete access to the SupplierStockInDetail table for
 * BraveRel.Model.SupplierStockInDetail rows, building SQL text and handing it to the inherited
 * BaseDal helpers Exists, ExecuteSqlTran, Query and GetListByPager. Most write methods come in
 * pairs: the short overload passes a null transaction to the longer one, so a caller can either
 * enlist several writes in one SqlTransaction or run each write alone. Key-based methods bind the
 * Guid Id as a parameter, while the where, set, id-list, column and order arguments are spliced
 * into the SQL text as given. Every method that builds SQL catches exceptions, passes them to
 * ExceptionHandler.HandleException and returns false, 0 or null instead of throwing.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;
namespace BraveRel.DAL
{
	//SupplierStockInDetail
	public class SupplierStockInDetail : BaseDal
	{

		#region  构造函数
        /// <summary>
        /// 使用默认连接字符串构造函数
        /// </summary>
		public SupplierStockInDetail() : base(null) { }
		/// <summary>
		/// 使用自定义连接字符串构造函数
		/// </summary>
		/// <param name="dbname">连接字符串名称</param>
        public SupplierStockInDetail(string dbname) : base(dbname) { }
        #endregion

		
        #region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
        public virtual bool Exists(Guid Id, SqlTransaction tran = null)
        {
            // Any exception raised while building or running the query, including one from the
            // base class, is routed to ExceptionHandler and reported as false, so a failure reads
            // the same as a missing row.
            try
            {
                StringBuilder strSql = new StringBuilder();

                // count(1) filtered on the key gives the number of rows with this Id; the returned
                // bool comes from the inherited Exists overload given this count query.
                strSql.Append("select count(1) from SupplierStockInDetail");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)
			};
                // The Id travels as a UniqueIdentifier parameter rather than in the SQL text; tran
                // may be null, as the default argument allows.
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
       }
		
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
        {
            // A null where makes Trim throw, and the catch below then yields false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from SupplierStockInDetail");
                // A blank or whitespace-only condition leaves out the where clause, so the count
                // covers every row of the table.
                if (where.Trim() != "")
                {
                    // The condition text is inserted verbatim, e.g. where = "RowNo = 3" gives
                    // select count(1) from SupplierStockInDetail where RowNo = 3; quoting of any
                    // literals is up to the caller.
                    strSql.Append(" where " + where);
                }
                // The inherited overload is called with a null second argument and no transaction,
                // so unlike the Guid overload this check cannot join a caller's transaction.
                return Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
        public virtual bool Add(BraveRel.Model.SupplierStockInDetail model)
        {
            // Delegates to the transactional overload with tran set to null.
            return Add(model, null);
        }
		/// <summary>
        /// 使用事务增加一条数据
		/// </summary>
        public virtual bool Add(BraveRel.Model.SupplierStockInDetail model,SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into SupplierStockInDetail(");
                // The column list and the value list below must stay in the same order, and each
                // @name must match an entry in the parameters array; adding a column means editing
                // both lists, the array and the value assignments.
                strSql.Append("Id,BillId,RowNo,RoomId,ProductId,SpectId,Qty,Price,Remark,OrderId,IsCustomized,CustomContent,CustomeOutQty");
                strSql.Append(") values (");
                strSql.Append("@Id,@BillId,@RowNo,@RoomId,@ProductId,@SpectId,@Qty,@Price,@Remark,@OrderId,@IsCustomized,@CustomContent,@CustomeOutQty");
                strSql.Append(") ");

                // Parameter positions 0 to 12 are fixed by the index-based assignments that
                // follow, so inserting a new parameter in the middle shifts every later index.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@BillId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@RowNo", SqlDbType.Int,4),
					new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@SpectId", SqlDbType.BigInt,8),
					new SqlParameter("@Qty", SqlDbType.Decimal,9),
					new SqlParameter("@Price", SqlDbType.Decimal,9),
					new SqlParameter("@Remark", SqlDbType.VarChar,400),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@IsCustomized", SqlDbType.Bit,1),
					new SqlParameter("@CustomContent", SqlDbType.VarChar,500),
					new SqlParameter("@CustomeOutQty", SqlDbType.Decimal,9)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.BillId;
                parameters[2].Value = model.RowNo;
                parameters[3].Value = model.RoomId;
                parameters[4].Value = model.ProductId;
                parameters[5].Value = model.SpectId;
                parameters[6].Value = model.Qty;
                parameters[7].Value = model.Price;
                parameters[8].Value = model.Remark;
                parameters[9].Value = model.OrderId;
                parameters[10].Value = model.IsCustomized;
                parameters[11].Value = model.CustomContent;
                parameters[12].Value = model.CustomeOutQty;

                // Success means a positive affected-row count; an insert that affects no rows or
                // throws yields false.
                if (ExecuteSqlTran(tran,strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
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
        public virtual bool Update(BraveRel.Model.SupplierStockInDetail model)
        {
            // Delegates to the transactional overload with tran set to null.
            return Update(model, null);
        }
        /// <summary>
        /// 使用事务更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplierStockInDetail model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update SupplierStockInDetail set ");
                // Id is set to @Id, the same value it is matched on in the where clause, so the
                // row's key never changes through this method while all twelve other columns are
                // overwritten from the model.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" BillId = @BillId , ");
                strSql.Append(" RowNo = @RowNo , ");
                strSql.Append(" RoomId = @RoomId , ");
                strSql.Append(" ProductId = @ProductId , ");
                strSql.Append(" SpectId = @SpectId , ");
                strSql.Append(" Qty = @Qty , ");
                strSql.Append(" Price = @Price , ");
                strSql.Append(" Remark = @Remark , ");
                strSql.Append(" OrderId = @OrderId , ");
                strSql.Append(" IsCustomized = @IsCustomized , ");
                strSql.Append(" CustomContent = @CustomContent , ");
                strSql.Append(" CustomeOutQty = @CustomeOutQty  ");
                strSql.Append(" where ");
                // Only the row whose Id equals model.Id is touched; if no such row exists the
                // count is 0 and the method returns false.
                strSql.Append(" Id = @Id  ");

                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@BillId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@RowNo", SqlDbType.Int,4),
					new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@SpectId", SqlDbType.BigInt,8),
					new SqlParameter("@Qty", SqlDbType.Decimal,9),
					new SqlParameter("@Price", SqlDbType.Decimal,9),
					new SqlParameter("@Remark", SqlDbType.VarChar,400),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@IsCustomized", SqlDbType.Bit,1),
					new SqlParameter("@CustomContent", SqlDbType.VarChar,500),
					new SqlParameter("@CustomeOutQty", SqlDbType.Decimal,9)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.BillId;
                parameters[2].Value = model.RowNo;
                parameters[3].Value = model.RoomId;
                parameters[4].Value = model.ProductId;
                parameters[5].Value = model.SpectId;
                parameters[6].Value = model.Qty;
                parameters[7].Value = model.Price;
                parameters[8].Value = model.Remark;
                parameters[9].Value = model.OrderId;
                parameters[10].Value = model.IsCustomized;
                parameters[11].Value = model.CustomContent;
                parameters[12].Value = model.CustomeOutQty;

                if (ExecuteSqlTran(tran,strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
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
            // Delegates to the transactional overload with tran set to null.
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 使用事务更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where,SqlTransaction tran)
        {
            try
            {
                // Both fragments are inserted verbatim, e.g. setAttSql "Qty = 5" and where "RowNo
                // = 3" give UPDATE SupplierStockInDetail  SET Qty = 5 WHERE RowNo = 3; an empty
                // where leaves a bare WHERE, the statement fails and the catch returns false.
                string UpSql = string.Format("UPDATE SupplierStockInDetail  SET {0} WHERE {1}", setAttSql, where);
                // True when at least one row changed, so an update matching several rows also
                // counts as success.
                if (ExecuteSqlTran(tran,UpSql) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}
		
		/// <summary>
		/// 删除一条数据
		/// </summary>
        public virtual bool Delete(Guid Id)
        {
            // Delegates to the transactional overload with tran set to null.
            return Delete(Id, null);
        }
        /// <summary>
        /// 使用事务删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            try
            {
                // The key is bound as a parameter, as in Exists and GetModel.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SupplierStockInDetail ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)
			};
                parameters[0].Value = Id;

                // A missing Id deletes nothing and returns false, the same result as a failed
                // statement.
                if (ExecuteSqlTran(tran,strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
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
            // Delegates to the transactional overload with tran set to null.
            return DeleteList(ids, null);
        }
        /// <summary>
        /// 使用事务批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SupplierStockInDetail ");
                // ids is placed inside IN ( ) as raw SQL, so it must already be a comma-separated
                // list of SQL literals, with quotes around each Guid key; an empty string produces
                // IN () and the resulting error falls to the catch.
                strSql.Append(" where ID in (" + ids + ")  ");
                // True if any row was deleted, even when only some of the listed ids existed.
                if (ExecuteSqlTran(tran,strSql.ToString()) > 0)
                {
                    return true;
                }
                return false;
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
		public virtual int DeleteByWhere(string where)
        {
            // Delegates to the transactional overload with tran set to null.
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 使用事务批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SupplierStockInDetail ");
                // Unlike Exists and GetList, where is not checked for blank text, so an empty
                // condition yields a bare where and the statement fails into the catch.
                strSql.Append(string.Format(" where {0} ", where));
                // The affected-row count is returned as is, so 0 means either no matching row or a
                // handled failure.
                return ExecuteSqlTran(tran,strSql.ToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }
		
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public virtual BraveRel.Model.SupplierStockInDetail GetModel(Guid Id)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, BillId, RowNo, RoomId, ProductId, SpectId, Qty, Price, Remark, OrderId, IsCustomized, CustomContent, CustomeOutQty  ");
                strSql.Append("  from SupplierStockInDetail ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)
			};
                parameters[0].Value = Id;

                // The model is created before the query so it can be filled column by column; it
                // is returned only when a row comes back.
                BraveRel.Model.SupplierStockInDetail model = new BraveRel.Model.SupplierStockInDetail();
                // Only the first row of the first table is read below; Id is the key, so at most
                // one row is expected.
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A database NULL comes back as DBNull, whose ToString is empty, so each of
                    // these checks leaves the model's default value in place for a NULL column
                    // instead of parsing an empty string.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = System.Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["BillId"].ToString() != "")
                    {
                        model.BillId = System.Guid.Parse(ds.Tables[0].Rows[0]["BillId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["RowNo"].ToString() != "")
                    {
                        model.RowNo = int.Parse(ds.Tables[0].Rows[0]["RowNo"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["RoomId"].ToString() != "")
                    {
                        model.RoomId = System.Guid.Parse(ds.Tables[0].Rows[0]["RoomId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SpectId"].ToString() != "")
                    {
                        model.SpectId = long.Parse(ds.Tables[0].Rows[0]["SpectId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Qty"].ToString() != "")
                    {
                        model.Qty = decimal.Parse(ds.Tables[0].Rows[0]["Qty"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Price"].ToString() != "")
                    {
                        model.Price = decimal.Parse(ds.Tables[0].Rows[0]["Price"].ToString());
                    }
                    // Remark has no empty check, so a NULL Remark becomes an empty string rather
                    // than null.
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    if (ds.Tables[0].Rows[0]["OrderId"].ToString() != "")
                    {
                        model.OrderId = long.Parse(ds.Tables[0].Rows[0]["OrderId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsCustomized"].ToString() != "")
                    {
                        // The bit column counts as true for "1" or any casing of "true"; a DataSet
                        // bit value formats as "True", which the ToLower comparison matches, and
                        // any other text sets false.
                        if ((ds.Tables[0].Rows[0]["IsCustomized"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsCustomized"].ToString().ToLower() == "true"))
                        {
                            model.IsCustomized = true;
                        }
                        else
                        {
                            model.IsCustomized = false;
                        }
                    }
                    // Like Remark, a NULL CustomContent becomes an empty string.
                    model.CustomContent = ds.Tables[0].Rows[0]["CustomContent"].ToString();
                    if (ds.Tables[0].Rows[0]["CustomeOutQty"].ToString() != "")
                    {
                        model.CustomeOutQty = decimal.Parse(ds.Tables[0].Rows[0]["CustomeOutQty"].ToString());
                    }

                    return model;
                }
                else
                {
                    // No row means the Id is absent; callers get null, the same value the catch
                    // returns on failure.
                    return null;
                }
            }
            catch (Exception ex)
            {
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
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM SupplierStockInDetail ");
                // A null strWhere throws here and the method returns null through the catch; blank
                // text selects every row.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first table of the DataSet is returned, carrying all columns because of
                // select *.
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
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of zero or less omits TOP entirely, so every matching row is returned; top
                // 10 gives select  top 10 followed by the column list.
                if (top > 0)
                {
                    strSql.Append(" top " + top.ToString());
                }
                // fileNames is the column list as SQL text, such as Id, Qty or *; it is not
                // checked, so an empty value leaves select with no columns and the query fails.
                strSql.Append(" " + fileNames + " FROM  SupplierStockInDetail ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // The order by clause is always appended, so orderBy must be a non-empty sort
                // expression such as RowNo; an empty one makes the statement fail and the method
                // return null.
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
                // Paging, counting and sorting are handed to the inherited GetListByPager, which
                // assigns Counts; this overload always requests every column with *.
                return GetListByPager("SupplierStockInDetail", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts is an out parameter and must be assigned on every path, so the failure
                // path reports 0 alongside the null table.
                Counts = 0;
                return null;
            }

        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the paged overload above, but the caller's column list is passed through
                // as fldName instead of *.
                return GetListByPager("SupplierStockInDetail", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
		#endregion  BasicMethod
	}
}
