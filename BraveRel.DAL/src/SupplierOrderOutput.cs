/*
 * Provides the data access for the SupplierOrderOutput table, following the same pattern as the
 * detail-table class: each operation builds SQL, binds typed parameters for model or key values,
 * and runs it through the BaseDal helpers. An optional SqlTransaction is passed through so calls
 * can join a caller's transaction, and the overloads without one forward null. The row has nine
 * columns, among them a RoomId stored as uniqueidentifier and the IsGift and Release bit flags.
 * Failures are passed to Comm.ExceptionHandler.HandleException and come back as false, 0 or null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using BraveRel.Model;

namespace BraveRel.DAL
{
    //SupplierOrderOutput
    /// <summary>
    /// 供应商产出详细表
    /// </summary>	
	public class SupplierOrderOutput :BaseDal
    {
        #region  BasicMethod
        /// <summary>
        /// 构造函数
        /// </summary>
        public SupplierOrderOutput():base(null) {}
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbname"></param>
        public SupplierOrderOutput(string dbname):base(dbname) {}


		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Counts the rows whose Id equals the argument, passing tran on so the check can run
			// inside a caller's transaction.
			try
			{
					StringBuilder strSql=new StringBuilder();
					strSql.Append("select count(1) from SupplierOrderOutput");
					strSql.Append(" where ");
					strSql.Append(" Id = @Id  ");
						SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
					parameters[0].Value = Id;

					return Exists(tran, strSql.ToString(),parameters);
			}
			catch (Exception ex)
			{
				// An error and a missing row both give false.
				Comm.ExceptionHandler.HandleException(ex);
                return false;
			}
		}

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // where is raw condition text; blank or whitespace-only means no filter, so the whole
            // table is counted. A null where throws on Trim, which is caught and gives false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from SupplierOrderOutput");
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                // Parameters are null because the condition is already in the text.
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
		public virtual bool Add(BraveRel.Model.SupplierOrderOutput model)
		{
            // Forwards with a null transaction.
            return Add(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SupplierOrderOutput model,SqlTransaction tran)
        {
            // Writes all nine columns, Id included, so the caller must supply the key on the
            // model.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into SupplierOrderOutput(");
                // The column list and the values list are matched by position and must keep the
                // same order.
                strSql.Append("Id,OrderId,ProductId,RoomId,OutputCount,OrderIndex,IsGift,Remark,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@OrderId,@ProductId,@RoomId,@OutputCount,@OrderIndex,@IsGift,@Remark,@Release");
                strSql.Append(") ");
                // RoomId is sent as a uniqueidentifier, so model.RoomId must hold a Guid value.
                // Remark is limited to 100 characters here, and IsGift and Release are bits.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OutputCount", SqlDbType.Decimal,9),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@IsGift", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.NVarChar,100),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                // Indexes must follow the array order above; reordering one side without the other
                // binds values to the wrong columns.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.OrderId;
                parameters[2].Value = model.ProductId;
                parameters[3].Value = model.RoomId;
                parameters[4].Value = model.OutputCount;
                parameters[5].Value = model.OrderIndex;
                parameters[6].Value = model.IsGift;
                parameters[7].Value = model.Remark;
                parameters[8].Value = model.Release;

                // True only when ExecuteSqlTran returns a positive count.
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
                // Exceptions are handed to the handler and reported as false.
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SupplierOrderOutput model)
		{
            // Forwards with a null transaction.
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplierOrderOutput model,SqlTransaction tran)
        {
            // Rewrites every column of the row whose Id matches model.Id, so unset model
            // properties overwrite stored values.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update SupplierOrderOutput set ");
                // Id is assigned from the same parameter the WHERE clause matches, so the key
                // stays the same.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" OrderId = @OrderId , ");
                strSql.Append(" ProductId = @ProductId , ");
                strSql.Append(" RoomId = @RoomId , ");
                strSql.Append(" OutputCount = @OutputCount , ");
                strSql.Append(" OrderIndex = @OrderIndex , ");
                strSql.Append(" IsGift = @IsGift , ");
                strSql.Append(" Remark = @Remark , ");
                strSql.Append(" Release = @Release  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // Mirrors the parameter layout in Add; keep both in step with the table.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OutputCount", SqlDbType.Decimal,9),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@IsGift", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.NVarChar,100),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.OrderId;
                parameters[2].Value = model.ProductId;
                parameters[3].Value = model.RoomId;
                parameters[4].Value = model.OutputCount;
                parameters[5].Value = model.OrderIndex;
                parameters[6].Value = model.IsGift;
                parameters[7].Value = model.Remark;
                parameters[8].Value = model.Release;
                // An Id with no row updates nothing and gives false.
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
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新一部分数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where,SqlTransaction tran)
        {
            // Both arguments are raw SQL text placed after SET and WHERE with no parameters.
            // Example: setAttSql "IsGift = 1" and where "OrderId = 3" produce "UPDATE
            // SupplierOrderOutput  SET IsGift = 1 WHERE OrderId = 3".
            try
            {
                string strSql = string.Format("UPDATE SupplierOrderOutput " +
                    " SET {0}" +
                    " WHERE {1}", setAttSql, where);
                // True if the statement reports at least one changed row.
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
        public virtual bool Delete(long Id,SqlTransaction tran)
        {
            // Deletes by key; a key with no row returns false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SupplierOrderOutput ");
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
        public virtual bool DeleteList(string ids,SqlTransaction tran)
        {
            // Turns a comma-separated key list into one bigint parameter per key; a quoted key
            // such as '8' is accepted.
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Empty items from doubled or trailing commas are dropped.
                string[] idParts = ids.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                SqlParameter[] parameters = new SqlParameter[idParts.Length];
                StringBuilder idNames = new StringBuilder();
                // Example: "3,'8'" gives @Id0 = 3 and @Id1 = 8 and the clause "where ID in
                // (@Id0,@Id1)".
                for (int i = 0; i < idParts.Length; i++)
                {
                    string name = "@Id" + i;
                    if (i > 0)
                    {
                        idNames.Append(",");
                    }
                    idNames.Append(name);
                    parameters[i] = new SqlParameter(name, SqlDbType.BigInt, 8);
                    // A key that is not a valid long throws here, before anything runs, so the
                    // call returns false and deletes nothing.
                    parameters[i].Value = long.Parse(idParts[i].Trim().Trim('\''));
                }
                strSql.Append("delete from SupplierOrderOutput ");
                strSql.Append(" where ID in (" + idNames.ToString() + ")  ");
                // True when at least one listed row was removed.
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
        public virtual int DeleteByWhere(string where,SqlTransaction tran)
        {
            // where is raw condition text after " where ". ExecuteSqlTran's count is returned as
            // is.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SupplierOrderOutput ");
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
                return this.ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // 0 on failure, the same as a condition that matched nothing.
                return 0;
            }
        }
        #endregion

        #region  执行带参数的SQL语句

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.SupplierOrderOutput GetModel(long Id)
		{
            // Loads the row with the given Id into a new model, or returns null when none exists
            // or on any error.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, OrderId, ProductId, RoomId, OutputCount, OrderIndex, IsGift, Remark, Release  ");
                strSql.Append("  from SupplierOrderOutput ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                BraveRel.Model.SupplierOrderOutput model = new BraveRel.Model.SupplierOrderOutput();
                // Only the first table and its first row are read.
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {

                    // A NULL column turns into an empty string through DBNull.ToString. The check
                    // skips it and keeps the model's default value.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OrderId"].ToString() != "")
                    {
                        model.OrderId = long.Parse(ds.Tables[0].Rows[0]["OrderId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["RoomId"].ToString() != "")
                    {
                        // RoomId comes back as a Guid whose string form Guid.Parse reads back to
                        // the same value.
                        model.RoomId = Guid.Parse(ds.Tables[0].Rows[0]["RoomId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OutputCount"].ToString() != "")
                    {
                        model.OutputCount = decimal.Parse(ds.Tables[0].Rows[0]["OutputCount"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsGift"].ToString() != "")
                    {
                        // A bit arrives as a bool printing "True", matched after lower-casing; "1"
                        // also counts as true, and any other text gives false.
                        if ((ds.Tables[0].Rows[0]["IsGift"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsGift"].ToString().ToLower() == "true"))
                        {
                            model.IsGift = true;
                        }
                        else
                        {
                            model.IsGift = false;
                        }
                    }
                    // No null check here, so a NULL remark becomes an empty string.
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // Same flag parsing as IsGift: "1" or case-insensitive "true" give true,
                        // other text gives false, and NULL leaves the default.
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }

                    return model;
                }
                else
                {
                    // No matching row gives null, the same result as a failure.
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
            // A blank strWhere returns the whole table with all columns; a null one throws and
            // gives null.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM SupplierOrderOutput ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // The first table of the DataSet is returned.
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
		public virtual DataTable GetList(int top,string fileNames, string strWhere,string orderBy)
		{
            // Example: top 0, fileNames "*", strWhere "OrderId = 3" and orderBy "OrderIndex" build
            // "select  * FROM  SupplierOrderOutput  where OrderId = 3 order by OrderIndex".
            // Because top is 0, no row limit is added.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  SupplierOrderOutput ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // The order clause is always appended, so orderBy must not be blank.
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
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Delegates to BaseDal's GetListByPager for all columns; paging rules and the
                // total in Counts come from there.
                return GetListByPager("SupplierOrderOutput", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // The out parameter has to be set before returning, so failure reports Counts as
                // 0.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        ///分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Like the overload above, but fldName selects the columns.
                return GetListByPager("SupplierOrderOutput", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
