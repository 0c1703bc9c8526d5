/*
 * Reads and writes rows of the AIOPageBackGround table, whose columns are Id, ManufacturersId,
 * Type, ImgName and ImgText. Each method builds its SQL as a string and hands it to the BaseDal
 * helpers Exists, ExecuteSqlTran, Query and GetListByPager. Every write or delete has a twin that
 * takes a SqlTransaction, so several calls can run in one transaction; the shorter overload
 * forwards null for it. Keyed values are bound as typed SqlParameters, but where, set, field and
 * order strings go into the text exactly as the caller gives them. The working methods catch their
 * own exceptions, report them to Comm.ExceptionHandler, and return false, 0 or null instead of
 * throwing.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.DAL
{

    public class AIOPageBackGround : BaseDal
    {
        #region 构造函数

        /// <summary>
        /// Passes null as the database name; which connection that selects is left to BaseDal.
        /// </summary>
        public AIOPageBackGround()
            : base(null)
		{}
        /// <summary>
        /// dbname is handed to BaseDal unchanged.
        /// </summary>
        public AIOPageBackGround(string dbname)
            : base(dbname)
        { }

        #endregion  构造函数

        #region  ExtensionMethod
        
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from AIOPageBackGround");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // Id is bound as a BigInt parameter rather than written into the text, and tran
                // (null by default) goes to the base Exists as it is.
                SqlParameter[] parameters = new SqlParameter[]{
						new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;
                return this.Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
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
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from AIOPageBackGround");
                // An empty or all-blank where counts the whole table. A null where throws at Trim,
                // so the catch reports it and the method returns false.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                return this.Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(Model.AIOPageBackGround model)
        {
            // Forwards with a null transaction.
            return this.Add(model, null);
        }

        public virtual bool Add(Model.AIOPageBackGround model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into AIOPageBackGround(");
                strSql.Append("Id,ManufacturersId,Type,ImgName,ImgText");
                strSql.Append(") values (");
                // Id appears in the column list, so the caller chooses the key by setting model.Id
                // before calling.
                strSql.Append("@Id,@ManufacturersId,@Type,@ImgName,@ImgText");
                strSql.Append(") ");

                // The parameters are filled by index below, so this array, the column list and the
                // values list must keep the same order. ImgName and ImgText are varchar of length
                // 100.
                SqlParameter[] parameters = new SqlParameter[]{
						        new SqlParameter("@Id", SqlDbType.BigInt,8),
						        new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
						        new SqlParameter("@Type", SqlDbType.Int,4),
						        new SqlParameter("@ImgName", SqlDbType.VarChar,100),
						        new SqlParameter("@ImgText", SqlDbType.VarChar,100)
                        };
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.Type;
                parameters[3].Value = model.ImgName;
                parameters[4].Value = model.ImgText;

                // Returns true only when the insert reports at least one affected row.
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
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(Model.AIOPageBackGround model)
        {
            // Forwards with a null transaction.
            return this.Update(model, null);
        }

        public virtual bool Update(Model.AIOPageBackGround model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update AIOPageBackGround set ");
                // Id is both set and matched with the same @Id value, so the key never changes.
                // The call can only rewrite the other four columns of the row whose Id equals
                // model.Id.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" Type = @Type , ");
                strSql.Append(" ImgName = @ImgName , ");
                strSql.Append(" ImgText = @ImgText  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

                SqlParameter[] parameters = new SqlParameter[]{
						        new SqlParameter("@Id", SqlDbType.BigInt,8),
						        new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
						        new SqlParameter("@Type", SqlDbType.Int,4),
						        new SqlParameter("@ImgName", SqlDbType.VarChar,100),
						        new SqlParameter("@ImgText", SqlDbType.VarChar,100)
                        };
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.Type;
                parameters[3].Value = model.ImgName;
                parameters[4].Value = model.ImgText;

                // Returns false when no row has that Id, as well as when an exception was caught.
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
        /// 根据条件更新数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }

        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both strings are inserted verbatim and must already be valid SQL with any values
                // quoted. For example, setAttSql "ImgText = 'x'" with where "Type = 2" gives
                // "UPDATE AIOPageBackGround  SET ImgText = 'x' WHERE Type = 2".
                string sql = String.Format("UPDATE AIOPageBackGround  SET {0} WHERE {1}", setAttSql, where);

                // Returns true when at least one row was changed.
                if (this.ExecuteSqlTran(tran, sql) > 0)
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

        public virtual bool Delete(long Id, SqlTransaction tran)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from AIOPageBackGround ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = new SqlParameter[]{
						new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // Returns true when the row with this Id was removed, and false when none matched.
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
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            return this.DeleteList(ids, null);
        }

        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from AIOPageBackGround ");
                // ids must be a comma-separated list that is valid inside IN. For example, "3,7,9"
                // gives "where ID in (3,7,9)".
                strSql.Append(" where ID in (" + ids + ")  ");
                // Returns true if any of the listed rows was deleted.
                if (this.ExecuteSqlTran(tran, strSql.ToString()) > 0)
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
        /// 根据条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return this.DeleteByWhere(where, null);
        }

        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from AIOPageBackGround ");
                // The WHERE keyword is always written, so where must hold a condition.
                strSql.Append(String.Format(String.Format(" where {0} ", where)));
                // Returns the affected-row count itself, which is 0 when nothing matched and also
                // 0 after a caught exception.
                return this.ExecuteSqlTran(tran, strSql.ToString());

            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual Model.AIOPageBackGround GetModel(long Id)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ManufacturersId, Type, ImgName, ImgText  ");
                strSql.Append("  from AIOPageBackGround ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = new SqlParameter[]{
						new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is created before the query but returned only when a row comes back.
                // Both "no row" and "exception" yield null, so callers cannot tell the two apart.
                Model.AIOPageBackGround model = new Model.AIOPageBackGround();
                DataSet ds = this.Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // DBNull.ToString() is "", so a NULL column is skipped and keeps the model's
                    // default instead of reaching Parse.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
                    }
                    // A NULL ImgName or ImgText becomes "" rather than null.
                    model.ImgName = ds.Tables[0].Rows[0]["ImgName"].ToString();
                    model.ImgText = ds.Tables[0].Rows[0]["ImgText"].ToString();
                    return model;
                }
                else
                {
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

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM AIOPageBackGround ");
                // A blank strWhere returns every row. A null strWhere throws at Trim, and the
                // catch returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return this.Query(strSql.ToString()).Tables[0];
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

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // top of 0 or less omits TOP and returns all matching rows. For example, top 5
                // with fileNames "Id,ImgName" gives "select  top 5 Id,ImgName FROM
                // AIOPageBackGround".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  AIOPageBackGround ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always appended, so orderBy must name at least one column.
                strSql.Append(" order by " + orderBy);
                return this.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 读取数据块.
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {

            try
            {
                // Paging and the total count are delegated to GetListByPager with every column
                // selected. Counts is whatever it reports.
                return GetListByPager("AIOPageBackGround", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // Counts is an out parameter and must be assigned on every path, so the catch sets
                // it to 0 alongside the null table.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 读取数据块
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {

            try
            {
                // fldName chooses the selected columns; everything else matches the overload
                // above.
                return GetListByPager("AIOPageBackGround", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        #endregion  ExtensionMethod
    }
}
