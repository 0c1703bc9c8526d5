/*
 * Reads and writes rows of the SMSTemplate table for the BraveRel.Model.SMSTemplate entity:
 * existence checks, insert, update, delete, loading one row, and plain or paged list queries. The
 * class derives from BaseDal, so its SQL runs through the inherited Exists, Query, ExecuteSqlTran
 * and GetListByPager on the same instance, using the database name given to the constructor. The
 * write methods and the Guid Exists accept an optional SqlTransaction. Record methods bind typed
 * SqlParameters, while the string overloads place caller text into the statement. Each error is
 * passed to ExceptionHandler.HandleException and turned into false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:SMSTemplate
	/// </summary>
	public class SMSTemplate:BaseDal
	{
		/// <summary>
		/// Passes null as the database name to BaseDal, and BaseDal decides which database that
		/// means.
		/// </summary>
		public SMSTemplate():base(null)
		{}

        /// <summary>
        /// dbname is handed to BaseDal, and every query made through this instance uses it.
        /// </summary>
        public SMSTemplate(string dbname)
            : base(dbname)
        { }

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			// Counts rows with the given Id through the inherited Exists. Errors are reported and
			// read as not found.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from SMSTemplate");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
				parameters[0].Value = Id;

				return Exists(tran, strSql.ToString(),parameters);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
				return false;
			}
		}
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // A blank where counts the whole table. A null where throws inside the try and yields
            // false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from SMSTemplate");
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                return Exists(strSql.ToString(), null);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.SMSTemplate model)
		{
            return Add(model, null);
		}
        /// <summary>
		/// 开启事务修改
		/// </summary>
		public virtual bool Add(BraveRel.Model.SMSTemplate model, SqlTransaction tran)
		{
			// Inserts all twelve columns. Returns true when at least one row is written, and false
			// when none is or when anything throws.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("insert into SMSTemplate(");
				strSql.Append("Id,TemplateCode,ManufacturersId,CustomerId,Title,MsgContent,Creater,CreateTime,Modifier,UpdateTime,Release,Description");
				strSql.Append(") values (");
				strSql.Append("@Id,@TemplateCode,@ManufacturersId,@CustomerId,@Title,@MsgContent,@Creater,@CreateTime,@Modifier,@UpdateTime,@Release,@Description");
				strSql.Append(") ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@TemplateCode", SqlDbType.VarChar,50),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Title", SqlDbType.VarChar,100),
					new SqlParameter("@MsgContent", SqlDbType.VarChar,200),
					new SqlParameter("@Creater", SqlDbType.VarChar,200),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Modifier", SqlDbType.VarChar,200),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Description", SqlDbType.VarChar,500)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.TemplateCode;
				parameters[2].Value = model.ManufacturersId;
				parameters[3].Value = model.CustomerId;
				parameters[4].Value = model.Title;
				parameters[5].Value = model.MsgContent;
				parameters[6].Value = model.Creater;
				parameters[7].Value = model.CreateTime;
				parameters[8].Value = model.Modifier;
				// UpdateTime is kept only when a row with this Id already exists; for a new Id it
				// is stored as NULL. The check calls Exists(model.Id) without passing tran, so it
				// runs as a separate query before the insert.
				if (this.Exists(model.Id))
                {
                    parameters[9].Value = model.UpdateTime;
                }
                else
                {
                    parameters[9].Value = DBNull.Value;
                }
				parameters[10].Value = model.Release;
				parameters[11].Value = model.Description;

                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
				return false;
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SMSTemplate model)
		{
            return Update(model, null);
		}
        /// <summary>
		/// 开启事务修改
		/// </summary>
		public virtual bool Update(BraveRel.Model.SMSTemplate model, SqlTransaction tran)
		{
			try
			{
				// Overwrites every column except CreateTime for the row whose Id matches, so the
				// original creation time survives updates. Returns false when no row matches or on
				// any error.
				StringBuilder strSql=new StringBuilder();
				strSql.Append("update SMSTemplate set ");
				strSql.Append(" Id = @Id , ");
				strSql.Append(" TemplateCode = @TemplateCode , ");
				strSql.Append(" ManufacturersId = @ManufacturersId , ");
				strSql.Append(" CustomerId = @CustomerId , ");
				strSql.Append(" Title = @Title , ");
				strSql.Append(" MsgContent = @MsgContent , ");
				strSql.Append(" Creater = @Creater , ");
				strSql.Append(" Modifier = @Modifier , ");
				strSql.Append(" UpdateTime = @UpdateTime , ");
				strSql.Append(" Release = @Release , ");
				strSql.Append(" Description = @Description  ");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				// This array has eleven entries and no @CreateTime, so from Modifier onward its
				// indexes are one lower than in Add. Keep the SET list, this array and the
				// assignments aligned.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@TemplateCode", SqlDbType.VarChar,50),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Title", SqlDbType.VarChar,100),
					new SqlParameter("@MsgContent", SqlDbType.VarChar,200),
					new SqlParameter("@Creater", SqlDbType.VarChar,200),
					new SqlParameter("@Modifier", SqlDbType.VarChar,200),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Description", SqlDbType.VarChar,500)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.TemplateCode;
				parameters[2].Value = model.ManufacturersId;
				parameters[3].Value = model.CustomerId;
				parameters[4].Value = model.Title;
				parameters[5].Value = model.MsgContent;
				parameters[6].Value = model.Creater;
				parameters[7].Value = model.Modifier;
				parameters[8].Value = model.UpdateTime;
				parameters[9].Value = model.Release;
				parameters[10].Value = model.Description;

                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
				return false;
			}
		}
        /// <summary>
        /// Overload without a transaction; it passes null as tran to the form below.
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 开启事务修改
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // setAttSql and where go into the statement verbatim. For example, "Release=0" and
                // "TemplateCode='A1'" give "UPDATE SMSTemplate  SET Release=0 WHERE
                // TemplateCode='A1'". An empty where leaves nothing after WHERE, and the call
                // returns false.
                string strSql = string.Format("UPDATE SMSTemplate  SET {0} WHERE {1}", setAttSql, where);
                if (ExecuteSqlTran(tran, strSql) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Guid Id)
		{
            return Delete(Id, null);
		}

        /// <summary>
        /// 事务删除数据
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
		{
			
			// Returns true only if a row with this Id was removed. A missing Id and an error both
			// give false.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from SMSTemplate ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
				parameters[0].Value = Id;

                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
				return false;
			}
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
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
                // ids is placed inside IN ( ) as given, so it must be a comma-separated list of
                // quoted Guid literals. An empty string makes IN (), and the call returns false.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SMSTemplate ");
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
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }
        /// <summary>
        /// 根据条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 根据条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {

            try
            {
                // Returns the number of deleted rows, where 0 also stands for an error. An empty
                // where makes the statement fail.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SMSTemplate ");
                strSql.Append(string.Format(" where {0} ", where));
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return 0;
            }
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.SMSTemplate GetModel(Guid Id)
		{
			
			// Returns a model filled from the first row with this Id, or null when no row matches
			// or any step throws.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select Id, TemplateCode, ManufacturersId, CustomerId, Title, MsgContent, Creater, CreateTime, Modifier, UpdateTime, Release, Description  ");
				strSql.Append("  from SMSTemplate ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
				parameters[0].Value = Id;

				BraveRel.Model.SMSTemplate model=new BraveRel.Model.SMSTemplate();
				DataSet ds=Query(strSql.ToString(),parameters);
				if(ds.Tables[0].Rows.Count>0)
				{
					// DBNull turns into empty text, so Guid and DateTime columns are parsed only
					// when non-empty and otherwise keep the model defaults. Text columns such as
					// TemplateCode receive the empty string instead of null.
					if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
					{
						model.Id= Guid.Parse( ds.Tables[0].Rows[0]["Id"].ToString());
					}
					model.TemplateCode= ds.Tables[0].Rows[0]["TemplateCode"].ToString();
					if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId= Guid.Parse( ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["CustomerId"].ToString()!="")
					{
						model.CustomerId= Guid.Parse( ds.Tables[0].Rows[0]["CustomerId"].ToString());
					}
					model.Title= ds.Tables[0].Rows[0]["Title"].ToString();
					model.MsgContent= ds.Tables[0].Rows[0]["MsgContent"].ToString();
					model.Creater= ds.Tables[0].Rows[0]["Creater"].ToString();
					if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
					{
						model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
					}
					model.Modifier= ds.Tables[0].Rows[0]["Modifier"].ToString();
					if(ds.Tables[0].Rows[0]["UpdateTime"].ToString()!="")
					{
						model.UpdateTime=DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
					}
					// Release is true for "1" or "true" in any letter case, and false for any
					// other non-empty text.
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
					model.Description= ds.Tables[0].Rows[0]["Description"].ToString();
					return model;
				}
				else
				{
					return null;
				}
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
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
                // A blank strWhere selects the whole table. A null one throws and, like any error,
                // yields null.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM SMSTemplate ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return null;
            }
        }
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
			try
			{
				// A TOP clause is added only when top is greater than 0. fileNames and strWhere go
				// in as given, and orderBy always follows "order by", so an empty orderBy makes
				// the query fail and return null. For top 5, fileNames "Id,Title", strWhere "" and
				// orderBy "CreateTime desc", the text is "select  top 5 Id,Title FROM  SMSTemplate
				// order by CreateTime desc".
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select ");
				if(top>0)
				{
					strSql.Append(" top "+top);
				}
				strSql.Append(" "+fileNames+" FROM  SMSTemplate ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				strSql.Append(" order by "+orderBy);
				return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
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
                // Pages through all columns with the inherited GetListByPager. Counts is set to 0
                // on failure because the out parameter must be assigned.
                return GetListByPager("SMSTemplate", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
		    }
		    catch (Exception e)
		    {
		        ExceptionHandler.HandleException(e);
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
                // Like the overload above, except that fldName chooses the selected columns.
                return GetListByPager("SMSTemplate", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                Counts = 0;
                return null;
            }
        }

		#endregion  BasicMethod
	}
}
