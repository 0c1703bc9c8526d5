/*
 * Handles the District table and its columns Id, AreaName, Parent and Type. Each method builds SQL
 * text and passes it to helpers inherited from BaseDal. Each overload without a transaction calls
 * the overload that takes a SqlTransaction, passing null. Add writes the Id column itself, so the
 * caller chooses the key. GetModel maps the result columns inline rather than through a separate
 * row-mapping method. Apart from the constructors and the overloads that only delegate, each
 * method catches exceptions, reports them to ExceptionHandler and returns false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.DAL
{
 /// <summary>
	/// 数据访问类:District
	/// </summary>
    public class District : BaseDal
	{
        /// <summary>
        /// The parameterless constructor uses BaseDal's parameterless constructor, while the second
        /// one forwards a database name.
        /// </summary>
        public District()
            : base()
		{}

        public District(string dbname)
            : base(dbname)
		{}

        #region  BasicMethod


		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
           // Matches on Id with a bound BigInt parameter. tran defaults to null for callers
           // outside a transaction, and the inherited Exists helper turns the count into a bool.
           try
           {
                StringBuilder strSql=new StringBuilder();
			    strSql.Append("select count(1) from District");
			    strSql.Append(" where ");
			    strSql.Append(" Id = @Id  ");
						SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			    parameters[0].Value = Id;

			    return Exists(tran, strSql.ToString(),parameters);
           }
           catch(Exception ex)
           {
                //写日志
                Comm.ExceptionHandler.HandleException(ex);
                return false;
           }
		}


		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
           try
           {
                StringBuilder strSql=new StringBuilder();
			    strSql.Append("select count(1) from District");
			    // A blank condition counts the whole table. A null condition throws on Trim, and
			    // the catch turns that into false.
			    if(where.Trim()!="")
			    {
				    strSql.Append(" where "+where);
			    }

                return Exists(strSql.ToString(), null);
           }
           catch(Exception ex)
           {
                //写日志
                Comm.ExceptionHandler.HandleException(ex);
                return false;
           }
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.District model)
		{
            return Add(model, null);
		}

        public virtual bool Add(BraveRel.Model.District model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into District(");
                // Id is inserted from the model rather than generated, so the caller must supply a
                // key that is not already in use. No identity value is read back.
                strSql.Append("Id,AreaName,Parent,Type");
                strSql.Append(") values (");
                strSql.Append("@Id,@AreaName,@Parent,@Type");
                strSql.Append(") ");

                // The order of this array fixes the indexes used below: 0 is Id, 1 is AreaName, 2
                // is Parent and 3 is Type. AreaName is bound as VarChar with size 50.
                SqlParameter[] Parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@AreaName", SqlDbType.VarChar,50),
					new SqlParameter("@Parent", SqlDbType.BigInt,8),
					new SqlParameter("@Type", SqlDbType.Int,4)};
                Parameters[0].Value = model.Id;
                Parameters[1].Value = model.AreaName;
                Parameters[2].Value = model.Parent;
                Parameters[3].Value = model.Type;

                if (ExecuteSqlTran(tran, strSql.ToString(), Parameters) > 0)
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
                //写日志
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.District model)
		{
            return Update(model, null);
		}

        public virtual bool Update(BraveRel.Model.District model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update District set ");
                // Id is set to itself and also used in WHERE, so this update cannot change a
                // District's key. It only rewrites AreaName, Parent and Type on the row with that
                // Id.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" AreaName = @AreaName , ");
                strSql.Append(" Parent = @Parent , ");
                strSql.Append(" Type = @Type  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

                SqlParameter[] Parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@AreaName", SqlDbType.VarChar,50),
					new SqlParameter("@Parent", SqlDbType.BigInt,8),
					new SqlParameter("@Type", SqlDbType.Int,4)};
                Parameters[0].Value = model.Id;
                Parameters[1].Value = model.AreaName;
                Parameters[2].Value = model.Parent;
                Parameters[3].Value = model.Type;

                // Returns false when the helper reports no affected rows, for example when the
                // model's Id matches no District.
                if (ExecuteSqlTran(tran, strSql.ToString(), Parameters) > 0)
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
                //写日志
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 部分记录更新
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }

        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments go into the statement word for word, for example setAttSql
                // "AreaName='x'" and where "Id=5". An empty where leaves a bare WHERE, which fails
                // in the catch and gives false.
                string strSql = string.Format("UPDATE District  SET {0} WHERE {1}", setAttSql, where);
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
                //写日志
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id)
		{
            return Delete(Id, null);
		}

        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from District ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] Parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                Parameters[0].Value = Id;

                // Returns false when the helper reports no affected rows, for example when no
                // District has that Id.
                if (ExecuteSqlTran(tran, strSql.ToString(), Parameters) > 0)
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
                //写日志
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }



        public virtual bool DeleteList(string ids)
        {
            return DeleteList(ids, null);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from District ");
                // ids must be a comma-separated list of numbers such as "1,2". An empty list
                // produces in (), which fails, and the catch returns false.
                strSql.Append(" where ID in (" + ids + ")  ");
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
                //写日志
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 根据查询条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from District ");
                // The where text is placed after WHERE and run as given. The method returns the
                // helper's count, or 0 on an exception, so callers can see how many rows were
                // deleted.
                strSql.Append(string.Format(string.Format(@" where {0} ", where)));
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                //写日志
                Comm.ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.District GetModel(long Id)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                // The columns are named, so the row holds exactly the four fields read below.
                strSql.Append("select Id, AreaName, Parent, Type  ");
                strSql.Append("  from District ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] Parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                Parameters[0].Value = Id;

                BraveRel.Model.District model = new BraveRel.Model.District();
                DataSet ds = Query(strSql.ToString(), Parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A NULL Id, Parent or Type becomes an empty string and is skipped, leaving
                    // the default 0. AreaName has no such test, so a NULL name becomes "".
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    model.AreaName = ds.Tables[0].Rows[0]["AreaName"].ToString();
                    if (ds.Tables[0].Rows[0]["Parent"].ToString() != "")
                    {
                        model.Parent = long.Parse(ds.Tables[0].Rows[0]["Parent"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
                    }
                    return model;
                }
                else
                {
                    // No matching row gives null, and so does an exception, so null alone does not
                    // tell a missing District apart from a failed query.
                    return null;
                }
            }
            catch (Exception ex)
            {
                //写日志
                Comm.ExceptionHandler.HandleException(ex);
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
                strSql.Append(" FROM District ");
                // A blank filter returns the whole table. A null filter throws on Trim, and the
                // catch returns null, as it does for any failed Query.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
               
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                //写日志
                Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of zero or less leaves out TOP, so every matching row comes back.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is placed before FROM as given, for example "Id,AreaName"; an empty
                // list makes the query fail and return null.
                strSql.Append(" " + fileNames + " FROM  District ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always added, so orderBy must hold a sort expression such as "Id".
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                //写日志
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
                // The inherited GetListByPager supplies the page rows and the total in Counts,
                // with every column selected.
                return GetListByPager("District","*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                //写日志
                Comm.ExceptionHandler.HandleException(ex);
                // Counts is an out parameter and must be set on every path, so a failure reports 0
                // together with a null table.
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
                // Works like the previous overload, but the caller picks the columns through
                // fldName.
                return GetListByPager("District", fldName,strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                //写日志
                Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
		#endregion
	}
}
