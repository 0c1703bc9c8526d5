/*
 * Data access for the ReturnBill table, one return or exchange bill per row keyed by a bigint Id:
 * existence checks, insert, update, delete, single-row load and list queries. Most write methods
 * come in pairs, where the short form calls the long form with a null SqlTransaction; callers that
 * pass their own transaction can group several writes. The id- and model-based forms bind values
 * through SqlParameter arrays, while the string forms splice caller text into the SQL as given.
 * Each method traps exceptions itself or through the overload it calls, reports them to
 * ExceptionHandler and returns false, 0 or null. For most methods a failure therefore looks the
 * same as finding nothing.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
namespace BraveRel.DAL
{	
	/// <summary>
	/// 退/换货单.
	/// </summary>
    public class ReturnBill : BaseDal
	{
        /// <summary>
        /// Passes null to BaseDal as the database name, the same as OrderDataDAL does.
        /// </summary>
        public ReturnBill():base(null)
		{ }

        /// <summary>
        /// dbname is handed to BaseDal unchanged; how it picks the connection is decided there.
        /// </summary>
        public ReturnBill(string dbname):base(dbname)
        { }

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// The count query is parameterized on @Id. Turning the count into true or false is
			// left to the inherited Exists overload, and any exception gives false.
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from ReturnBill");
			strSql.Append(" where ");
						strSql.Append(" Id = @Id  ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			return Exists(tran, strSql.ToString(),parameters);
			}

            catch (Exception ex) 
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
		}
        /// <summary>
        /// Checks with a caller-written condition instead of an id. A blank or whitespace-only
        /// where counts the whole table. A null where throws on Trim, which is caught and gives
        /// false.
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select count(1) from ReturnBill");
            if(where.Trim()!="")
            {
                strSql.Append(" where "+where);
            }
            // No parameters are sent, so the condition must carry its values inline.
            return Exists(strSql.ToString(),null);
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
        public virtual bool Add(BraveRel.Model.ReturnBill model)
		{
            // Short form: the same insert with a null transaction.
            return Add(model, null);
		}
        public virtual bool Add(BraveRel.Model.ReturnBill model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ReturnBill(");
                // The column list, the value list, the 28-entry parameter array and the
                // assignments below line up by position: parameters[0] is Id through
                // parameters[27] for CustomerStaffId. Adding or removing a column means changing
                // all four places in the same order.
                strSql.Append("Id,ReturnNo,ManufacturersId,CustomerId,AddType,IsRelevanceOrder,IsBack,ApprovedPriceTotal,InStockOperId,InStockOperName,ExternalNote,InternalNote,SendCargoDate,LogisticsCompany,LogisticsNo,ReturnLinkman,ReturnPhone,ReturnAddress,DataState,RefundState,FlowState,CreateDate,CreateId,CreateName,LastUpdateDate,LastUpdateId,LastUpdateName,CustomerStaffId");
                strSql.Append(") values (");
                strSql.Append("@Id,@ReturnNo,@ManufacturersId,@CustomerId,@AddType,@IsRelevanceOrder,@IsBack,@ApprovedPriceTotal,@InStockOperId,@InStockOperName,@ExternalNote,@InternalNote,@SendCargoDate,@LogisticsCompany,@LogisticsNo,@ReturnLinkman,@ReturnPhone,@ReturnAddress,@DataState,@RefundState,@FlowState,@CreateDate,@CreateId,@CreateName,@LastUpdateDate,@LastUpdateId,@LastUpdateName,@CustomerStaffId");
                strSql.Append(") ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ReturnNo", SqlDbType.VarChar,50),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AddType", SqlDbType.Int,4),
					new SqlParameter("@IsRelevanceOrder", SqlDbType.Bit,1),
					new SqlParameter("@IsBack", SqlDbType.Bit,1),
					new SqlParameter("@ApprovedPriceTotal", SqlDbType.Decimal,9),
					new SqlParameter("@InStockOperId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@InStockOperName", SqlDbType.VarChar,100),
					new SqlParameter("@ExternalNote", SqlDbType.NVarChar,200),
					new SqlParameter("@InternalNote", SqlDbType.NVarChar,200),
					new SqlParameter("@SendCargoDate", SqlDbType.DateTime),
					new SqlParameter("@LogisticsCompany", SqlDbType.NVarChar,50),
					new SqlParameter("@LogisticsNo", SqlDbType.NVarChar,50),
					new SqlParameter("@ReturnLinkman", SqlDbType.NVarChar,50),
					new SqlParameter("@ReturnPhone", SqlDbType.NVarChar,30),
					new SqlParameter("@ReturnAddress", SqlDbType.NVarChar,100),
					new SqlParameter("@DataState", SqlDbType.Int,4),
					new SqlParameter("@RefundState", SqlDbType.Int,4),
					new SqlParameter("@FlowState", SqlDbType.Int,4),
					new SqlParameter("@CreateDate", SqlDbType.DateTime),
					new SqlParameter("@CreateId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CreateName", SqlDbType.VarChar,100),
					new SqlParameter("@LastUpdateDate", SqlDbType.DateTime),
					new SqlParameter("@LastUpdateId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@LastUpdateName", SqlDbType.VarChar,100),
					new SqlParameter("@CustomerStaffId", SqlDbType.UniqueIdentifier,16)};
                // Id comes from the model and is not generated here, so the caller must assign a
                // unique value before calling. A duplicate key fails inside the try and returns
                // false.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ReturnNo;
                parameters[2].Value = model.ManufacturersId;
                parameters[3].Value = model.CustomerId;
                parameters[4].Value = model.AddType;
                parameters[5].Value = model.IsRelevanceOrder;
                parameters[6].Value = model.IsBack;
                parameters[7].Value = model.ApprovedPriceTotal;
                parameters[8].Value = model.InStockOperId;
                parameters[9].Value = model.InStockOperName;
                parameters[10].Value = model.ExternalNote;
                parameters[11].Value = model.InternalNote;
                parameters[12].Value = model.SendCargoDate;
                parameters[13].Value = model.LogisticsCompany;
                parameters[14].Value = model.LogisticsNo;
                parameters[15].Value = model.ReturnLinkman;
                parameters[16].Value = model.ReturnPhone;
                parameters[17].Value = model.ReturnAddress;
                parameters[18].Value = model.DataState;
                parameters[19].Value = model.RefundState;
                parameters[20].Value = model.FlowState;
                parameters[21].Value = model.CreateDate;
                parameters[22].Value = model.CreateId;
                parameters[23].Value = model.CreateName;
                parameters[24].Value = model.LastUpdateDate;
                parameters[25].Value = model.LastUpdateId;
                parameters[26].Value = model.LastUpdateName;
                parameters[27].Value = model.CustomerStaffId;

                // true only when at least one row was written; a null tran is passed to
                // ExecuteSqlTran as is.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
        public virtual bool Update(BraveRel.Model.ReturnBill model)
		{
            // Short form: the same full-row update with a null transaction.
            return Update(model,null);
		}
        public virtual bool Update(BraveRel.Model.ReturnBill model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update ReturnBill set ");
                // Every column is rewritten with the model's values for the row matched by Id, and
                // Id is set to itself. Fields the caller left at their defaults overwrite the
                // stored values, so a partial change needs the row loaded through GetModel first.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ReturnNo = @ReturnNo , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" AddType = @AddType , ");
                strSql.Append(" IsRelevanceOrder = @IsRelevanceOrder , ");
                strSql.Append(" IsBack = @IsBack , ");
                strSql.Append(" ApprovedPriceTotal = @ApprovedPriceTotal , ");
                strSql.Append(" InStockOperId = @InStockOperId , ");
                strSql.Append(" InStockOperName = @InStockOperName , ");
                strSql.Append(" ExternalNote = @ExternalNote , ");
                strSql.Append(" InternalNote = @InternalNote , ");
                strSql.Append(" SendCargoDate = @SendCargoDate , ");
                strSql.Append(" LogisticsCompany = @LogisticsCompany , ");
                strSql.Append(" LogisticsNo = @LogisticsNo , ");
                strSql.Append(" ReturnLinkman = @ReturnLinkman , ");
                strSql.Append(" ReturnPhone = @ReturnPhone , ");
                strSql.Append(" ReturnAddress = @ReturnAddress , ");
                strSql.Append(" DataState = @DataState , ");
                strSql.Append(" RefundState = @RefundState , ");
                strSql.Append(" FlowState = @FlowState , ");
                strSql.Append(" CreateDate = @CreateDate , ");
                strSql.Append(" CreateId = @CreateId , ");
                strSql.Append(" CreateName = @CreateName , ");
                strSql.Append(" LastUpdateDate = @LastUpdateDate , ");
                strSql.Append(" LastUpdateId = @LastUpdateId , ");
                strSql.Append(" LastUpdateName = @LastUpdateName , ");
                strSql.Append(" CustomerStaffId = @CustomerStaffId  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // Same 28 parameters in the same order and with the same sizes as Add.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ReturnNo", SqlDbType.VarChar,50),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AddType", SqlDbType.Int,4),
					new SqlParameter("@IsRelevanceOrder", SqlDbType.Bit,1),
					new SqlParameter("@IsBack", SqlDbType.Bit,1),
					new SqlParameter("@ApprovedPriceTotal", SqlDbType.Decimal,9),
					new SqlParameter("@InStockOperId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@InStockOperName", SqlDbType.VarChar,100),
					new SqlParameter("@ExternalNote", SqlDbType.NVarChar,200),
					new SqlParameter("@InternalNote", SqlDbType.NVarChar,200),
					new SqlParameter("@SendCargoDate", SqlDbType.DateTime),
					new SqlParameter("@LogisticsCompany", SqlDbType.NVarChar,50),
					new SqlParameter("@LogisticsNo", SqlDbType.NVarChar,50),
					new SqlParameter("@ReturnLinkman", SqlDbType.NVarChar,50),
					new SqlParameter("@ReturnPhone", SqlDbType.NVarChar,30),
					new SqlParameter("@ReturnAddress", SqlDbType.NVarChar,100),
					new SqlParameter("@DataState", SqlDbType.Int,4),
					new SqlParameter("@RefundState", SqlDbType.Int,4),
					new SqlParameter("@FlowState", SqlDbType.Int,4),
					new SqlParameter("@CreateDate", SqlDbType.DateTime),
					new SqlParameter("@CreateId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CreateName", SqlDbType.VarChar,100),
					new SqlParameter("@LastUpdateDate", SqlDbType.DateTime),
					new SqlParameter("@LastUpdateId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@LastUpdateName", SqlDbType.VarChar,100),
					new SqlParameter("@CustomerStaffId", SqlDbType.UniqueIdentifier,16)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ReturnNo;
                parameters[2].Value = model.ManufacturersId;
                parameters[3].Value = model.CustomerId;
                parameters[4].Value = model.AddType;
                parameters[5].Value = model.IsRelevanceOrder;
                parameters[6].Value = model.IsBack;
                parameters[7].Value = model.ApprovedPriceTotal;
                parameters[8].Value = model.InStockOperId;
                parameters[9].Value = model.InStockOperName;
                parameters[10].Value = model.ExternalNote;
                parameters[11].Value = model.InternalNote;
                parameters[12].Value = model.SendCargoDate;
                parameters[13].Value = model.LogisticsCompany;
                parameters[14].Value = model.LogisticsNo;
                parameters[15].Value = model.ReturnLinkman;
                parameters[16].Value = model.ReturnPhone;
                parameters[17].Value = model.ReturnAddress;
                parameters[18].Value = model.DataState;
                parameters[19].Value = model.RefundState;
                parameters[20].Value = model.FlowState;
                parameters[21].Value = model.CreateDate;
                parameters[22].Value = model.CreateId;
                parameters[23].Value = model.CreateName;
                parameters[24].Value = model.LastUpdateDate;
                parameters[25].Value = model.LastUpdateId;
                parameters[26].Value = model.LastUpdateName;
                parameters[27].Value = model.CustomerStaffId;

                // false both when the statement fails and when no row has that Id.
                if (ExecuteSqlTran(tran,strSql.ToString(), parameters) > 0)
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
        public virtual bool Update(string setAttSql,string where)
        {
            // Short form of the free-text update with a null transaction.
            return Update(setAttSql,where,null);
        }
        public virtual bool Update(string setAttSql,string where, SqlTransaction tran)
        {
            try
            {
                // Builds the statement from caller text: setAttSql "FlowState = 2" and where "Id =
                // 5" give "UPDATE ReturnBill  SET FlowState = 2 WHERE Id = 5". No parameters are
                // sent, so both parts must be complete SQL with values inline.
                string sql = string.Format("UPDATE ReturnBill  SET {0} WHERE {1}",setAttSql,where);
                // true when any row changed, however many matched the condition.
                if (ExecuteSqlTran(tran,sql) > 0)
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
            // Short form of the id delete with a null transaction.
            return Delete(Id, null);
		}
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ReturnBill ");
                // Parameterized on the bigint Id; true only when a row was actually removed.
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                if (ExecuteSqlTran(tran,strSql.ToString(), parameters) > 0)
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
            // Short form of the batch delete with a null transaction.
            return DeleteList(ids, null);
		}
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from ReturnBill ");
            // ids goes inside IN ( ) as given, so it must be a comma-separated list of numbers
            // such as 1,2,3. An empty string makes the statement invalid, which is caught and
            // gives false.
            strSql.Append(" where ID in ("+ids+")  ");

            // true when at least one listed id was deleted, even if others did not exist.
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Short form of the conditional delete with a null transaction.
            return DeleteByWhere(where, null);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from ReturnBill ");
            // The condition is required: an empty where yields " where  " with nothing after it,
            // which fails and returns 0.
            strSql.Append(string.Format(" where {0} ",where));
                // Returns the count ExecuteSqlTran reports; 0 covers both no match and a failed
                // call.
                return ExecuteSqlTran(tran, strSql.ToString());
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
        public virtual Model.ReturnBill GetModel(long Id)
		{
            try
            {
            StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id, ReturnNo, ManufacturersId, CustomerId, AddType, IsRelevanceOrder, IsBack, ApprovedPriceTotal, InStockOperId, InStockOperName, ExternalNote, InternalNote, SendCargoDate, LogisticsCompany, LogisticsNo, ReturnLinkman, ReturnPhone, ReturnAddress, DataState, RefundState, FlowState, CreateDate, CreateId, CreateName, LastUpdateDate, LastUpdateId, LastUpdateName, CustomerStaffId  ");			
			strSql.Append("  from ReturnBill ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

            // The model starts at its defaults, and each non-string column is assigned only when
            // its text is not empty. DBNull.ToString() gives an empty string, so a NULL column
            // keeps the default instead of failing to parse.
            Model.ReturnBill model = new Model.ReturnBill();
			DataSet ds=Query(strSql.ToString(),parameters);
			// A missing row yields null rather than an empty model.
			if(ds.Tables[0].Rows.Count>0)
			{
				
																																																																																																		// Numeric, Guid and date columns are read as text
																																																																																																		// through ToString and parsed back into their model
																																																																																																		// types.
																																																																																																		if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
					{
					model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
					}
																																// String columns skip the empty check, so a NULL
																																// becomes an empty string.
																																model.ReturnNo=ds.Tables[0].Rows[0]["ReturnNo"].ToString();
																if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
					{
					model.ManufacturersId= Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
					}
																if(ds.Tables[0].Rows[0]["CustomerId"].ToString()!="")
					{
					model.CustomerId= Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
					}
																if(ds.Tables[0].Rows[0]["AddType"].ToString()!="")
					{
					model.AddType=int.Parse(ds.Tables[0].Rows[0]["AddType"].ToString());
					}
																if(ds.Tables[0].Rows[0]["IsRelevanceOrder"].ToString()!="")
					{
					// A bit column reads as "True" or "False" through ToString. "1" or any casing
					// of "true" gives true, and every other non-empty text gives false.
					if((ds.Tables[0].Rows[0]["IsRelevanceOrder"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsRelevanceOrder"].ToString().ToLower()=="true"))
					{
					model.IsRelevanceOrder=true;
					}
					else
					{
					model.IsRelevanceOrder=false;
					}
					}
																if(ds.Tables[0].Rows[0]["IsBack"].ToString()!="")
					{
					// Same rule as IsRelevanceOrder.
					if((ds.Tables[0].Rows[0]["IsBack"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsBack"].ToString().ToLower()=="true"))
					{
					model.IsBack=true;
					}
					else
					{
					model.IsBack=false;
					}
					}
																if(ds.Tables[0].Rows[0]["ApprovedPriceTotal"].ToString()!="")
					{
					model.ApprovedPriceTotal=decimal.Parse(ds.Tables[0].Rows[0]["ApprovedPriceTotal"].ToString());
					}
																if(ds.Tables[0].Rows[0]["InStockOperId"].ToString()!="")
					{
					model.InStockOperId= Guid.Parse(ds.Tables[0].Rows[0]["InStockOperId"].ToString());
					}
																model.InStockOperName=ds.Tables[0].Rows[0]["InStockOperName"].ToString();
																model.ExternalNote=ds.Tables[0].Rows[0]["ExternalNote"].ToString();
																model.InternalNote=ds.Tables[0].Rows[0]["InternalNote"].ToString();
																// A NULL SendCargoDate leaves the model's default
																// date untouched.
																if(ds.Tables[0].Rows[0]["SendCargoDate"].ToString()!="")
					{
					model.SendCargoDate=DateTime.Parse(ds.Tables[0].Rows[0]["SendCargoDate"].ToString());
					}
																model.LogisticsCompany=ds.Tables[0].Rows[0]["LogisticsCompany"].ToString();
																model.LogisticsNo=ds.Tables[0].Rows[0]["LogisticsNo"].ToString();
																model.ReturnLinkman=ds.Tables[0].Rows[0]["ReturnLinkman"].ToString();
																model.ReturnPhone=ds.Tables[0].Rows[0]["ReturnPhone"].ToString();
																model.ReturnAddress=ds.Tables[0].Rows[0]["ReturnAddress"].ToString();
																if(ds.Tables[0].Rows[0]["DataState"].ToString()!="")
					{
					model.DataState=int.Parse(ds.Tables[0].Rows[0]["DataState"].ToString());
					}
																if(ds.Tables[0].Rows[0]["RefundState"].ToString()!="")
					{
					model.RefundState=int.Parse(ds.Tables[0].Rows[0]["RefundState"].ToString());
					}
																if(ds.Tables[0].Rows[0]["FlowState"].ToString()!="")
					{
					model.FlowState=int.Parse(ds.Tables[0].Rows[0]["FlowState"].ToString());
					}
																if(ds.Tables[0].Rows[0]["CreateDate"].ToString()!="")
					{
					model.CreateDate=DateTime.Parse(ds.Tables[0].Rows[0]["CreateDate"].ToString());
					}
																if(ds.Tables[0].Rows[0]["CreateId"].ToString()!="")
					{
					model.CreateId= Guid.Parse(ds.Tables[0].Rows[0]["CreateId"].ToString());
					}
																model.CreateName=ds.Tables[0].Rows[0]["CreateName"].ToString();
																if(ds.Tables[0].Rows[0]["LastUpdateDate"].ToString()!="")
					{
					model.LastUpdateDate=DateTime.Parse(ds.Tables[0].Rows[0]["LastUpdateDate"].ToString());
					}
																if(ds.Tables[0].Rows[0]["LastUpdateId"].ToString()!="")
					{
					model.LastUpdateId= Guid.Parse(ds.Tables[0].Rows[0]["LastUpdateId"].ToString());
					}
																model.LastUpdateName=ds.Tables[0].Rows[0]["LastUpdateName"].ToString();
																if(ds.Tables[0].Rows[0]["CustomerStaffId"].ToString()!="")
					{
					model.CustomerStaffId= Guid.Parse(ds.Tables[0].Rows[0]["CustomerStaffId"].ToString());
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
            // Any query or parse failure also yields null, so callers cannot tell it from a
            // missing row.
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
            StringBuilder strSql=new StringBuilder();
			// Returns every column. A blank strWhere returns the whole table, and a null one
			// throws on Trim and gives null.
			strSql.Append("select * ");
			strSql.Append(" FROM ReturnBill ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// Query returns a DataSet here, and only its first table is used.
			return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex) 
            {
            Comm.ExceptionHandler.HandleException(ex);
            // null on failure, whereas a query with no matches returns an empty table.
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
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
            // A top of 0 or less omits TOP and returns all matching rows. With top 10 and
            // fileNames "Id,ReturnNo", the statement starts "select  top 10 Id,ReturnNo FROM
            // ReturnBill".
            if (top > 0)
            {
                strSql.Append(" top " + top);
            }
            strSql.Append(" " + fileNames + " FROM  ReturnBill ");
            if(strWhere.Trim()!="")
            {
				strSql.Append(" where "+strWhere);
			}
			// ORDER BY is always appended, so orderBy must name at least one column. An empty
			// value makes invalid SQL and the method returns null.
			strSql.Append(" order by " + orderBy );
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
		public virtual DataTable GetList(string strWhere,string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paging and the total row count are delegated to the inherited GetListByPager
                // with all columns selected.
                return GetListByPager("ReturnBill", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // Counts is an out parameter and must be set on the error path too; a null table
                // with Counts 0 marks a failure.
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 获得动态分页数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the previous overload, except that fldName chooses the columns returned.
                return GetListByPager("ReturnBill", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

		#endregion  BasicMethod
	}
}
