/*
 * Maps rows of the YopEnterpriseRegisterResult table to BraveRel.Model.YopEnterpriseRegisterResult
 * objects. Each method builds its SQL and runs it through the BaseDal helpers Exists,
 * ExecuteSqlTran, Query and GetListByPager. Key-based methods bind YopId as a uniqueidentifier
 * parameter, while the string-taking methods paste caller text straight into the statement. Each
 * write method without a transaction argument forwards null to its transaction-taking overload, so
 * callers can either enlist several writes in one SqlTransaction or run a single write. Each
 * SQL-building method catches exceptions, passes them to ExceptionHandler.HandleException and
 * returns false, zero or null instead of throwing.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;

namespace BraveRel.DAL
{
	///<summary>
	///数据访问类
	///表名称 YopEnterpriseRegisterResult
	///</summary>
	public partial class YopEnterpriseRegisterResult : BaseDal
	{
		///<summary>
        ///构造方法
        ///</summary>
        public YopEnterpriseRegisterResult()
            : base(null)
        {
        }

        /// <summary>
        /// Passes the given database name to BaseDal; the parameterless constructor passes null
        /// instead.
        /// </summary>
        public YopEnterpriseRegisterResult(string dbname)
            : base(dbname)
        {
        }

		///<summary>
		///是否存在该记录
		///</summary>
		public virtual bool Exists(Guid YopId, SqlTransaction tran = null)
		{          
			 // Counts the rows whose YopId matches and hands that count query, with the optional
			 // transaction, to the base class's Exists overload; tran defaults to null, so callers
			 // outside a transaction can omit it.
			 try
			 {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from YopEnterpriseRegisterResult");
				strSql.Append(" where ");
					strSql.Append(" YopId = @YopId  ");
  			    SqlParameter[] parameters = {
					new SqlParameter("@YopId", SqlDbType.UniqueIdentifier,16)	};
					// Size 16 matches the byte length of a Guid.
					parameters[0].Value = YopId;
			  			  
				return this.Exists(tran, strSql.ToString(),parameters);
			 }
             catch (Exception ex)
             {
				// Any failure, such as a lost connection, is reported through ExceptionHandler and
				// reaches the caller as false, the same answer as a missing row.
				ExceptionHandler.HandleException(ex);
				return false;
             }			
		}

		///<summary>
		///是否存在该记录
		///</summary>
		public virtual bool Exists(string where)
		{          
			 try
			 {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from YopEnterpriseRegisterResult");
				// A blank where checks the whole table, and a null where throws on Trim and is
				// turned into false by the catch.
				if (where.Trim() != "")
				{
					// The condition is appended as-is, so it must be valid T-SQL for this table,
					// for example "State = 1".
					strSql.Append(" where " + where);
				}
				// No one-argument string overload fits two arguments, so this call reaches the
				// BaseDal Exists overload that takes SQL text and parameters, here with null
				// parameters.
				return this.Exists(strSql.ToString(), null);
			 }
             catch (Exception ex)
             {
				ExceptionHandler.HandleException(ex);
                return false;
             }			
		}

        #region  保存：增加、修改等等

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.YopEnterpriseRegisterResult model)
		{
			return this.Add(model,null); 
		} 
		
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.YopEnterpriseRegisterResult model, SqlTransaction tran)
		{          
			 try
			 {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("insert into YopEnterpriseRegisterResult(");			
				// Every column is inserted, including YopId, so the caller must set the key on the
				// model. The column list must stay in step with the values list and the parameter
				// array below.
				strSql.Append("YopId,ReturnCode,ReturnMsg,ParentMerchantNo,MerchantNo,Requestno,ExternalId,State");
				strSql.Append(") values (");
				strSql.Append("@YopId,@ReturnCode,@ReturnMsg,@ParentMerchantNo,@MerchantNo,@Requestno,@ExternalId,@State");
				strSql.Append(") ");
             	// Size -1 on ReturnMsg maps to nvarchar(max); the other text parameters carry the
             	// declared lengths 64 and 128.
             	SqlParameter[] parameters = {
					new SqlParameter("@YopId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ReturnCode", SqlDbType.NVarChar,64),
					new SqlParameter("@ReturnMsg", SqlDbType.NVarChar,-1),
					new SqlParameter("@ParentMerchantNo", SqlDbType.NVarChar,64),
					new SqlParameter("@MerchantNo", SqlDbType.NVarChar,64),
					new SqlParameter("@Requestno", SqlDbType.NVarChar,64),
					new SqlParameter("@ExternalId", SqlDbType.NVarChar,128),
					new SqlParameter("@State", SqlDbType.Bit,1)};
				
				// Values are assigned by array index, so reordering the parameter array means
				// renumbering these assignments.
				parameters[0].Value = model.YopId;
				parameters[1].Value = model.ReturnCode;
				parameters[2].Value = model.ReturnMsg;
				parameters[3].Value = model.ParentMerchantNo;
				parameters[4].Value = model.MerchantNo;
				parameters[5].Value = model.Requestno;
                parameters[6].Value = model.ExternalId;
                parameters[7].Value = model.State;
				// Any positive result from ExecuteSqlTran counts as success; zero or less gives
				// false.
				if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters)>0)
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
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.YopEnterpriseRegisterResult model)
		{
			return this.Update(model,null); 
		} 
		
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.YopEnterpriseRegisterResult model, SqlTransaction tran)
		{             
			 try
			 {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("update YopEnterpriseRegisterResult set ");
					// YopId is set to the same value it is matched on, so this method never
					// changes a row's key.
					strSql.Append(" YopId = @YopId , ");
					strSql.Append(" ReturnCode = @ReturnCode , ");
					strSql.Append(" ReturnMsg = @ReturnMsg , ");
					strSql.Append(" ParentMerchantNo = @ParentMerchantNo , ");
					strSql.Append(" MerchantNo = @MerchantNo , ");
					strSql.Append(" Requestno = @Requestno , ");
					strSql.Append(" ExternalId = @ExternalId,  ");
					// All columns are written from the model, so to change only some fields, load
					// the row with GetModel first and edit that model.
					strSql.Append(" State = @State  ");
			    strSql.Append(" where ");
					strSql.Append(" YopId = @YopId  ");
                SqlParameter[] parameters = {
					new SqlParameter("@YopId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ReturnCode", SqlDbType.NVarChar,64),
					new SqlParameter("@ReturnMsg", SqlDbType.NVarChar,-1),
					new SqlParameter("@ParentMerchantNo", SqlDbType.NVarChar,64),
					new SqlParameter("@MerchantNo", SqlDbType.NVarChar,64),
					new SqlParameter("@Requestno", SqlDbType.NVarChar,64),
					new SqlParameter("@ExternalId", SqlDbType.NVarChar,128),
					new SqlParameter("@State", SqlDbType.Bit,1)};
						parameters[0].Value = model.YopId;
						parameters[1].Value = model.ReturnCode;
						parameters[2].Value = model.ReturnMsg;
						parameters[3].Value = model.ParentMerchantNo;
						parameters[4].Value = model.MerchantNo;
						parameters[5].Value = model.Requestno;
                parameters[6].Value = model.ExternalId;
                parameters[7].Value = model.State;
				// False means either that no row had this YopId or that the statement failed.
				if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters)>0)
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
		/// 更新指定property
		/// </summary>
		public virtual bool Update(string setAttSql,string where)
		{
		    return this.Update( setAttSql ,where,null);
		}
		
		/// <summary>
		/// 更新指定property
		/// </summary>
		public virtual bool Update(string setAttSql,string where,SqlTransaction tran)
		{
			 try
			 {
				// Both fragments are formatted into the statement unchanged. For example,
				// setAttSql "State = 1" with where "MerchantNo = 'A1'" gives: UPDATE
				// YopEnterpriseRegisterResult  SET State = 1 WHERE MerchantNo = 'A1'.
				string updateSql = string.Format("UPDATE YopEnterpriseRegisterResult  SET {0} WHERE {1}",setAttSql , where );
				// True as soon as any row changes; the result cannot tell one updated row from
				// many.
				if (this.ExecuteSqlTran(tran, updateSql)>0)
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
		public virtual bool Delete(Guid YopId)
		{
			
			return this.Delete(YopId,null);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Guid YopId,SqlTransaction tran)
		{
			
			 try
			 {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from YopEnterpriseRegisterResult ");
					strSql.Append(" where YopId=@YopId ");

							SqlParameter[] parameters = {
					new SqlParameter("@YopId", SqlDbType.UniqueIdentifier,16)			};
							parameters[0].Value = YopId;


				// False covers both a key with no row and a failed delete.
				if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters)>0)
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
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			return this.DeleteList(ids,null); 
		} 
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			
			 try
			 {
		       StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from YopEnterpriseRegisterResult ");
  				// ids goes inside IN (...) unchanged. Because YopId is a uniqueidentifier, each
  				// value must be a quoted Guid string, with commas between values. True means at
  				// least one listed row was deleted, not all of them.
  				strSql.Append(" where YopId in ("+ids+")  ");
   			   if (this.ExecuteSqlTran(tran, strSql.ToString())>0)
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
		///  根据条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return this.DeleteByWhere(where,null);
		}		

		/// <summary>
		///  根据条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where,SqlTransaction tran)
		{
			
			 try
			 {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from YopEnterpriseRegisterResult ");
				strSql.Append (string.Format(@" where {0} ",where));
				
				// Unlike DeleteList, this returns the raw count from ExecuteSqlTran. A failure
				// returns 0, which looks the same as no matching rows.
				return this.ExecuteSqlTran(tran, strSql.ToString());
			 }
            catch (Exception ex)
            {
				ExceptionHandler.HandleException(ex);
				return 0;
            }		
		}	
		
		#endregion


		#region  ExtensionMethod
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.YopEnterpriseRegisterResult GetModel(Guid YopId)
		{
			
			try{
				StringBuilder strSql=new StringBuilder();
				// The columns are named explicitly so the code below can read the row by column
				// name.
				strSql.Append("select YopId, ReturnCode, ReturnMsg, ParentMerchantNo, MerchantNo, Requestno, ExternalId ,State ");
				strSql.Append("  from YopEnterpriseRegisterResult ");
				strSql.Append(" where YopId=@YopId ");

						SqlParameter[] parameters = {
					new SqlParameter("@YopId", SqlDbType.UniqueIdentifier,16)			};
						parameters[0].Value = YopId;


				// The model is created before the query but is returned only when a row is found;
				// otherwise the method returns null.
				BraveRel.Model.YopEnterpriseRegisterResult model =new BraveRel.Model.YopEnterpriseRegisterResult();
				DataSet ds = this.Query(strSql.ToString(),parameters);
				
				if (ds.Tables[0].Rows.Count > 0)
				{
										// A NULL column reads as an empty string through
										// DBNull.ToString. This check skips Guid.Parse, which
										// would throw on empty text, and leaves YopId at its
										// default.
										if(ds.Tables[0].Rows[0]["YopId"].ToString()!="")
					{
						model.YopId = Guid.Parse(ds.Tables[0].Rows[0]["YopId"].ToString());
					}
						// Text columns are copied through ToString, so NULL values become empty
						// strings rather than null.
						model.ReturnCode = ds.Tables[0].Rows[0]["ReturnCode"].ToString();
						model.ReturnMsg = ds.Tables[0].Rows[0]["ReturnMsg"].ToString();
						model.ParentMerchantNo = ds.Tables[0].Rows[0]["ParentMerchantNo"].ToString();
						model.MerchantNo = ds.Tables[0].Rows[0]["MerchantNo"].ToString();
						model.Requestno = ds.Tables[0].Rows[0]["Requestno"].ToString();
						model.ExternalId = ds.Tables[0].Rows[0]["ExternalId"].ToString();
                    // A NULL State is skipped and leaves the model's default value.
                    if (ds.Tables[0].Rows[0]["State"].ToString() != "")
                    {
                        // A bit column's value prints as "True" or "False", which the lower-case
                        // test matches; "1" is also accepted, and any other text sets false.
                        if ((ds.Tables[0].Rows[0]["State"].ToString() == "1") || (ds.Tables[0].Rows[0]["State"].ToString().ToLower() == "true"))
                        {
                            model.State = true;
                        }
                        else
                        {
                            model.State = false;
                        }
                    }
					return model;
				}
				else
				{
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
			
			try{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM YopEnterpriseRegisterResult ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}

				// Only the first table of the returned DataSet is used. A null strWhere throws on
				// Trim, and the catch returns null.
				return this.Query(strSql.ToString()).Tables[0];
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
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
			
			try{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select ");
				// A top of 0 or below leaves out the TOP clause, so every matching row is
				// returned.
				if(top>0){
					strSql.Append(" top "+top);
				}
				// fileNames is the column list, such as "*" or "YopId,State".
				strSql.Append(" "+fileNames + " FROM  YopEnterpriseRegisterResult ");
				if(strWhere.Trim()!=""){
					strSql.Append(" where "+strWhere);
				}
				// ORDER BY is always added, so orderBy must name at least one column. For example,
				// top 10, fileNames "YopId,State", strWhere "State=1" and orderBy "YopId" build:
				// select  top 10 YopId,State FROM  YopEnterpriseRegisterResult  where State=1
				// order by YopId.
				strSql.Append(" order by "+orderBy);

				return this.Query(strSql.ToString()).Tables[0];
			}
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }				
		}
		
		/// <summary>
		/// 分页获取列表，请注意，这里采用排序字段和主键来进行分页的，请确认你的排序字段数据没有相同的！
		/// </summary>
		/// <param name="strWhere">条件</param>
		/// <param name="orderBy">排序字符串</param>
		/// <param name="pageSize">每页数量</param>
		/// <param name="pageIndex">当前页</param>
		/// <param name="Counts">总记录数</param>
		public virtual DataTable GetList(string strWhere,string orderBy,int pageSize, int pageIndex, out int Counts)
		{
			try{
                // Selects all columns and leaves paging and the total count to GetListByPager,
                // passing this table's name.
                return this.GetListByPager("YopEnterpriseRegisterResult", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts is an out parameter, so it must be assigned before leaving through the
                // catch; 0 together with null marks the failure.
                Counts = 0;
                return null;
            }				
		}
		
		/// <summary>
		/// 分页获取列表，请注意，这里采用排序字段和主键来进行分页的，请确认你的排序字段数据没有相同的！
		/// </summary>
		/// <param name="fldName">目标列</param>
		/// <param name="strWhere">条件</param>
		/// <param name="orderBy">排序字符串</param>
		/// <param name="pageSize">每页数量</param>
		/// <param name="pageIndex">当前页</param>
		/// <param name="Counts">总记录数</param>
		public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			try{
				// Works like the overload above, except that fldName chooses the columns.
				return this.GetListByPager("YopEnterpriseRegisterResult", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }				
		}


		#endregion  ExtensionMethod
		
	}
}
