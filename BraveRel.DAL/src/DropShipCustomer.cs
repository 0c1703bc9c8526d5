/*
 * Reads and writes rows of the DropShipCustomer table through a BaseDal that NewBaseDal creates
 * for the "SupplyDB" key. Each operation builds its SQL text in a StringBuilder and binds typed
 * SqlParameter values where it has a key or a model. It then hands the statement to BaseDal's
 * Exists, ExecuteSqlTran, Query or GetListByPager. Add, Update, Delete, DeleteList and
 * DeleteByWhere each have a wrapper that passes null as the SqlTransaction, so one body serves
 * both standalone calls and calls inside a caller's transaction. Each method that reaches the
 * database catches every exception, reports it to ExceptionHandler.HandleException and returns
 * false, 0 or null, so a failure looks the same to the caller as finding or changing nothing.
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
    /// 数据访问类:DropShipCustomer
    /// </summary>
    public class DropShipCustomer : BaseDal
    {
        /// <summary>
        /// 初始化供应商数据库链接
        /// </summary>
        public BaseDal NewBaseDal
        {
            get
            {
                // A new BaseDal is constructed on every read of this property, so each method
                // below works through its own instance and nothing is cached between calls.
                return new BaseDal("SupplyDB");
            }
        }

        #region  框架自动生成代码

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Guid Id, SqlTransaction tran = null)
        {
        	// Counts the rows whose Id equals the bound @Id, and BaseDal.Exists turns that count
        	// into the bool. The optional tran, null by default, is passed through unchanged so
        	// the check can be made alongside other work on the same transaction.
        	try{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from DropShipCustomer");
				strSql.Append(" where ");
                   				strSql.Append(" Id = @Id  ");
                  				// The key is bound as a 16-byte uniqueidentifier parameter rather
                  				// than written into the SQL text.
                  				SqlParameter[] param ={
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)
			};
						param[0].Value = Id;

				return NewBaseDal.Exists(tran, strSql.ToString(),param);
			}
			catch(Exception ex)
			{
				// Any failure, including a connection or SQL error, is reported and then read as
				// "no such record".
				ExceptionHandler.HandleException(ex);
				return false;
			}
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
        	// The where text is appended as raw SQL after WHERE, so it must be a complete
        	// predicate such as State = 1. A blank or whitespace-only string drops the clause, and
        	// the method then only asks whether the table has any rows at all.
        	try{
            	StringBuilder strSql=new StringBuilder();           	
				strSql.Append("select count(1) from DropShipCustomer");
				// A null where makes Trim throw inside the try, and the catch turns that into
				// false.
				if (where.Trim() != "")
				{
				    strSql.Append(" where " + where);
				}
				// This BaseDal.Exists overload takes neither a transaction nor parameters, so any
				// values must already be in the where text.
				return NewBaseDal.Exists(strSql.ToString());
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
				return false;
			}
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.DropShipCustomer model)
        {
            // Forwards to the transactional overload with null for the transaction argument.
            return Add(model,null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.DropShipCustomer model,SqlTransaction tran)
        {
        	// Inserts all seventeen columns of the model in one INSERT. The column list, the @
        	// names and the param array share one order, and param[i] is filled by index, so
        	// adding or moving a column means changing all three together.
        	try{
				StringBuilder strSql=new StringBuilder();
            	strSql.Append("insert into DropShipCustomer(");			
            	strSql.Append("Id,ManufacturersId,OriginalAccountId,CustomerName,LinkmanName,LinkmanPhone,LevelId,PayMethod,PaymentMethod,State,BanRemark,IsBanByThird,ApplyRemark,Remark,CreateTime,UpdateTime,Release");
            	strSql.Append(") values (");
            	strSql.Append("@Id,@ManufacturersId,@OriginalAccountId,@CustomerName,@LinkmanName,@LinkmanPhone,@LevelId,@PayMethod,@PaymentMethod,@State,@BanRemark,@IsBanByThird,@ApplyRemark,@Remark,@CreateTime,@UpdateTime,@Release");
            	strSql.Append(") ");            
			SqlParameter[] param ={
			 new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
			 new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
			 new SqlParameter("@OriginalAccountId", SqlDbType.UniqueIdentifier,16),
			 new SqlParameter("@CustomerName", SqlDbType.NVarChar,100),
			 new SqlParameter("@LinkmanName", SqlDbType.NVarChar,100),
			 new SqlParameter("@LinkmanPhone", SqlDbType.NVarChar,20),
			 new SqlParameter("@LevelId", SqlDbType.BigInt,8),
			 new SqlParameter("@PayMethod", SqlDbType.UniqueIdentifier,16),
			 new SqlParameter("@PaymentMethod", SqlDbType.Int,4),
			 new SqlParameter("@State", SqlDbType.Int,4),
			 new SqlParameter("@BanRemark", SqlDbType.NVarChar,200),
			 new SqlParameter("@IsBanByThird", SqlDbType.Bit,1),
			 new SqlParameter("@ApplyRemark", SqlDbType.NVarChar,200),
			 new SqlParameter("@Remark", SqlDbType.NVarChar,200),
			 new SqlParameter("@CreateTime", SqlDbType.DateTime),
			 new SqlParameter("@UpdateTime", SqlDbType.DateTime),
			 new SqlParameter("@Release", SqlDbType.Bit,1)};
			// Values are copied straight from the model with no defaults or checks: Id, CreateTime
			// and UpdateTime are whatever the caller set.
			param[0].Value = model.Id;
			param[1].Value = model.ManufacturersId;
			param[2].Value = model.OriginalAccountId;
			param[3].Value = model.CustomerName;
			param[4].Value = model.LinkmanName;
			param[5].Value = model.LinkmanPhone;
			param[6].Value = model.LevelId;
			param[7].Value = model.PayMethod;
			param[8].Value = model.PaymentMethod;
			param[9].Value = model.State;
			param[10].Value = model.BanRemark;
			param[11].Value = model.IsBanByThird;
			param[12].Value = model.ApplyRemark;
			param[13].Value = model.Remark;
			param[14].Value = model.CreateTime;
			param[15].Value = model.UpdateTime;
			param[16].Value = model.Release;

			// Success means at least one row was reported as affected; zero rows and an exception
			// both give false.
			int rows=NewBaseDal.ExecuteSqlTran(tran,strSql.ToString(),param);
			if (rows > 0)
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
				return false;;
			}
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.DropShipCustomer model)
        {
            // Forwards to the transactional overload with null for the transaction argument.
            return Update(model,null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.DropShipCustomer model,SqlTransaction tran)
        {
        	// Rewrites every column except CreateTime for the row whose Id equals model.Id. A
        	// partly filled model therefore overwrites stored values with whatever it holds, while
        	// the stored creation time is kept. Id is set to its own value, so the key does not
        	// change.
        	try{
				StringBuilder strSql=new StringBuilder();
            	strSql.Append("update DropShipCustomer set ");
                           	strSql.Append(" Id = @Id , ");                                    	strSql.Append(" ManufacturersId = @ManufacturersId , ");                                    	strSql.Append(" OriginalAccountId = @OriginalAccountId , ");                                    	strSql.Append(" CustomerName = @CustomerName , ");                                    	strSql.Append(" LinkmanName = @LinkmanName , ");                                    	strSql.Append(" LinkmanPhone = @LinkmanPhone , ");                                    	strSql.Append(" LevelId = @LevelId , ");                                    	strSql.Append(" PayMethod = @PayMethod , ");                                    	strSql.Append(" PaymentMethod = @PaymentMethod , ");                                    	strSql.Append(" State = @State , ");                                    	strSql.Append(" BanRemark = @BanRemark , ");                                    	strSql.Append(" IsBanByThird = @IsBanByThird , ");                                    	strSql.Append(" ApplyRemark = @ApplyRemark , ");                                    	strSql.Append(" Remark = @Remark , ");                                    	strSql.Append(" UpdateTime = @UpdateTime , ");                                    	strSql.Append(" Release = @Release  ");            	            	strSql.Append(" where ");
                  				strSql.Append(" Id = @Id  ");
                  				// This array has sixteen entries, one fewer than Add's because
                  				// CreateTime is left out. From index 14 on, the positions differ
                  				// from Add: UpdateTime is param[14] here but param[15] there, and
                  				// Release is param[15] here but param[16] there.
                  				SqlParameter[] param ={
			 new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
			 new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
			 new SqlParameter("@OriginalAccountId", SqlDbType.UniqueIdentifier,16),
			 new SqlParameter("@CustomerName", SqlDbType.NVarChar,100),
			 new SqlParameter("@LinkmanName", SqlDbType.NVarChar,100),
			 new SqlParameter("@LinkmanPhone", SqlDbType.NVarChar,20),
			 new SqlParameter("@LevelId", SqlDbType.BigInt,8),
			 new SqlParameter("@PayMethod", SqlDbType.UniqueIdentifier,16),
			 new SqlParameter("@PaymentMethod", SqlDbType.Int,4),
			 new SqlParameter("@State", SqlDbType.Int,4),
			 new SqlParameter("@BanRemark", SqlDbType.NVarChar,200),
			 new SqlParameter("@IsBanByThird", SqlDbType.Bit,1),
			 new SqlParameter("@ApplyRemark", SqlDbType.NVarChar,200),
			 new SqlParameter("@Remark", SqlDbType.NVarChar,200),
			 new SqlParameter("@UpdateTime", SqlDbType.DateTime),
			 new SqlParameter("@Release", SqlDbType.Bit,1)};
						param[0].Value = model.Id;
			param[1].Value = model.ManufacturersId;
			param[2].Value = model.OriginalAccountId;
			param[3].Value = model.CustomerName;
			param[4].Value = model.LinkmanName;
			param[5].Value = model.LinkmanPhone;
			param[6].Value = model.LevelId;
			param[7].Value = model.PayMethod;
			param[8].Value = model.PaymentMethod;
			param[9].Value = model.State;
			param[10].Value = model.BanRemark;
			param[11].Value = model.IsBanByThird;
			param[12].Value = model.ApplyRemark;
			param[13].Value = model.Remark;
			param[14].Value = model.UpdateTime;
			param[15].Value = model.Release;

			// True when at least one row matched model.Id; a missing row gives false exactly as an
			// error does.
			int rows=NewBaseDal.ExecuteSqlTran(tran,strSql.ToString(),param);
			if (rows > 0)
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
        /// 按照where做为条件进行更新操作
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Forwards to the transactional overload with null for the transaction argument.
            return Update(setAttSql, where,null);
        }

        /// <summary>
        /// 按照where做为条件进行更新操作
        /// </summary>
        public virtual bool Update(string setAttSql, string where,SqlTransaction tran)
        {
            // Both arguments become raw SQL through string.Format. setAttSql must be a SET list
            // such as State = 2, BanRemark = N'x', and where must be a predicate such as State =
            // 1. WHERE is always emitted, so an empty where produces an invalid statement, which
            // the catch turns into false.
            try{
                string sql = string.Format(@"UPDATE DropShipCustomer  SET {0} WHERE {1}", setAttSql, where);
				int rows=NewBaseDal.ExecuteSqlTran(tran,sql);
				if (rows > 0)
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
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id)
        {
            // Forwards to the transactional overload with null for the transaction argument.
            return Delete(Id,null);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
        	// Deletes by the bound Id and returns true only when a row was actually removed, so
        	// deleting an Id that is not there returns false.
        	try{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from DropShipCustomer ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] param ={
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)};
				param[0].Value = Id;


				int rows=NewBaseDal.ExecuteSqlTran(tran,strSql.ToString(),param);
				if (rows > 0)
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
				return false;;
			}
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // Forwards to the transactional overload with null for the transaction argument.
            return DeleteList(ids,null);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids ,SqlTransaction tran)
        {
        	// ids is placed verbatim inside IN ( ), so it must already be a comma-separated list
        	// of SQL literals; for this uniqueidentifier key each value needs quotes, as in
        	// 'guid1','guid2'. An empty string gives IN ( ), which SQL Server rejects, so the
        	// result is false. True means that at least one listed row was deleted, not that all
        	// of them were.
        	try{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from DropShipCustomer ");
				strSql.Append(" where ID in ("+ids+")  ");
            	int rows=NewBaseDal.ExecuteSqlTran(tran,strSql.ToString());
				if (rows > 0)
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
        /// 根据where表达式删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Forwards to the transactional overload with null for the transaction argument.
            return DeleteByWhere(where,null);
        }
        /// <summary>
        /// 根据where表达式删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
        	// Unlike the bool deletes, this returns ExecuteSqlTran's result directly, or 0 on any
        	// exception, so 0 can mean either no match or a failure. The where text is raw SQL and
        	// the WHERE keyword is always written.
        	try{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from DropShipCustomer ");
				strSql.Append(string.Format(string.Format(" where {0} ", where)));


				return NewBaseDal.ExecuteSqlTran(tran,strSql.ToString());				
            }
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
				return 0;;
			}
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.DropShipCustomer GetModel(Guid Id)
        {
        	// Loads one row by bound Id into a new model. The result is null both when no row
        	// matches and when an exception is caught, so these two cases cannot be told apart
        	// from the return value.
        	try{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select Id, ManufacturersId, OriginalAccountId, CustomerName, LinkmanName, LinkmanPhone, LevelId, PayMethod, PaymentMethod, State, BanRemark, IsBanByThird, ApplyRemark, Remark, CreateTime, UpdateTime, Release  ");			
				strSql.Append("  from DropShipCustomer ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] param ={
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)
			};
			param[0].Value = Id;


				BraveRel.Model.DropShipCustomer model=new BraveRel.Model.DropShipCustomer();
				// Only the first row of the first result table is read; any further rows are
				// ignored.
				DataSet ds=NewBaseDal.Query(strSql.ToString(),param);
				if(ds.Tables[0].Rows.Count>0)
				{
					 																										// Each non-string column is compared with "" before
					 																										// parsing. A database NULL arrives as DBNull, whose
					 																										// ToString is empty, so the property keeps the
					 																										// model's default instead of Parse throwing.
					 																										if(ds.Tables[0].Rows[0]["Id"].ToString() != "")
                				{
					model.Id= Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                				{
					model.ManufacturersId= Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["OriginalAccountId"].ToString() != "")
                				{
					model.OriginalAccountId= Guid.Parse(ds.Tables[0].Rows[0]["OriginalAccountId"].ToString());
				}
																	// String columns are copied without that check, so a
																	// NULL here becomes an empty string rather than
																	// null.
																	model.CustomerName= ds.Tables[0].Rows[0]["CustomerName"].ToString();
																	model.LinkmanName= ds.Tables[0].Rows[0]["LinkmanName"].ToString();
																	model.LinkmanPhone= ds.Tables[0].Rows[0]["LinkmanPhone"].ToString();
																if(ds.Tables[0].Rows[0]["LevelId"].ToString() != "")
                				{
					// LevelId is a bigint column, hence long.Parse rather than int.Parse.
					model.LevelId= long.Parse(ds.Tables[0].Rows[0]["LevelId"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["PayMethod"].ToString() != "")
                				{
					model.PayMethod= Guid.Parse(ds.Tables[0].Rows[0]["PayMethod"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["PaymentMethod"].ToString() != "")
                				{
					model.PaymentMethod= int.Parse(ds.Tables[0].Rows[0]["PaymentMethod"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["State"].ToString() != "")
                				{
					model.State= int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
				}
																	model.BanRemark= ds.Tables[0].Rows[0]["BanRemark"].ToString();
																																if(ds.Tables[0].Rows[0]["IsBanByThird"].ToString()!="")
                				{
					// The bit column is read through its text. A bit comes back as a bool whose
					// ToString is "True", and the ToLower comparison matches that; "1" is also
					// accepted. Any other non-empty text sets false, and NULL leaves the default.
					if((ds.Tables[0].Rows[0]["IsBanByThird"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsBanByThird"].ToString().ToLower()=="true"))
					{
					model.IsBanByThird= true;
					}
					else
					{
						 model.IsBanByThird= false;
					}
				}
																	model.ApplyRemark= ds.Tables[0].Rows[0]["ApplyRemark"].ToString();
																	model.Remark= ds.Tables[0].Rows[0]["Remark"].ToString();
																																if(ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                				{
					// DateTime.Parse reads text that DateTime.ToString produced under the same
					// current culture, so the round trip uses one set of culture settings.
					model.CreateTime= DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["UpdateTime"].ToString() != "")
                				{
					model.UpdateTime= DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
                				{
					if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
					{
					model.Release= true;
					}
					else
					{
						 model.Release= false;
					}
				}
																		// Reached only when a row was found; every column
																		// has been copied or left at its default by this
																		// point.
																		return model;
				}
				else
				{
					return null;
				}
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
				return null ;
			}
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
        	// Returns every column of every row matching the raw where text, or the whole table
        	// when strWhere is blank. A null strWhere throws inside the try and comes back as
        	// null.
        	try{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM DropShipCustomer ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				return NewBaseDal.Query(strSql.ToString()).Tables[0];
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
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
        	// Builds select [top n] fileNames FROM DropShipCustomer [where ...] order by orderBy,
        	// and a top of 0 or less omits TOP. For example, top=10, fileNames="Id,CustomerName",
        	// strWhere="State=1" and orderBy="CreateTime desc" give select  top 10 Id,CustomerName
        	// FROM  DropShipCustomer  where State=1 order by CreateTime desc.
        	try{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select ");
				if(top>0)
				{
					strSql.Append(" top "+top);
				}
				strSql.Append(" "+fileNames+" FROM  DropShipCustomer ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				// ORDER BY is always written, so orderBy must be a non-empty column list; an empty
				// one makes the statement invalid and the method returns null.
				strSql.Append(" order by "+orderBy);
				return NewBaseDal.Query(strSql.ToString()).Tables[0];
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
				return null;;
			}
		}
        #endregion

        #region  自定义扩展方法

        /// <summary>
        /// 列表获取
        /// </summary>
        /// <returns></returns>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Hands paging to BaseDal.GetListByPager with this table name and all columns, and
            // Counts is whatever that call reports. In the catch, Counts has to be assigned 0
            // because an out parameter must be set on every return path, including after
            // GetListByPager has thrown.
            try
            {

                return NewBaseDal.GetListByPager("DropShipCustomer", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 列表获取
        /// </summary>
        /// <returns></returns>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Same as the overload above, except that fldName is passed to GetListByPager as the
            // column list, so only those columns come back.
            try
            {

                return NewBaseDal.GetListByPager("DropShipCustomer", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        #endregion
    }
}
