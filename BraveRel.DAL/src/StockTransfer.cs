/*
 * Reads and writes rows of the StockTransfer table for the StockTransfer model, building SQL text
 * and running it through the query and execute helpers inherited from BaseDal. Single-record
 * methods bind their values through named SqlParameters, while the condition-based methods (Exists
 * by where, Update by set and where, DeleteList, DeleteByWhere, GetList) put caller-supplied SQL
 * fragments straight into the statement text. Each write method comes in a pair: the short form
 * passes a null transaction to the overload that takes a SqlTransaction, so callers can group
 * several writes under one transaction they own. Failures are caught, passed to ExceptionHandler
 * and turned into false, 0 or null rather than thrown.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:StockTransfer
	/// </summary>
	public class StockTransfer : BaseDal
	{
		/// <summary>
		/// The parameterless form passes null as the database name to BaseDal; the other form
		/// forwards the caller's name unchanged.
		/// </summary>
		public StockTransfer():base(null){}
        public StockTransfer(string dbname) : base(dbname) { }

		#region  BasicMethod
       
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from StockTransfer");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // The Id is bound as a BigInt parameter rather than written into the text, and
                // tran is handed unchanged to the inherited Exists, null when the caller has none.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex) 
            {
                // On any exception the error goes to ExceptionHandler and the method reports
                // false, so false covers both a missing row and a failed query.
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}


        /// <summary>
        /// 根据条件判断记录是否存在
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();

                strSql.Append("select count(1) from StockTransfer");
                // where is appended verbatim after " where ", so it must be a complete SQL
                // condition such as "State = 1"; a blank or whitespace-only string counts all
                // rows. A null where throws on Trim, is caught below and yields false.
                if (where.Trim() != "") strSql.Append(" where " + where);

                // No transaction or parameters are used here; any values must already be inside
                // the where text.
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
		public virtual bool Add(BraveRel.Model.StockTransfer model)
		{
		    // Delegates with a null transaction, leaving all transaction handling to the overload.
		    return  Add(model, null);
		}


        /// <summary>
        /// 记录数据变化的事务增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.StockTransfer model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into StockTransfer(");
                strSql.Append("Id,ManufacturersId,CustomerId,StockTransferNo,OutStockNo,OutStockRoomId,InStockNo,InStockRoomId,OutDateTime,Creater,Operator,Description,CreateTime,State,Verifier,VerifierDateTime");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@CustomerId,@StockTransferNo,@OutStockNo,@OutStockRoomId,@InStockNo,@InStockRoomId,@OutDateTime,@Creater,@Operator,@Description,@CreateTime,@State,@Verifier,@VerifierDateTime");
                strSql.Append(") ");

                // Parameters are matched to the SQL by name, so their order in this array need not
                // follow the column list, but the index assignments below must follow this array.
                // For example OutStockNo is the fifth column yet parameters[14], and InStockNo is
                // the seventh column yet parameters[15].
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@StockTransferNo", SqlDbType.VarChar,50),
					new SqlParameter("@OutStockRoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@InStockRoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OutDateTime", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@Operator", SqlDbType.VarChar,50),
					new SqlParameter("@Description", SqlDbType.VarChar,500),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Verifier", SqlDbType.VarChar,50),
					new SqlParameter("@VerifierDateTime", SqlDbType.DateTime),
					new SqlParameter("@OutStockNo", SqlDbType.VarChar,50),
					new SqlParameter("@InStockNo", SqlDbType.VarChar,50)};

                // Id and CreateTime are both taken from the model, so the caller must fill them in
                // before calling Add.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.StockTransferNo;
                parameters[4].Value = model.OutStockRoomId;
                parameters[5].Value = model.InStockRoomId;
                parameters[6].Value = model.OutDateTime;
                parameters[7].Value = model.Creater;
                parameters[8].Value = model.Operator;
                parameters[9].Value = model.Description;
                parameters[10].Value = model.CreateTime;
                parameters[11].Value = model.State;
                parameters[12].Value = model.Verifier;
                parameters[13].Value = model.VerifierDateTime;
				parameters[14].Value = model.OutStockNo;
				parameters[15].Value = model.InStockNo;

                // The insert counts as successful only when ExecuteSqlTran reports more than zero
                // affected rows; tran may be null.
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
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.StockTransfer model)
		{
		    return  Update(model, null);
		}


        /// <summary>
        /// 记录数据变化的事务更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.StockTransfer model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Id appears in both the SET list and the WHERE clause with the same parameter, so
                // it is rewritten with its current value and never changes. CreateTime is left out
                // of the SET list, so an update keeps the stored creation time whatever the model
                // holds.
                strSql.Append("update StockTransfer set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" StockTransferNo = @StockTransferNo , ");
                strSql.Append(" OutStockNo = @OutStockNo , ");
                strSql.Append(" InStockNo = @InStockNo , ");
                strSql.Append(" OutStockRoomId = @OutStockRoomId , ");
                strSql.Append(" InStockRoomId = @InStockRoomId , ");
                strSql.Append(" OutDateTime = @OutDateTime , ");
                strSql.Append(" Creater = @Creater , ");
                strSql.Append(" Operator = @Operator , ");
                strSql.Append(" Description = @Description , ");
                strSql.Append(" State = @State , ");
                strSql.Append(" Verifier = @Verifier , ");
                strSql.Append(" VerifierDateTime = @VerifierDateTime  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

                // This array has no CreateTime entry, so its indices differ from Add's: State is
                // parameters[10] here but parameters[11] there. Keep each assignment below in step
                // with this array when adding or removing a column.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@StockTransferNo", SqlDbType.VarChar,50),
					new SqlParameter("@OutStockRoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@InStockRoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OutDateTime", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@Operator", SqlDbType.VarChar,50),
					new SqlParameter("@Description", SqlDbType.VarChar,500),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Verifier", SqlDbType.VarChar,50),
					new SqlParameter("@VerifierDateTime", SqlDbType.DateTime),
					new SqlParameter("@OutStockNo", SqlDbType.VarChar,50),
					new SqlParameter("@InStockNo", SqlDbType.VarChar,50)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.StockTransferNo;
                parameters[4].Value = model.OutStockRoomId;
                parameters[5].Value = model.InStockRoomId;
                parameters[6].Value = model.OutDateTime;
                parameters[7].Value = model.Creater;
                parameters[8].Value = model.Operator;
                parameters[9].Value = model.Description;
                parameters[10].Value = model.State;
                parameters[11].Value = model.Verifier;
                parameters[12].Value = model.VerifierDateTime;
                parameters[13].Value = model.OutStockNo;
                parameters[14].Value = model.InStockNo;

                // False means either that no row had this Id or that the statement failed.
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
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }



        /// <summary>
        /// 根据条件修改实体对象信息
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }

        /// <summary>
        /// setAttSql and where are both inserted as raw SQL text; for example setAttSql "State = 2"
        /// and where "Id = 5" give "UPDATE StockTransfer  SET State = 2 WHERE Id = 5". The empty
        /// parameter array means any values must already be written into those strings.
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                string sql = string.Format("UPDATE StockTransfer  SET {0} WHERE {1}", setAttSql, where);

                SqlParameter[] parameters = { };

                if (ExecuteSqlTran(tran, sql, parameters) > 0)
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
        public virtual bool Delete(long Id)
        {

            // Delegates with a null transaction, so the delete runs on its own.
            return Delete(Id, null);
        }

        /// <summary>
        /// 记录数据变化的事务删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from StockTransfer ");
                strSql.Append(" where Id=@Id ");
                // Only the row whose Id matches is removed; the result is true when at least one
                // row was affected.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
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
            return DeleteList(ids, null);
        }



        /// <summary>
        /// 记录数据变化的事务批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from StockTransfer ");
                // ids is a comma-separated list placed inside IN (...); for example "3,5,8" gives
                // "where ID in (3,5,8)". True means at least one listed row was removed, not that
                // every listed row was.
                strSql.Append(" where ID in (" + ids + ")  ");
                // This ExecuteSqlTran overload takes no parameter array, since the values are
                // already in the text.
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
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}
        /// <summary>
        /// 根据条件删除数据
        /// </summary>
         public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 记录数据变化的事务根据条件删除数据
        /// </summary>
         public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from StockTransfer ");
                // Unlike Exists and GetList, where is not checked for blank here, so the caller
                // must always supply a condition.
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
                // Returns the affected-row count from ExecuteSqlTran, and 0 when an exception is
                // caught, so 0 covers both nothing matched and a failure.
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
		public virtual BraveRel.Model.StockTransfer GetModel(long Id)
		{
				
		    try {
              StringBuilder strSql=new StringBuilder();
               strSql.Append("select Id, ManufacturersId, CustomerId, StockTransferNo, OutStockNo, OutStockRoomId, InStockNo, InStockRoomId, OutDateTime, Creater, Operator, Description, CreateTime, State, Verifier, VerifierDateTime  ");
			strSql.Append("  from StockTransfer ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

					// The model is created before the query but returned only when a row is found;
					// a missing Id yields null.
					BraveRel.Model.StockTransfer model=new BraveRel.Model.StockTransfer();
			DataSet ds=Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				// A database NULL becomes an empty string through ToString, so each numeric, Guid
				// or date column is parsed only when non-empty and otherwise keeps the model's
				// default value.
				if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
				if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
				{
					model.ManufacturersId= new Guid(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());				}
				if(ds.Tables[0].Rows[0]["CustomerId"].ToString()!="")
				{
					model.CustomerId= new Guid(ds.Tables[0].Rows[0]["CustomerId"].ToString());				}
				// String columns are copied directly, so a NULL becomes an empty string rather
				// than null.
				model.StockTransferNo=ds.Tables[0].Rows[0]["StockTransferNo"].ToString();
				model.OutStockNo=ds.Tables[0].Rows[0]["OutStockNo"].ToString();
				model.InStockNo=ds.Tables[0].Rows[0]["InStockNo"].ToString();
				if(ds.Tables[0].Rows[0]["OutStockRoomId"].ToString()!="")
				{
					model.OutStockRoomId= new Guid(ds.Tables[0].Rows[0]["OutStockRoomId"].ToString());				}
				if(ds.Tables[0].Rows[0]["InStockRoomId"].ToString()!="")
				{
					model.InStockRoomId= new Guid(ds.Tables[0].Rows[0]["InStockRoomId"].ToString());				}
				if(ds.Tables[0].Rows[0]["OutDateTime"].ToString()!="")
				{
					// DateTime.Parse reads the text produced by ToString, and both steps use the
					// current culture.
					model.OutDateTime=DateTime.Parse(ds.Tables[0].Rows[0]["OutDateTime"].ToString());
				}
				model.Creater=ds.Tables[0].Rows[0]["Creater"].ToString();
				model.Operator=ds.Tables[0].Rows[0]["Operator"].ToString();
				model.Description=ds.Tables[0].Rows[0]["Description"].ToString();
				if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
				{
					model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
				}
				if(ds.Tables[0].Rows[0]["State"].ToString()!="")
				{
					model.State=int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
				}
				model.Verifier=ds.Tables[0].Rows[0]["Verifier"].ToString();
				if(ds.Tables[0].Rows[0]["VerifierDateTime"].ToString()!="")
				{
					model.VerifierDateTime=DateTime.Parse(ds.Tables[0].Rows[0]["VerifierDateTime"].ToString());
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
                // Any failure, including a parse error on a column, returns null, the same as a
                // missing row.
                ExceptionHandler.HandleException(ex);
                return null;
            }
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
				
		    try {
              StringBuilder strSql=new StringBuilder();
               strSql.Append("select * ");
			strSql.Append(" FROM StockTransfer ");
			// A blank strWhere selects every row; otherwise the text is appended as a raw
			// condition. A null strWhere throws on Trim and returns null through the catch.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// Only the first table of the returned DataSet is used, since the statement produces
			// one result set.
			return Query(strSql.ToString()).Tables[0];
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
				
		    try {
              StringBuilder strSql=new StringBuilder();
               strSql.Append("select ");
			// A top of zero or less omits the TOP clause, so all matching rows come back; for
			// example top 10 with fileNames "Id, State" gives "select  top 10 Id, State FROM
			// StockTransfer" followed by any condition.
			if(top>0)
			{
				strSql.Append(" top "+top);
			}
			strSql.Append(" "+ fileNames + " FROM  StockTransfer ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// order by is always appended, so orderBy must name at least one column or expression.
			strSql.Append(" order by " + orderBy);
			return Query(strSql.ToString()).Tables[0];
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
        public virtual DataTable GetList(string strWhere, string orderBy,int pageSize, int pageIndex, out int Counts)
        {
              try {
                // Paging and the total count come from the inherited GetListByPager over all
                // columns, with pageSize and pageIndex passed as given. strWhere is not run
                // through whereSQLFilterKeyWord here, unlike the overload below.
                return GetListByPager("StockTransfer", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // The out parameter must be assigned on every path, so the catch sets Counts to 0
                // alongside the null table.
                Counts = 0;
                return null;
            }
		}
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // strWhere passes through SQLHelper.whereSQLFilterKeyWord before use, while
                // fldName and orderBy go on unchanged.
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                return GetListByPager("StockTransfer", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

		#endregion  BasicMethod
	}
}
