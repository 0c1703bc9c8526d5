/*
 * Reads and writes rows of the SMSLog table, which records a send time, content, recipient,
 * result, state and attempt count for each entry, keyed by a GUID and linked to a manufacturer and
 * customer. The class inherits BaseDal and calls its Exists, ExecuteSqlTran, Query and
 * GetListByPager members on itself, so the database it uses is whichever name was passed to the
 * constructor. Every method builds a SQL statement, with typed SqlParameters for single-row
 * operations and raw caller-written fragments for where, SET, id-list, column-list and order-by
 * inputs. Overloads with a SqlTransaction forward it unchanged while the shorter ones pass null,
 * and each catch hands the exception to ExceptionHandler.HandleException before returning false, 0
 * or null.
 */
namespace BraveRel.DAL
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using BraveRel.Model;
    using BraveRel.Comm;

    /// <summary>
    /// The parameterless constructor passes a null database name to BaseDal; the string constructor
    /// picks the database by name, and every query in this class then runs against that choice.
    /// </summary>
    public class SMSLog : BaseDal
    {

        /// <summary>
        /// 构造函数
        /// </summary>
        public SMSLog() : base(null)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public SMSLog(string dbname) : base(dbname)
        {

        }

        /// <summary>
        /// 是否已经存在了
        /// </summary>
        public virtual bool  Exists(Guid Id, SqlTransaction tran = null)
        {
            // Counts rows with the given Id through the inherited Exists, forwarding the optional
            // transaction; false covers both an absent row and a caught exception.
            try
            {
               StringBuilder strSql=new StringBuilder();
               strSql.Append("select count(1) from SMSLog");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

                SqlParameter[] parameters = {
					                            new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)		 };
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(),parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 通过条件来判断是否存在
        /// </summary>
        /// <param name="where">条件字符串</param>
        public virtual bool Exists(string where)
        {
            // The where text must be a complete predicate on SMSLog columns; a blank string counts
            // the whole table, and a null one throws at Trim and ends in false.
            try
            {
              StringBuilder strSql=new StringBuilder();
               strSql.Append("select count(1) from SMSLog");
               if (where.Trim() != "")
               {
                 strSql.Append(" where "+where);
               }
               return Exists(strSql.ToString(),null);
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
		public virtual bool Add(BraveRel.Model.SMSLog model)
		{
			// Delegates with a null transaction; its handling is left to ExecuteSqlTran.
			return Add(model,null);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
		public virtual bool Add(BraveRel.Model.SMSLog model,SqlTransaction tran)
		{
			// Inserts all twelve columns, taking Id from the model, so the caller must assign a
			// GUID first.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("insert into SMSLog(");			
				strSql.Append("Id,ManufacturersId,CustomerId,SendTime,SendContent,Received,Result,State,Times,Description,ActionCode,ActionName");			
				strSql.Append(") values (");			
				strSql.Append("@Id,@ManufacturersId,@CustomerId,@SendTime,@SendContent,@Received,@Result,@State,@Times,@Description,@ActionCode,@ActionName");			
				strSql.Append(") ");			

				// Values are assigned by array index below, so this order must match the index
				// assignments and the column and placeholder lists in the statement.
				SqlParameter[] parameters = {
					                            new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					                            new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					                            new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					                            new SqlParameter("@SendTime", SqlDbType.DateTime),
					                            new SqlParameter("@SendContent", SqlDbType.VarChar,500),
					                            new SqlParameter("@Received", SqlDbType.VarChar,50),
					                            new SqlParameter("@Result", SqlDbType.VarChar,50),
					                            new SqlParameter("@State", SqlDbType.Int,4),
					                            new SqlParameter("@Times", SqlDbType.Int,4),
					                            new SqlParameter("@Description", SqlDbType.VarChar,50),
					                            new SqlParameter("@ActionCode", SqlDbType.VarChar,50),
					                            new SqlParameter("@ActionName", SqlDbType.VarChar,50)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.CustomerId;
				parameters[3].Value = model.SendTime;
				parameters[4].Value = model.SendContent;
				parameters[5].Value = model.Received;
				parameters[6].Value = model.Result;
				parameters[7].Value = model.State;
				parameters[8].Value = model.Times;
				parameters[9].Value = model.Description;
				parameters[10].Value = model.ActionCode;
				parameters[11].Value = model.ActionName;

				// True only when a row was inserted; database errors arrive as exceptions and end
				// as false in the catch.
				if(ExecuteSqlTran(tran,strSql.ToString(),parameters)>0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
                return false;
			}
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
		public virtual bool Update(BraveRel.Model.SMSLog model)
		{
			// Delegates with a null transaction.
			return Update(model,null);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
		public virtual bool Update(BraveRel.Model.SMSLog model,SqlTransaction tran)
		{
			// Replaces every column of the row matching model.Id with the model's values, so
			// fields left at default in the model overwrite stored data; load the row first when
			// changing only part of it.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("update SMSLog set ");
				strSql.Append(" Id = @Id , ");
				strSql.Append(" ManufacturersId = @ManufacturersId , ");
				strSql.Append(" CustomerId = @CustomerId , ");
				strSql.Append(" SendTime = @SendTime , ");
				strSql.Append(" SendContent = @SendContent , ");
				strSql.Append(" Received = @Received , ");
				strSql.Append(" Result = @Result , ");
				strSql.Append(" State = @State , ");
				strSql.Append(" Times = @Times , ");
				strSql.Append(" Description = @Description , ");
				strSql.Append(" ActionCode = @ActionCode , ");
				strSql.Append(" ActionName = @ActionName  ");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");

				SqlParameter[] parameters = {
					                            new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					                            new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					                            new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					                            new SqlParameter("@SendTime", SqlDbType.DateTime),
					                            new SqlParameter("@SendContent", SqlDbType.VarChar,500),
					                            new SqlParameter("@Received", SqlDbType.VarChar,50),
					                            new SqlParameter("@Result", SqlDbType.VarChar,50),
					                            new SqlParameter("@State", SqlDbType.Int,4),
					                            new SqlParameter("@Times", SqlDbType.Int,4),
					                            new SqlParameter("@Description", SqlDbType.VarChar,50),
					                            new SqlParameter("@ActionCode", SqlDbType.VarChar,50),
					                            new SqlParameter("@ActionName", SqlDbType.VarChar,50)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.CustomerId;
				parameters[3].Value = model.SendTime;
				parameters[4].Value = model.SendContent;
				parameters[5].Value = model.Received;
				parameters[6].Value = model.Result;
				parameters[7].Value = model.State;
				parameters[8].Value = model.Times;
				parameters[9].Value = model.Description;
				parameters[10].Value = model.ActionCode;
				parameters[11].Value = model.ActionName;

				// False when no row has model.Id, as well as on failure.
				if(ExecuteSqlTran(tran,strSql.ToString(),parameters)>0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
                return false;
			}
		}



        /// <summary>
        /// 更新一条数据,通过sql语句
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Delegates with a null transaction.
            return Update(setAttSql, where, null);
        }

        /// <summary>
        /// 更新一条数据,通过sql语句
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            // Formats the raw SET list and where text into one statement, for example "State = 1"
            // and "Times > 3" giving "UPDATE SMSLog  SET State = 1 WHERE Times > 3". An empty
            // where leaves a bare WHERE, which fails and returns false.
            try
            {
                string strSql = String.Format("UPDATE SMSLog  SET {0} WHERE {1}",setAttSql,where);

                // The two-argument ExecuteSqlTran overload is used because the statement carries
                // no parameters; true means at least one row changed.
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
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool  Delete(Guid Id)
        {
            return Delete(Id,null);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
		{
			
			// Removes the row with the given Id; false when nothing matched or the statement
			// failed.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from SMSLog ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
				parameters[0].Value = Id;

				if(ExecuteSqlTran(tran,strSql.ToString(),parameters)>0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
                return false;
			}
		}


        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool  DeleteList(string ids)
        {
            return DeleteList(ids,null);
        }

        /// <summary>
        ///  批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
            // The ids string goes inside "in (...)" unchanged, so each GUID must be written as a
            // quoted SQL literal and separated by commas; an empty string yields "in ()" and the
            // call returns false.
            try
            {
                StringBuilder strSql=new StringBuilder();
                strSql.Append("delete from SMSLog ");
                strSql.Append(" where ID in ("+ids+")  ");

                // True when any listed row was removed, even if some ids matched nothing.
                if(ExecuteSqlTran(tran,strSql.ToString())>0)
                {
                   return true;
                }
                else
                {
                   return false;
                }
             }
             catch(Exception ex)
             {
               ExceptionHandler.HandleException(ex);
               return false;
             }
		}

        /// <summary>
        /// 通过条件批量删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
          return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 通过条件批量删除
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            // Returns how many rows the raw where text removed; 0 is returned both for no matches
            // and after a caught exception.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SMSLog ");
                strSql.Append(string.Format(string.Format(" where {0} ",where)));
               return ExecuteSqlTran(tran, strSql.ToString());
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
		public virtual BraveRel.Model.SMSLog GetModel(Guid Id)
		{
			
			// Loads one SMSLog row by Id into a new model, returning null when no row matches or
			// the query throws.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select Id, ManufacturersId, CustomerId, SendTime, SendContent, Received, Result, State, Times, Description, ActionCode, ActionName  ");
						strSql.Append("  from SMSLog ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
				parameters[0].Value = Id;


				BraveRel.Model.SMSLog model = new BraveRel.Model.SMSLog();
				DataSet ds = Query(strSql.ToString(),parameters);
				if(ds.Tables[0].Rows.Count>0)
				{
					// SQL NULL reads as DBNull, whose text is empty, so NULL columns are skipped
					// and keep the model's defaults.
					if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
					{
						model.Id= Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
					}
					if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId= Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["CustomerId"].ToString()!="")
					{
						model.CustomerId= Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["SendTime"].ToString()!="")
					{
						model.SendTime=DateTime.Parse(ds.Tables[0].Rows[0]["SendTime"].ToString());
					}
					// Text columns are copied without a check, so a NULL SendContent, Received,
					// Result, Description, ActionCode or ActionName becomes an empty string.
					model.SendContent=ds.Tables[0].Rows[0]["SendContent"].ToString();
					model.Received=ds.Tables[0].Rows[0]["Received"].ToString();
					model.Result=ds.Tables[0].Rows[0]["Result"].ToString();
					if(ds.Tables[0].Rows[0]["State"].ToString()!="")
					{
						model.State=int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
					}
					if(ds.Tables[0].Rows[0]["Times"].ToString()!="")
					{
						model.Times=int.Parse(ds.Tables[0].Rows[0]["Times"].ToString());
					}
					model.Description=ds.Tables[0].Rows[0]["Description"].ToString();
					model.ActionCode=ds.Tables[0].Rows[0]["ActionCode"].ToString();
					model.ActionName=ds.Tables[0].Rows[0]["ActionName"].ToString();
					return model;
				}
				else
				{
					// No matching row gives null, so callers must test for null before using the
					// result.
					return null;
				}
			}
			catch(Exception ex)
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
            
            // Returns every column of the matching rows, or the whole table when strWhere is
            // blank; null on failure, including a null strWhere.
            try
            {
                StringBuilder strSql=new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM SMSLog ");
                if(strWhere.Trim()!="")
                {
                    strSql.Append(" where "+strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch(Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere,string orderBy)
        {
            try
            {
                StringBuilder strSql=new StringBuilder();
                strSql.Append("select ");
                // Zero or a negative top leaves out the TOP clause, returning all matching rows.
                if(top>0)
                {
                    strSql.Append(" top "+top.ToString());
                }
                strSql.Append(" "+fileNames+" FROM  SMSLog ");
                if(strWhere.Trim()!="")
                {
                    strSql.Append(" where "+strWhere);
                }
                // The ORDER BY clause is always added, so orderBy must be a non-empty sort
                // expression such as "SendTime desc"; fileNames is a raw column list placed before
                // FROM.
                strSql.Append(" order by "+orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch(Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary> 
        public virtual DataTable GetList(string strWhere , string orderBy, int pageSize,int pageIndex,out int Counts)
        {
           
            try
            {
                // Paging is delegated to the inherited GetListByPager with this table and all
                // columns, and the total match count returns through Counts.
                return GetListByPager("SMSLog", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // The out parameter must be assigned on every path, so failure reports zero rows
                // along with the null table.
                Counts = 0;
                return null;
            }
        }


        /// <summary>
        /// 获得数据列表
        /// </summary> 
        public virtual DataTable GetList(string fldName,string strWhere , string orderBy, int pageSize, int pageIndex, out int Counts)
        {
           
            try
            {
                // Same paging call with a caller-supplied column list instead of "*".
                return GetListByPager("SMSLog", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
       

    }
}
