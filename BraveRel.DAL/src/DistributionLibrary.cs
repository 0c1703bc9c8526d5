/*
 * Data access for the DistributionLibrary table, built on BaseDal. Each public method builds a SQL
 * Server statement, either filling typed SqlParameter values from a
 * BraveRel.Model.DistributionLibrary entity or pasting in clause text from the caller. It then
 * runs that statement through the inherited Exists, ExecuteSqlTran, Query or GetListByPager
 * helpers. Write methods come in pairs: the short overload forwards a null SqlTransaction to the
 * longer one, so a caller who wants several writes in one transaction uses the longer form. Each
 * method that runs SQL catches exceptions, hands them to ExceptionHandler.HandleException and
 * returns false, 0 or null instead of rethrowing. As a result, a failed call looks the same to the
 * caller as "not found" or "nothing changed".
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{	
	/// <summary>
	/// 数据访问类:
	/// </summary>
	public class DistributionLibrary:BaseDal
	{
        /// <summary>
        /// 构造函数
        /// </summary>
        public DistributionLibrary()
            : base(null)
        { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbname"></param>
        public DistributionLibrary(string dbname)
            : base(dbname)
        { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
            // Counts rows whose Id matches, passing the id as a BigInt parameter. The optional
            // transaction is forwarded to the base Exists together with the SQL and parameters.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from DistributionLibrary");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (System.Exception ex)
            {
                // The exception is logged and reported as false, so a caller cannot tell a
                // database error from a missing row.
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}


        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // Counts rows matching a raw SQL condition pasted after WHERE. A blank or
            // whitespace-only condition drops the WHERE, so the whole table is counted. A null
            // condition throws on Trim inside the try, and the call returns false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from DistributionLibrary");
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                // The condition is already part of the SQL string, and this overload takes no
                // transaction.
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
		public virtual bool Add(BraveRel.Model.DistributionLibrary model)
		{
			// Forwards with a null transaction to the two-argument Add.
			return  Add(model,null);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.DistributionLibrary model, SqlTransaction tran)
		{
            // Inserts every column including Id, so the key comes from the caller's model. The
            // column list and the placeholder list must line up one to one. Each Value assignment
            // below also relies on the array index pointing at the parameter with the matching
            // name.
            try
            {
			    StringBuilder strSql=new StringBuilder();
			    strSql.Append("insert into DistributionLibrary(");
			    strSql.Append("Id,ManufacturersId,QuarazoDataId,DistributionType,ImgSource,ImgPath,QRCodePath,PosterModule,PosterContent,CompositePath,IsAudit,GatherInfo,Release,Creater,CreateTime,Modifier,UpdateTime");
			    strSql.Append(") values (");
			    strSql.Append("@Id,@ManufacturersId,@QuarazoDataId,@DistributionType,@ImgSource,@ImgPath,@QRCodePath,@PosterModule,@PosterContent,@CompositePath,@IsAudit,@GatherInfo,@Release,@Creater,@CreateTime,@Modifier,@UpdateTime");
			    strSql.Append(") ");        
			    
			    // Declared types and sizes: PosterContent is NVarChar of 2000, GatherInfo is
			    // VarChar of 255, and ImgPath, QRCodePath and CompositePath are VarChar of 50.
			    SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@DistributionType", SqlDbType.Int,4),
					new SqlParameter("@ImgSource", SqlDbType.Int,4),
					new SqlParameter("@ImgPath", SqlDbType.VarChar,50),
					new SqlParameter("@QRCodePath", SqlDbType.VarChar,50),
					new SqlParameter("@PosterModule", SqlDbType.BigInt,8),
					new SqlParameter("@PosterContent", SqlDbType.NVarChar,2000),
					new SqlParameter("@CompositePath", SqlDbType.VarChar,50),
					new SqlParameter("@IsAudit", SqlDbType.Bit,1),
					new SqlParameter("@GatherInfo", SqlDbType.VarChar,255),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Modifier", SqlDbType.VarChar,50),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime)};
			    // Indexes 0 to 16 follow the declaration order above. A new column must be added
			    // at the same position in the column list, the placeholders, the array and these
			    // assignments, or later values land in the wrong parameter.
			    parameters[0].Value = model.Id;
			    parameters[1].Value = model.ManufacturersId;
			    parameters[2].Value = model.QuarazoDataId;
			    parameters[3].Value = model.DistributionType;
			    parameters[4].Value = model.ImgSource;
			    parameters[5].Value = model.ImgPath;
			    parameters[6].Value = model.QRCodePath;
			    parameters[7].Value = model.PosterModule;
			    parameters[8].Value = model.PosterContent;
			    parameters[9].Value = model.CompositePath;
			    parameters[10].Value = model.IsAudit;
			    parameters[11].Value = model.GatherInfo;
			    parameters[12].Value = model.Release;
			    parameters[13].Value = model.Creater;
			    parameters[14].Value = model.CreateTime;
			    parameters[15].Value = model.Modifier;
			    parameters[16].Value = model.UpdateTime;
			    
            			    
                // Success means the base ExecuteSqlTran reported at least one affected row. A
                // result of 0 or less becomes false.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                // The exception is logged and turned into false, which is the same result as an
                // insert that touched no rows.
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}
		
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.DistributionLibrary model)
		{
			// Forwards with a null transaction to the two-argument Update.
			return Update(model, null);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.DistributionLibrary model, SqlTransaction tran)
        {
            // Rewrites every column except CreateTime for the row whose Id matches, so the stored
            // creation time is kept. Id is set to its own value because the single @Id parameter
            // feeds both the SET and the WHERE.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update DistributionLibrary set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" QuarazoDataId = @QuarazoDataId , ");
                strSql.Append(" DistributionType = @DistributionType , ");
                strSql.Append(" ImgSource = @ImgSource , ");
                strSql.Append(" ImgPath = @ImgPath , ");
                strSql.Append(" QRCodePath = @QRCodePath , ");
                strSql.Append(" PosterModule = @PosterModule , ");
                strSql.Append(" PosterContent = @PosterContent , ");
                strSql.Append(" CompositePath = @CompositePath , ");
                strSql.Append(" IsAudit = @IsAudit , ");
                strSql.Append(" GatherInfo = @GatherInfo , ");
                strSql.Append(" Release = @Release , ");
                strSql.Append(" Creater = @Creater , ");
                strSql.Append(" Modifier = @Modifier , ");
                strSql.Append(" UpdateTime = @UpdateTime  ");

                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // This array has 16 entries instead of Add's 17 because @CreateTime is left out.
                // From Modifier on, each index is one lower than in Add: Modifier is 14 here but
                // 15 in Add, and UpdateTime is 15 here but 16 in Add.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@DistributionType", SqlDbType.Int,4),
					new SqlParameter("@ImgSource", SqlDbType.Int,4),
					new SqlParameter("@ImgPath", SqlDbType.VarChar,50),
					new SqlParameter("@QRCodePath", SqlDbType.VarChar,50),
					new SqlParameter("@PosterModule", SqlDbType.BigInt,8),
					new SqlParameter("@PosterContent", SqlDbType.NVarChar,2000),
					new SqlParameter("@CompositePath", SqlDbType.VarChar,50),
					new SqlParameter("@IsAudit", SqlDbType.Bit,1),
					new SqlParameter("@GatherInfo", SqlDbType.VarChar,255),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@Modifier", SqlDbType.VarChar,50),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.QuarazoDataId;
                parameters[3].Value = model.DistributionType;
                parameters[4].Value = model.ImgSource;
                parameters[5].Value = model.ImgPath;
                parameters[6].Value = model.QRCodePath;
                parameters[7].Value = model.PosterModule;
                parameters[8].Value = model.PosterContent;
                parameters[9].Value = model.CompositePath;
                parameters[10].Value = model.IsAudit;
                parameters[11].Value = model.GatherInfo;
                parameters[12].Value = model.Release;
                parameters[13].Value = model.Creater;
                parameters[14].Value = model.Modifier;
                parameters[15].Value = model.UpdateTime;

                // True only when a row with that Id was updated. An Id with no row gives false
                // without an exception.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Forwards with a null transaction.
            return Update(setAttSql, where, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            // Splices setAttSql and where verbatim into the statement. For example, "IsAudit = 1"
            // and "Id = 7" give UPDATE DistributionLibrary  SET IsAudit = 1 WHERE Id = 7. The
            // WHERE keyword is always written, so an empty where leaves it with no condition after
            // it.
            try
            {
                string sql = string.Format("UPDATE DistributionLibrary  SET {0} WHERE {1}", setAttSql, where);
                // No parameters are passed, so any values must already appear as SQL literals
                // inside the two strings.
                if (ExecuteSqlTran(tran, sql) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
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
            // Deletes the row with the given Id, passed as a BigInt parameter. False means either
            // that no row matched or that an exception was logged.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from DistributionLibrary ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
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
            catch (System.Exception ex)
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
			// Forwards with a null transaction.
			return DeleteList(ids,null);
		}
		 /// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			// ids is pasted between the parentheses of an IN list, so it must be comma-separated
			// SQL literals: "3,5,8" becomes where ID in (3,5,8). An empty string leaves in (), and
			// a null ids is concatenated as empty text.
			try
            {
                StringBuilder strSql=new StringBuilder();
                strSql.Append("delete from DistributionLibrary ");
                strSql.Append(" where ID in ("+ids+")  ");
                // True when at least one listed row was deleted, even if some ids matched nothing.
                if (ExecuteSqlTran(tran,strSql.ToString()) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
		    }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}


        /// <summary>
        /// 根据条件进行删除
        /// </summary>
        /// <param name="where">要进行删除的条件语句，例如：id = 1</param>
        public virtual int DeleteByWhere(string where)
        {
            // Forwards with a null transaction.
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 根据条件进行删除
        /// </summary>
        /// <param name="where">要进行删除的条件语句，例如：id = 1</param>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            // Deletes all rows matching a raw condition and returns how many were removed, unlike
            // the other deletes, which return a bool. A result of 0 covers both no match and a
            // logged exception.
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from DistributionLibrary ");
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.DistributionLibrary GetModel(long Id)
		{
            // Loads the row with the given Id into a new entity. A missing row or any exception
            // gives null rather than an empty entity.
            try
            {
			    StringBuilder strSql=new StringBuilder();
			    strSql.Append("select Id, ManufacturersId, QuarazoDataId, DistributionType, ImgSource, ImgPath, QRCodePath, PosterModule, PosterContent, CompositePath, IsAudit, GatherInfo, Release, Creater, CreateTime, Modifier, UpdateTime  ");
			    strSql.Append("  from DistributionLibrary ");
			    strSql.Append(" where Id=@Id ");
			    SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			    parameters[0].Value = Id;

			    BraveRel.Model.DistributionLibrary model=new BraveRel.Model.DistributionLibrary();
			    // Only Rows[0] of the first table is read; any further rows are ignored.
			    DataSet ds=Query(strSql.ToString(),parameters);
			    if(ds.Tables[0].Rows.Count>0)
			    {
				    // Each non-string column is converted only when its text is non-empty. A
				    // database NULL shows up as an empty string after ToString, so NULL leaves the
				    // property at the new model's default instead of failing in Parse.
				    if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				    {
					    model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				    }
				    if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
				    {
					    model.ManufacturersId= Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
				    }
				    if(ds.Tables[0].Rows[0]["QuarazoDataId"].ToString()!="")
				    {
					    model.QuarazoDataId= Guid.Parse(ds.Tables[0].Rows[0]["QuarazoDataId"].ToString());
				    }
				    if(ds.Tables[0].Rows[0]["DistributionType"].ToString()!="")
				    {
					    model.DistributionType=int.Parse(ds.Tables[0].Rows[0]["DistributionType"].ToString());
				    }
				    if(ds.Tables[0].Rows[0]["ImgSource"].ToString()!="")
				    {
					    model.ImgSource=int.Parse(ds.Tables[0].Rows[0]["ImgSource"].ToString());
				    }
					// String columns are copied without a check, so a NULL arrives as an empty
					// string, not null.
					model.ImgPath=ds.Tables[0].Rows[0]["ImgPath"].ToString();
					model.QRCodePath=ds.Tables[0].Rows[0]["QRCodePath"].ToString();
				    if(ds.Tables[0].Rows[0]["PosterModule"].ToString()!="")
				    {
					    model.PosterModule=long.Parse(ds.Tables[0].Rows[0]["PosterModule"].ToString());
				    }
					model.PosterContent=ds.Tables[0].Rows[0]["PosterContent"].ToString();
					model.CompositePath=ds.Tables[0].Rows[0]["CompositePath"].ToString();
				    // Bit columns are read as text: "1" or any casing of "true" sets the flag, and
				    // any other non-empty text clears it. A bit value read back as a bool prints
				    // "True", which the lowercase comparison matches.
				    if(ds.Tables[0].Rows[0]["IsAudit"].ToString()!="")
				    {
					    if((ds.Tables[0].Rows[0]["IsAudit"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsAudit"].ToString().ToLower()=="true"))
					    {
						    model.IsAudit=true;
					    }
					    else
					    {
						    model.IsAudit=false;
					    }
				    }
					model.GatherInfo=ds.Tables[0].Rows[0]["GatherInfo"].ToString();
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
					model.Creater=ds.Tables[0].Rows[0]["Creater"].ToString();
				    if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
				    {
					    // The datetime is turned into text and parsed back with DateTime.Parse,
					    // both under the current culture.
					    model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
				    }
					model.Modifier=ds.Tables[0].Rows[0]["Modifier"].ToString();
				    if(ds.Tables[0].Rows[0]["UpdateTime"].ToString()!="")
				    {
					    model.UpdateTime=DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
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
                ExceptionHandler.HandleException(ex);
                return null;
            }
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            // Returns all columns of the rows matching a raw condition, or of the whole table when
            // the condition is blank. The result is the first table of the DataSet from Query, or
            // null after a logged exception, including the one a null condition raises in Trim.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM DistributionLibrary ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }

                return Query(strSql.ToString()).Tables[0];
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames, string strWhere,string orderBy)
		{
            // Assembles select [top n] fields FROM DistributionLibrary [where ...] order by ....
            // For example, top 10, fileNames "Id,ImgPath", strWhere "IsAudit = 1" and orderBy "Id
            // desc" give select  top 10 Id,ImgPath FROM  DistributionLibrary  where IsAudit = 1
            // order by Id desc. A top of 0 or less leaves out TOP.
            try
            {
			    StringBuilder strSql=new StringBuilder();
			    strSql.Append("select ");
			    if(top>0)
			    {
				    strSql.Append(" top "+top);
			    }
			    strSql.Append(" "+fileNames+" FROM  DistributionLibrary ");
			    if(strWhere.Trim()!="")
			    {
				    strSql.Append(" where "+strWhere);
			    }
                // ORDER BY is appended unconditionally, so orderBy must name at least one column.
                strSql.Append(" order by " + orderBy);
			    return Query(strSql.ToString()).Tables[0];
            }
            catch (System.Exception ex)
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
                // Paging is left to the base GetListByPager, given this table's name and all
                // columns, which fills Counts. Counts is set to 0 in the catch because an out
                // parameter must be assigned on every path.
                return GetListByPager("DistributionLibrary", "*", strWhere, orderBy, pageSize, pageIndex, out  Counts);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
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
                // Same as the previous overload, except fldName chooses the returned columns
                // instead of "*".
                return GetListByPager("DistributionLibrary", fldName, strWhere, orderBy, pageSize, pageIndex, out  Counts);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

		#endregion  BasicMethod
	}
}
