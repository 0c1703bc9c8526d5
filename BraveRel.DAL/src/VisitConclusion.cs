/*
 * Gives the VisitConclusion table the same add, read, update, delete and list operations as
 * UnitData, except that the key Id is a Guid the caller supplies rather than one the database
 * generates. Short overloads pass a null SqlTransaction to their transactional twins, and all
 * statements run through BaseDal's Exists, ExecuteSqlTran, Query and GetListByPager. Typed methods
 * bind 19 model fields by array index, while the string overloads insert caller-written SQL
 * fragments directly. GetModel maps the first result row itself, field by field. Exceptions go to
 * ExceptionHandler.HandleException and become false, 0 or null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace BraveRel.DAL{
	/// <summary>
	/// 数据访问类:VisitConclusion
	/// </summary>
	public class VisitConclusion : BaseDal
	{
         /// <summary>
         /// Holds the database name given to the second constructor; it stays empty when the
         /// parameterless constructor is used.
         /// </summary>
         public string _dbName="";
        /// <summary>
        /// Passes null as the database name to BaseDal.
        /// </summary>
        public VisitConclusion():base(null)
		{
		}

        /// <summary>
        /// Forwards dbname to BaseDal and also keeps it in _dbName.
        /// </summary>
        public VisitConclusion(string dbname)
            : base(dbname)
        {
            _dbName = dbname;
        }

		#region  BasicMethod

	
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual  bool Exists(System.Guid Id, SqlTransaction tran = null)
		{
			try
			{
			    // Matches on the Guid key. The parameter needs no size because a uniqueidentifier
			    // is fixed at 16 bytes.
			    StringBuilder strSql=new StringBuilder();
			    strSql.Append("select count(1) from VisitConclusion");
			    strSql.Append(" where ");
			    strSql.Append(" Id = @Id  ");

			    SqlParameter[] parameters = {
								new SqlParameter("@Id", SqlDbType.UniqueIdentifier)			};
			    parameters[0].Value = Id;

			    // tran, null by default, is handed to the base Exists together with the SQL and
			    // parameters.
			    return Exists(tran, strSql.ToString(),parameters);
			}
			catch (System.Exception ex)
			{
				// Errors are reported through HandleException and returned as false, which looks
				// the same as a missing record.
				BraveRel.Comm.ExceptionHandler.HandleException(ex);
				return false;
			}
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual  bool Exists(string where)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from VisitConclusion");
				// Blank text counts all rows. Otherwise the fragment is raw SQL: where "IsRemind =
				// 1" gives "select count(1) from VisitConclusion where IsRemind = 1". A null where
				// throws inside the try and returns false.
				if (where.Trim()!="")
				{
					strSql.Append(" where "+where);
				}
				return Exists(strSql.ToString(),null);
			}
			catch (System.Exception ex)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(ex);

				return false;
			}
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual  bool Add(BraveRel.Model.VisitConclusion model)
		{
			// Delegates with a null transaction, as every short write overload here does.
			return Add(model,null);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual   bool Add(BraveRel.Model.VisitConclusion model, SqlTransaction tran)
		{
			try
			{

				StringBuilder strSql=new StringBuilder();
				strSql.Append("insert into VisitConclusion(");
				// Id is in the column list, so the model must already carry its Guid, for example
				// from Guid.NewGuid(), before this call.
				strSql.Append("Id,ManufacturersId,CustomerId,Release,CreateTime,Creater,Modifier,UpdateTime,NextVisitTime,Conclusion,IsRemind,RemindTime,RemindInterval,IntervalUnit,VisitCustomerId,LastRemindTime,QuarazoDataId,CooperationIntention,VisitRecordId ");
				strSql.Append(") values (");
				strSql.Append("@Id,@ManufacturersId,@CustomerId,@Release,@CreateTime,@Creater,@Modifier,@UpdateTime,@NextVisitTime,@Conclusion,@IsRemind,@RemindTime,@RemindInterval,@IntervalUnit,@VisitCustomerId,@LastRemindTime,@QuarazoDataId,@CooperationIntention,@VisitRecordId ");
				strSql.Append(") ");

				// Parameter order matches the column list above, and values are assigned by the
				// same index below, so adding a column means changing all three lists together.
				// Conclusion has a declared size of 150, and SqlClient sends at most that many
				// characters of a longer value.
				SqlParameter[] parameters = {
					 new SqlParameter("@Id", SqlDbType.UniqueIdentifier) ,            
                        new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16) ,            
                        new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16) ,            
                        new SqlParameter("@Release", SqlDbType.Bit,1) ,            
                        new SqlParameter("@CreateTime", SqlDbType.DateTime) ,            
                        new SqlParameter("@Creater", SqlDbType.UniqueIdentifier) ,            
                        new SqlParameter("@Modifier", SqlDbType.UniqueIdentifier) ,            
                        new SqlParameter("@UpdateTime", SqlDbType.DateTime) ,            
                        new SqlParameter("@NextVisitTime", SqlDbType.DateTime) ,            
                        new SqlParameter("@Conclusion", SqlDbType.NVarChar,150) ,            
                        new SqlParameter("@IsRemind", SqlDbType.Bit,1) ,            
                        new SqlParameter("@RemindTime", SqlDbType.DateTime) ,            
                        new SqlParameter("@RemindInterval", SqlDbType.Int) ,            
                        new SqlParameter("@IntervalUnit", SqlDbType.Int) ,            
                        new SqlParameter("@VisitCustomerId", SqlDbType.UniqueIdentifier) ,            
                        new SqlParameter("@LastRemindTime", SqlDbType.DateTime) ,            
                        new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier) ,            
                        new SqlParameter("@CooperationIntention", SqlDbType.Int) ,            
                        new SqlParameter("@VisitRecordId", SqlDbType.UniqueIdentifier)             };
            // Indices 0 to 18 follow the declaration order of the parameters above.
            parameters[0].Value = model.Id;
            parameters[1].Value = model.ManufacturersId;
            parameters[2].Value = model.CustomerId;
            parameters[3].Value = model.Release;
            parameters[4].Value = model.CreateTime;
            parameters[5].Value = model.Creater;
            parameters[6].Value = model.Modifier;
            parameters[7].Value = model.UpdateTime;
            parameters[8].Value = model.NextVisitTime;
            parameters[9].Value = model.Conclusion;
            parameters[10].Value = model.IsRemind;
            parameters[11].Value = model.RemindTime;
            parameters[12].Value = model.RemindInterval;
            parameters[13].Value = model.IntervalUnit;
            parameters[14].Value = model.VisitCustomerId;
            parameters[15].Value = model.LastRemindTime;
            parameters[16].Value = model.QuarazoDataId;
            parameters[17].Value = model.CooperationIntention;
            parameters[18].Value = model.VisitRecordId;

            // Returns true only if ExecuteSqlTran reports at least one affected row.
            if (ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
            {
                return true;
            }
			return false;
			}
			catch(System.Exception ex)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(ex);
				return false;
			}
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual  bool Update(BraveRel.Model.VisitConclusion model)
		{
			return Update(model,null);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual   bool Update(BraveRel.Model.VisitConclusion model, SqlTransaction tran)
		{
			try
			{

				StringBuilder strSql=new StringBuilder();
				strSql.Append("update VisitConclusion set ");
				// Id is set from @Id, the same value used in the WHERE, so the key is written back
				// unchanged while every other column is overwritten from the model.
				strSql.Append(" Id = @Id , ");
				strSql.Append(" ManufacturersId = @ManufacturersId , ");
				strSql.Append(" CustomerId = @CustomerId , ");
				strSql.Append(" Release = @Release , ");
				strSql.Append(" CreateTime = @CreateTime , ");
				strSql.Append(" Creater = @Creater , ");
				strSql.Append(" Modifier = @Modifier , ");
				strSql.Append(" UpdateTime = @UpdateTime , ");
				strSql.Append(" NextVisitTime = @NextVisitTime , ");
				strSql.Append(" Conclusion = @Conclusion , ");
				strSql.Append(" IsRemind = @IsRemind , ");
				strSql.Append(" RemindTime = @RemindTime , ");
				strSql.Append(" RemindInterval = @RemindInterval , ");
				strSql.Append(" IntervalUnit = @IntervalUnit , ");
				strSql.Append(" VisitCustomerId = @VisitCustomerId , ");
				strSql.Append(" LastRemindTime = @LastRemindTime , ");
				strSql.Append(" QuarazoDataId = @QuarazoDataId , ");
				strSql.Append(" CooperationIntention = @CooperationIntention , ");
				strSql.Append(" VisitRecordId = @VisitRecordId  ");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");

				// These are the same 19 parameters as in Add. @Id serves both the SET list and the
				// WHERE clause, so it is declared only once.
				SqlParameter[] parameters = {
					 new SqlParameter("@Id", SqlDbType.UniqueIdentifier) ,            
                        new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16) ,            
                        new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16) ,            
                        new SqlParameter("@Release", SqlDbType.Bit,1) ,            
                        new SqlParameter("@CreateTime", SqlDbType.DateTime) ,            
                        new SqlParameter("@Creater", SqlDbType.UniqueIdentifier) ,            
                        new SqlParameter("@Modifier", SqlDbType.UniqueIdentifier) ,            
                        new SqlParameter("@UpdateTime", SqlDbType.DateTime) ,            
                        new SqlParameter("@NextVisitTime", SqlDbType.DateTime) ,            
                        new SqlParameter("@Conclusion", SqlDbType.NVarChar,150) ,            
                        new SqlParameter("@IsRemind", SqlDbType.Bit,1) ,            
                        new SqlParameter("@RemindTime", SqlDbType.DateTime) ,            
                        new SqlParameter("@RemindInterval", SqlDbType.Int) ,            
                        new SqlParameter("@IntervalUnit", SqlDbType.Int) ,            
                        new SqlParameter("@VisitCustomerId", SqlDbType.UniqueIdentifier) ,            
                        new SqlParameter("@LastRemindTime", SqlDbType.DateTime) ,            
                        new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier) ,            
                        new SqlParameter("@CooperationIntention", SqlDbType.Int) ,            
                        new SqlParameter("@VisitRecordId", SqlDbType.UniqueIdentifier)             };
            parameters[0].Value = model.Id;
            parameters[1].Value = model.ManufacturersId;
            parameters[2].Value = model.CustomerId;
            parameters[3].Value = model.Release;
            parameters[4].Value = model.CreateTime;
            parameters[5].Value = model.Creater;
            parameters[6].Value = model.Modifier;
            parameters[7].Value = model.UpdateTime;
            parameters[8].Value = model.NextVisitTime;
            parameters[9].Value = model.Conclusion;
            parameters[10].Value = model.IsRemind;
            parameters[11].Value = model.RemindTime;
            parameters[12].Value = model.RemindInterval;
            parameters[13].Value = model.IntervalUnit;
            parameters[14].Value = model.VisitCustomerId;
            parameters[15].Value = model.LastRemindTime;
            parameters[16].Value = model.QuarazoDataId;
            parameters[17].Value = model.CooperationIntention;
            parameters[18].Value = model.VisitRecordId;

            // False when no row has this Id, and also when the statement fails.
            if (ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
            {
                return true;
            }
			return false;
			}
			catch(System.Exception ex)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(ex);
				return false;
			}
		}
        /// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual   bool Update(string setAttSql, string where)
		{
			return Update(setAttSql, where, null);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual   bool Update(string setAttSql, string where,SqlTransaction tran)
		{
			try
			{
                // Both fragments are raw SQL: setAttSql "IsRemind = 0" with where
                // "CooperationIntention = 2" gives "UPDATE VisitConclusion  SET IsRemind = 0 WHERE
                // CooperationIntention = 2". A blank where gets no special handling and leaves an
                // incomplete statement.
                string strSql = string.Format("UPDATE VisitConclusion  SET {0} WHERE {1}", setAttSql, where);
                if (ExecuteSqlTran(tran, strSql) > 0)
				{
					return true;
				}
				return false;
			}
			catch (System.Exception ex)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(ex);
				return false;
			}
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual  bool Delete(System.Guid Id)
		{
			return Delete(Id,null);
		}
		
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual   bool Delete(System.Guid Id, SqlTransaction tran)
		{
			try
			{

			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from VisitConclusion ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
						new SqlParameter("@Id", SqlDbType.UniqueIdentifier)			};
			parameters[0].Value = Id;

            // Returns true only when the row with this Guid was removed.
            if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
			{
				return true;
			}
			return false;
			}
			catch (System.Exception ex)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(ex);
				return false;
			}
		}

		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual  bool DeleteList(string ids)
		{
			return DeleteList(ids,null);
		}
				/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual   bool DeleteList(string ids, SqlTransaction tran)
		{
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from VisitConclusion ");
			// ids is pasted inside IN as raw SQL, so each Guid must be written as a quoted string
			// literal, with items separated by commas. A true result means at least one of them
			// was deleted.
			strSql.Append(" where ID in ("+ids+")  ");
						int rows=ExecuteSqlTran(tran,strSql.ToString());
			if (rows > 0)
			{
				return true;
			}
			return false;
			}
			catch (System.Exception ex)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(ex);
				return false;
			}
		}
        /// <summary>
		/// 批量删除数据
		/// </summary>
        public virtual int DeleteByWhere(string where)
		{
			return DeleteByWhere(where,null);
		}

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from VisitConclusion ");
                // where is not checked for blank text. The affected-row count is returned, and an
                // error also gives 0.
                strSql.Append(string.Format(" where {0} ", where));
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (System.Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return 0;
            }
        }


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual  BraveRel.Model.VisitConclusion GetModel(System.Guid Id)
		{

			try
			{
			// Fetches the row with select * and maps it below without a separate row-to-model
			// helper.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select *  ");
			strSql.Append("  from VisitConclusion ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
						new SqlParameter("@Id", SqlDbType.UniqueIdentifier)			};
			parameters[0].Value = Id;


			// The model is created before the query but is returned only when a row is found;
			// otherwise the result is null.
			BraveRel.Model.VisitConclusion model=new BraveRel.Model.VisitConclusion();
			DataSet ds=Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				// Each column is tested only for empty text, which is how DBNull prints, so SQL
				// NULLs leave the model's defaults. The indexer throws for a column missing from
				// the result, and that error is caught and returns null.
				if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					// new Guid accepts the text form a uniqueidentifier prints as, so the key
					// round-trips.
					model.Id= new Guid(ds.Tables[0].Rows[0]["Id"].ToString());
				}
				if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
				{
					model.ManufacturersId= new Guid(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
				}
				if(ds.Tables[0].Rows[0]["QuarazoDataId"].ToString()!="")
				{
					model.QuarazoDataId= new Guid(ds.Tables[0].Rows[0]["QuarazoDataId"].ToString());
				}
				if(ds.Tables[0].Rows[0]["CustomerId"].ToString()!="")
				{
					model.CustomerId= new Guid(ds.Tables[0].Rows[0]["CustomerId"].ToString());
				}
				if(ds.Tables[0].Rows[0]["NextVisitTime"].ToString()!="")
				{
					// DateTime.Parse reads back the text that ToString just produced under the
					// current culture.
					model.NextVisitTime=DateTime.Parse(ds.Tables[0].Rows[0]["NextVisitTime"].ToString());
				}
				// Conclusion is assigned without any test, so a NULL becomes an empty string
				// rather than null.
				model.Conclusion= ds.Tables[0].Rows[0]["Conclusion"].ToString();
				if(ds.Tables[0].Rows[0]["IsRemind"].ToString()!="")
				{
					// A bit column prints as "True" or "False", matched case-insensitively here.
					// "1" covers integer text, and anything else sets false.
					if((ds.Tables[0].Rows[0]["IsRemind"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsRemind"].ToString().ToLower()=="true"))
					{
						model.IsRemind=true;
					}
					else
					{
						model.IsRemind=false;
					}
				}
				if(ds.Tables[0].Rows[0]["RemindTime"].ToString()!="")
				{
					model.RemindTime=DateTime.Parse(ds.Tables[0].Rows[0]["RemindTime"].ToString());
				}
				if(ds.Tables[0].Rows[0]["RemindInterval"].ToString()!="")
				{
					model.RemindInterval=int.Parse(ds.Tables[0].Rows[0]["RemindInterval"].ToString());
				}
				if(ds.Tables[0].Rows[0]["IntervalUnit"].ToString()!="")
				{
					model.IntervalUnit=int.Parse(ds.Tables[0].Rows[0]["IntervalUnit"].ToString());
				}
				if(ds.Tables[0].Rows[0]["VisitCustomerId"].ToString()!="")
				{
					model.VisitCustomerId= new Guid(ds.Tables[0].Rows[0]["VisitCustomerId"].ToString());
				}
				if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
				{
					model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
				}
				if(ds.Tables[0].Rows[0]["UpdateTime"].ToString()!="")
				{
					model.UpdateTime=DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
				}
				if(ds.Tables[0].Rows[0]["LastRemindTime"].ToString()!="")
				{
					model.LastRemindTime=DateTime.Parse(ds.Tables[0].Rows[0]["LastRemindTime"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Creater"].ToString()!="")
				{
					model.Creater= new Guid(ds.Tables[0].Rows[0]["Creater"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Modifier"].ToString()!="")
				{
					model.Modifier= new Guid(ds.Tables[0].Rows[0]["Modifier"].ToString());
				}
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
				if(ds.Tables[0].Rows[0]["CooperationIntention"].ToString()!="")
				{
					model.CooperationIntention=int.Parse(ds.Tables[0].Rows[0]["CooperationIntention"].ToString());
				}
				if(ds.Tables[0].Rows[0]["VisitRecordId"].ToString()!="")
				{
					model.VisitRecordId= new Guid(ds.Tables[0].Rows[0]["VisitRecordId"].ToString());
				}
				return model;
			}
			else
			{
				return null;
			}
			}
			catch (System.Exception ex)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(ex);
				return null;
			}
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual  DataTable GetList(string strWhere)
		{

			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * ");
			strSql.Append(" FROM VisitConclusion ");
			// A blank strWhere returns every row. The first table of the DataSet is returned, or
			// null on any error.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return Query(strSql.ToString()).Tables[0];
			}
			catch (System.Exception ex)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(ex);
				return null;
			}
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual  DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// A top of zero or less drops TOP. For example, top 10, fileNames "*", strWhere
			// "IsRemind = 1" and orderBy "RemindTime" give "select  top 10 * FROM  VisitConclusion
			// where IsRemind = 1 order by RemindTime". orderBy is always appended and must not be
			// empty.
			if(top>0)
			{
				strSql.Append(" top "+top);
			}
			strSql.Append(" "+fileNames+" FROM  VisitConclusion ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by " + orderBy);
			return Query(strSql.ToString()).Tables[0];
			}
			catch (System.Exception ex)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(ex);
				return null;
			}
		}

		/// <summary>
		/// 分页查询数据
		/// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy,
            int pageSize, int pageIndex, out int Counts)
		{
			try
			{
			// Paging over all columns is done by GetListByPager, and Counts receives the total
			// count. On error Counts is set to 0, because an out parameter must be assigned before
			// returning.
			return GetListByPager("VisitConclusion", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (System.Exception ex)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(ex);
				Counts = 0;
				return null;
			}
		}

		/// <summary>
		/// 分页查询数据
		/// </summary>
        public virtual DataTable GetList(string fldName,
            string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			try
			{
            // Same paging, but only the columns named in fldName are returned; the catch sets
            // Counts to 0 for the same out-parameter rule.
            return GetListByPager("VisitConclusion", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (System.Exception ex)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(ex);
				Counts = 0;
				return null;
			}
		}

		#endregion  BasicMethod
	}
}
