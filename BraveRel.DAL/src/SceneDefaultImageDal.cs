/*
 * Reads and writes rows of the SceneDefaultImage table (Id, ManufacturersId, Category, ImageId,
 * IsSystem) through the ExecuteSqlTran, Exists, Query and GetListByPager helpers inherited from
 * BaseDal. The model-based methods bind typed SqlParameters, while the string-based overloads put
 * caller-written WHERE, SET, column and ORDER BY fragments into the statement text as given. Most
 * methods catch every exception, pass it to ExceptionHandler.HandleException and return false,
 * null or 0, so to a caller a failure looks the same as no matching row. Each overload without a
 * SqlTransaction calls its transactional twin with null. SetDefaultScene opens its own connection
 * and transaction so its delete and insert commit or roll back together.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;
using Newtonsoft.Json;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:SceneDefaultImage
	/// </summary>
	public class SceneDefaultImageDal:BaseDal
	{
		#region  Contructor
        /// <summary>
        /// The parameterless constructor hands null to BaseDal as the database name; the other
        /// passes dbName through unchanged.
        /// </summary>
        public SceneDefaultImageDal() : base(null) { }

		public SceneDefaultImageDal(string dbName) : base(dbName) { }
		#endregion

		#region 获取实体的集合
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
		{
			// Counts rows with this Id, inside the caller's transaction when one is given, and
			// lets the base Exists turn the count into a bool. An exception is reported and yields
			// false, the same result as no match.
			try {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from SceneDefaultImage");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				return Exists(tran, strSql.ToString(),parameters);
            }
            catch(Exception ex) {
                ExceptionHandler.HandleException(ex); return false;
            }
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			try {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from SceneDefaultImage");
				// A blank or whitespace-only filter drops the WHERE clause, so the whole table is
				// counted. A null filter throws on Trim, which the catch turns into false.
				// Otherwise the text is appended verbatim: where = "Category=2" gives "select
				// count(1) from SceneDefaultImage where Category=2".
				if(where.Trim()!="")
				{
					strSql.Append(" where "+where);
				}
				return Exists(strSql.ToString(), null);
            }
            catch(Exception ex) {
                ExceptionHandler.HandleException(ex); return false;
            }
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(SceneDefaultImage model)
		{
			return Add(model, null);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(SceneDefaultImage model,SqlTransaction tran)
		{
			try {
				// Id is taken from the model and written explicitly with the other four columns;
				// nothing here generates it.
				StringBuilder strSql=new StringBuilder();
				strSql.Append("insert into SceneDefaultImage(");
				strSql.Append("Id,ManufacturersId,Category,ImageId,IsSystem ");
				strSql.Append(") values (");
				strSql.Append("@Id,@ManufacturersId,@Category,@ImageId,@IsSystem ");
				strSql.Append(") ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Category", SqlDbType.Int),
					new SqlParameter("@ImageId", SqlDbType.BigInt),
					new SqlParameter("@IsSystem", SqlDbType.Bit)};
				
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.Category;
				parameters[3].Value = model.ImageId;
				parameters[4].Value = model.IsSystem;
				
				// Success means ExecuteSqlTran returned a count above zero. Passing tran through
				// lets SetDefaultScene run this insert inside its own transaction.
				if (ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
            }
            catch(Exception ex) {
                ExceptionHandler.HandleException(ex); return false;
            }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(SceneDefaultImage model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(SceneDefaultImage model,SqlTransaction tran)
		{
			try {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("update SceneDefaultImage set ");
				
						
				// Id is set to its own value from @Id and also used in the WHERE, so this overload
				// rewrites the other four columns of the matching row but cannot change a row's
				// key. When no row has that Id the count is zero and the method returns false.
				strSql.Append(" Id = @Id , ");	
				strSql.Append(" ManufacturersId = @ManufacturersId , ");	
				strSql.Append(" Category = @Category , ");	
				strSql.Append(" ImageId = @ImageId , ");	
				strSql.Append(" IsSystem = @IsSystem ");			
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Category", SqlDbType.Int),
					new SqlParameter("@ImageId", SqlDbType.BigInt),
					new SqlParameter("@IsSystem", SqlDbType.Bit)};
				
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.Category;
				parameters[3].Value = model.ImageId;
				parameters[4].Value = model.IsSystem;
				
				if (ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
            }
            catch(Exception ex) {
                ExceptionHandler.HandleException(ex); return false;
            }
		}
		/// <summary>
		/// 修改指定ID的对应属性字段的值
		/// </summary>
		public virtual bool Update(string setAttSql,string where)
		{
			return Update(setAttSql, where, null);
		}
		/// <summary>
		/// 修改指定ID的对应属性字段的值
		/// </summary>
		public virtual bool Update(string setAttSql,string where,SqlTransaction tran)
		{
			try {
				// Both fragments go into the SQL as raw text with no parameters. For example,
				// setAttSql "ImageId=5" and where "Id=12" give "UPDATE SceneDefaultImage  SET
				// ImageId=5 WHERE Id=12". Returns true only when ExecuteSqlTran reports a count
				// above zero.
				string strSql=string.Format(@"UPDATE SceneDefaultImage  SET {0} WHERE {1}",setAttSql,where);
				SqlParameter[] parameters = {
				};
				
				if (ExecuteSqlTran(tran,strSql,parameters) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
            }
            catch(Exception ex) {
                ExceptionHandler.HandleException(ex); return false;
            }
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Int64 Id)
		{
			return Delete(Id, null);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Int64 Id,SqlTransaction tran)
		{
			try {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from SceneDefaultImage ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {          new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				
				if (ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
            }
            catch(Exception ex) {
                ExceptionHandler.HandleException(ex); return false;
            }
		}

		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			return DeleteList(ids,null);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			try {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from SceneDefaultImage ");
				// ids must be a ready-made comma-separated list such as "3,7,9", which becomes
				// "where ID in (3,7,9)". An empty string produces "in ()", which the server
				// rejects, so the catch returns false.
				strSql.Append(" where ID in ("+ids+")  ");
				SqlParameter[] parameters = {			};
				
				if (ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
            }
            catch(Exception ex) {
                ExceptionHandler.HandleException(ex); return false;
            }
		}
		
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return DeleteByWhere(where, null);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			try {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from SceneDefaultImage ");
				// Unlike the other delete methods, this one returns the count from ExecuteSqlTran
				// itself, or 0 on exception, instead of a bool.
				strSql.Append(string.Format(@" where {0} ",where));
				return ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
            }
            catch(Exception ex) {
                ExceptionHandler.HandleException(ex); return 0;
            }
		}

		
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual SceneDefaultImage GetModel(Int64 Id)
		{
			try {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select *  ");
				strSql.Append("  from SceneDefaultImage ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				// The model is created before the query but returned only when at least one row
				// comes back. No row, or any exception, gives null.
				var model=new SceneDefaultImage();
				var ds=Query(strSql.ToString(),parameters);
				if(ds.Tables[0].Rows.Count>0)
				{
					// Each column is copied only when its text is non-empty. A database NULL
					// converts to "", so it leaves the property at its default instead of failing
					// in Parse.
					if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
					{
						model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
					}
					if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId= new Guid(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["Category"].ToString()!="")
					{
						model.Category=int.Parse(ds.Tables[0].Rows[0]["Category"].ToString());
					}
					if(ds.Tables[0].Rows[0]["ImageId"].ToString()!="")
					{
						model.ImageId=long.Parse(ds.Tables[0].Rows[0]["ImageId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["IsSystem"].ToString()!="")
					{
						// The bit column can arrive as "1" or as a Boolean rendered "True". Both
						// count as true, and any other non-empty text counts as false.
						if((ds.Tables[0].Rows[0]["IsSystem"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsSystem"].ToString().ToLower()=="true"))
						{
						model.IsSystem=true;
						}
						else
						{
							model.IsSystem=false;
						}
					}
					return model;
				}
				else
				{
					return null;
				}
            }
            catch(Exception ex) {
                ExceptionHandler.HandleException(ex); return null;
            }
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			try {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM SceneDefaultImage ");
				// As in Exists, a blank filter returns every row and any other filter is appended
				// as-is. Only the first table of the result set is returned.
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				return Query(strSql.ToString()).Tables[0];
            }
            catch(Exception ex) {
                ExceptionHandler.HandleException(ex); return null;
            }
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
			try {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select ");
				// A top of 0 or less leaves out the TOP clause. orderBy is always appended, so it
				// must not be blank. For example, top 5, fileNames "Id,ImageId", strWhere
				// "Category=1" and orderBy "Id desc" give "select  top 5 Id,ImageId FROM
				// SceneDefaultImage  where Category=1 order by Id desc".
				if(top>0)
				{
					strSql.Append(" top "+top);
				}
				strSql.Append(" "+fileNames+" FROM  SceneDefaultImage ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				strSql.Append(" order by " + orderBy);
				return Query(strSql.ToString()).Tables[0];
            }
            catch(Exception ex) {
                ExceptionHandler.HandleException(ex); return null;
            }
		}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try {
                // Paging and the total count are left to the base GetListByPager with all columns.
                // On exception Counts is set to 0 so the out parameter is still assigned.
                return GetListByPager("SceneDefaultImage", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch(Exception ex) {
                ExceptionHandler.HandleException(ex); Counts = 0; return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try {
                // Works like the previous overload but reads only the columns listed in fldName.
                return GetListByPager("SceneDefaultImage", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch(Exception ex) {
                ExceptionHandler.HandleException(ex); Counts = 0; return null;
            }
        }
        #endregion

        /// <summary>
        /// Replaces the default image for one manufacturer and category. It deletes every row
        /// sharing model.Category and model.ManufacturersId, then inserts model, on one connection
        /// and transaction, so either both steps take effect or neither does.
        /// </summary>
        public bool SetDefaultScene(SceneDefaultImage model)
        {
            bool flag = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The delete must remove at least one row. If no row exists yet for this
                        // category and manufacturer, the transaction is rolled back and false is
                        // returned, so this method cannot create the first default. The Guid is
                        // written into the quotes in its standard string form.
                        if (ExecuteSqlTran(trans, string.Format("DELETE FROM SceneDefaultImage WHERE Category={0} AND ManufacturersId='{1}'", model.Category, model.ManufacturersId), new SqlParameter[0]) < 1)
                        {
                            trans.Rollback(); return false;
                        }
                        // Add reports its own exceptions and returns false, so an insert failure
                        // arrives here rather than in the catch, and the rollback undoes the
                        // delete.
                        if (!Add(model, trans))
                        {
                            trans.Rollback();
                            return false;
                        }
                        trans.Commit();
                        flag = true;
                    }
                    catch (Exception ex)
                    {
                        // An exception from the delete or the commit is reported and rolled back,
                        // and flag stays false. conn.Open sits outside this try, so a failure to
                        // connect reaches the caller.
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
                // The early returns skip this Close, but leaving the using blocks still disposes
                // the transaction and the connection.
                conn.Close();
            }

            return flag;
        }
	}
}
