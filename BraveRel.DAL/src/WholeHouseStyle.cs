/*
 * Reads and writes rows of the WholeHouseStyle table for the model class of the same name through
 * the inherited BaseDal helpers Exists, ExecuteSqlTran, Query and GetListByPager. Unlike the
 * slide-show data class, the caller supplies the row Id on insert. Id and model fields are bound
 * as SqlParameters, while where, ids, field-list and order-by strings are placed into the SQL text
 * as given. Overloads without a transaction forward null to their transactional forms. GetModel
 * maps its single row inline instead of through a separate mapper. Each method that builds SQL
 * passes exceptions to ExceptionHandler and then returns false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// WholeHouseStyle
    /// </summary>
    public class WholeHouseStyle : BaseDal
    {
        public WholeHouseStyle()
            : base(null)
        { }
        public WholeHouseStyle(string dbname)
            : base(dbname)
        { }

        #region  基本方法
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from WholeHouseStyle");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception Err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(Err);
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
                strSql.Append("select count(1) from WholeHouseStyle");
                // A blank where counts the whole table; a null where throws in Trim and returns
                // false through the catch.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                return Exists(strSql.ToString(), null);
            }
            catch (Exception Err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(Err);
                return false;
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.WholeHouseStyle model)
        {
            return Add(model, null);
        }
		
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.WholeHouseStyle model, SqlTransaction tran)
        {
            try
            {
                // Id is written explicitly in the column list, so the caller must choose it before
                // calling Add.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into WholeHouseStyle(");
                strSql.Append("Id,ManufacturersId,Name,OrderIndex,Release,CreateTime");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@Name,@OrderIndex,@Release,@CreateTime");
                strSql.Append(") ");
                SqlParameter[] parameters = {
										new SqlParameter("@Id", SqlDbType.BigInt,8),
						new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
						new SqlParameter("@Name", SqlDbType.NVarChar,50),
						new SqlParameter("@OrderIndex", SqlDbType.Int,4),
						new SqlParameter("@Release", SqlDbType.Bit,1),
						new SqlParameter("@CreateTime", SqlDbType.DateTime)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.Name;
                parameters[3].Value = model.OrderIndex;
                parameters[4].Value = model.Release;
                // CreateTime goes in as it stands, with no MinValue-to-NULL step, so the caller
                // must set it. An unassigned DateTime.MinValue lies before the earliest value SQL
                // Server's datetime type holds, which makes the insert throw and return false.
                parameters[5].Value = model.CreateTime;
				
                // True only when ExecuteSqlTran reports at least one affected row.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                    return true;

                return false;
            }
            catch (Exception Err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(Err);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WholeHouseStyle model)
        {
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WholeHouseStyle model, SqlTransaction tran)
        {
            try
            {
                // Id is both set and matched, so the key never changes: a model whose Id matches
                // no row updates nothing and returns false. CreateTime is absent from the SET
                // list, so the stored creation time stays as inserted.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update WholeHouseStyle set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" Name = @Name , ");
                strSql.Append(" OrderIndex = @OrderIndex , ");
                strSql.Append(" Release = @Release ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
										new SqlParameter("@Id", SqlDbType.BigInt,8),
						new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
						new SqlParameter("@Name", SqlDbType.NVarChar,50),
						new SqlParameter("@OrderIndex", SqlDbType.Int,4),
						new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.Name;
                parameters[3].Value = model.OrderIndex;
                parameters[4].Value = model.Release;
				

                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                    return true;

                return false;
            }
            catch (Exception Err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(Err);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments go in verbatim, e.g. setAttSql "OrderIndex = OrderIndex + 1" with
                // where "Release = 1" gives UPDATE WholeHouseStyle  SET OrderIndex = OrderIndex +
                // 1 WHERE Release = 1. The method returns true when any row changed.
                string sql = string.Format("UPDATE WholeHouseStyle  SET {0} WHERE {1}", setAttSql, where);
			
                if (ExecuteSqlTran(tran, sql) > 0)
                    return true;

                return false;
            }
            catch (Exception Err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(Err);
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {
            return Delete(Id,null);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from WholeHouseStyle ");
                // Returns true when a row with this Id was removed, and false when none matched or
                // the call failed.
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;


                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                    return true;

                return false;
            }
            catch (Exception Err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(Err);
                return false;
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
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from WholeHouseStyle ");
                // ids is a comma-separated list such as "4,8", giving where ID in (4,8); an empty
                // string produces in (), which fails and ends in the catch with false.
                strSql.Append(" where ID in (" + ids + ")  ");

                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
                    return true;

                return false;
            }
            catch (Exception Err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(Err);
                return false;
            }
        }

        /// <summary>
        /// 按条件批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 按条件批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from WholeHouseStyle ");
                // The built clause is formatted a second time with no arguments, so braces in
                // where are read as format syntax. A lone { or } or a {0} throws FormatException
                // and the method returns 0 via the catch, while {{ collapses to a single {.
                strSql.Append(string.Format(string.Format(" where {0} ", where)));

                // Returns the affected-row count, so 0 covers both no matching rows and a caught
                // failure.
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception Err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(Err);
                return 0;
            }
        }



        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.WholeHouseStyle GetModel(long Id)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Columns are listed explicitly, and each one is read back by name below.
                strSql.Append("select Id, ManufacturersId, Name, OrderIndex, Release, CreateTime  ");
                strSql.Append("  from WholeHouseStyle ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;


                // The model is created before the query but returned only when a row exists; no
                // row falls through to the null at the end of the method.
                BraveRel.Model.WholeHouseStyle model = new BraveRel.Model.WholeHouseStyle();
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
					// NULL columns come back as DBNull with an empty ToString, so these checks
					// keep the model's defaults for them. Name has no such check, so a NULL Name
					// becomes "".
					if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
					{
						model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
					}
					if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId= Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
					}
					model.Name=ds.Tables[0].Rows[0]["Name"].ToString();
					if(ds.Tables[0].Rows[0]["OrderIndex"].ToString()!="")
					{
						model.OrderIndex=int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
					}
					// A bit column reads as a bool printing "True" or "False", so the lowercase
					// compare maps it; "1" is also accepted as true, and any other value as false.
					if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
					{
						if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
						{
						model.Release=true;
						}
						else
						{
							model.Release=false;
						}
					}
					if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
					{
						model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
					}
					

                    return model;
                }
            }
            catch (Exception Err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(Err);
                return null;
            }
            // Reached only when the query returned no rows.
            return null;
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
                strSql.Append(" FROM WholeHouseStyle ");
                // A blank strWhere returns the whole table; a null strWhere throws and the catch
                // returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }

                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception Err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(Err);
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
                // A top of zero or less drops TOP, e.g. top 0 with fileNames "Id,Name", an empty
                // strWhere and orderBy "OrderIndex" gives select  Id,Name FROM  WholeHouseStyle
                // order by OrderIndex. orderBy is always appended, so an empty one leaves a bare
                // order by that fails, and the method returns null.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  WholeHouseStyle ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception Err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(Err);
                return null;
            }
        }
		
        
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere,string orderBy,int pageSize,int pageIndex,out int Counts)
        {
            try
            {
                // Paging and the total count come from the inherited GetListByPager over all
                // columns; Counts is set to 0 on the failure path so the out parameter is assigned
                // either way.
                return GetListByPager("WholeHouseStyle", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception Err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(Err);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName,string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Pages over the columns named in fldName instead of *, with the same failure
                // handling as the overload above.
                return GetListByPager("WholeHouseStyle", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception Err)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(Err);
                Counts = 0;
                return null;
            }
        }
        #endregion  ExtensionMethod

    }
}
