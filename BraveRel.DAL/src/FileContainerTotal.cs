/*
 * Provides data access for the FileContainerTotal table, always addressed by its three-part
 * database.schema.table name so statements do not depend on the connection's current database.
 * Operations build T-SQL as text, hand it with any SqlParameter array to the BaseDal helpers
 * (Exists, ExecuteSqlTran, Query, GetListByPager) and map the outcome to a bool, an int, a model
 * or a DataTable. Key-based methods take a Guid Id, and the single-argument Add, Update, Delete,
 * DeleteList and DeleteByWhere forward null as the transaction. Decimal columns are read back
 * through double.Parse, and the State bit maps to a bool. Every catch passes the exception to
 * ExceptionHandler.HandleException and returns false, 0 or null.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;
namespace BraveRel.DAL{
   /// <summary>
   /// 类FileContainerTotal。
   /// </summary>
   public class FileContainerTotal: BaseDal
   {
        /// <summary>
        /// The parameterless constructor passes null to BaseDal and the second forwards dbname. The
        /// three-part table name used below fixes the target database on whatever server the
        /// connection reaches.
        /// </summary>
        public FileContainerTotal()
            : base(null)
        {
        }

   	    public FileContainerTotal(string dbname)
            : base(dbname)
        { 
        } 
	
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
        // Looks up the Guid key as a UniqueIdentifier parameter and returns the base Exists
        // result. Any exception is logged and reported as false, the same as no match.
        try {
            StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from [WelleLixDB_Sys].[dbo].[FileContainerTotal]");
			strSql.Append(" where ");
			strSql.Append(" Id = @Id  ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
			parameters[0].Value = Id;

			return Exists(tran, strSql.ToString(),parameters);
            } catch (Exception ex) {
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}

         /// <summary>
        /// 是否存在该记录
        /// </summary>
		public virtual bool Exists(string where)
		{
        try {
            StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from [WelleLixDB_Sys].[dbo].[FileContainerTotal]");
            // Without braces, only the Append belongs to the if. A blank where counts every row,
            // and a null where throws at Trim and returns false through the catch.
            if (where.Trim() != "")
                strSql.Append(" where " + where);
					
			return Exists(strSql.ToString(),null);
            } catch (Exception ex) {
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.FileContainerTotal model)
        {
            return Add(model, null);
        }
        /// <summary>
		/// 增加一条数据
		/// </summary>
        public virtual bool Add(BraveRel.Model.FileContainerTotal model, SqlTransaction tran)
		{
        try {
            StringBuilder strSql1 = new StringBuilder();
			strSql1.Append("insert into [WelleLixDB_Sys].[dbo].[FileContainerTotal](");
			strSql1.Append("Id,");
            strSql1.Append("Advertisement,");
            // Database and Order are T-SQL reserved words, so these column names must stay
            // bracketed in every statement. The parameter names @Database and @Order need no
            // brackets.
            strSql1.Append("[Database],");
            strSql1.Append("Other,");
            strSql1.Append("State,");
            strSql1.Append("UpdateDate,");
            strSql1.Append("Account,");
            strSql1.Append("Name,");
            strSql1.Append("TotalSize,");
            strSql1.Append("UseSize,");
            strSql1.Append("NoUseSize,");
            strSql1.Append("[Order],");
            strSql1.Append("Product,");
            strSql1.Append("Bankroll");
			strSql1.Append(") values (");
			strSql1.Append("@Id,");
            strSql1.Append("@Advertisement,");
            strSql1.Append("@Database,");
            strSql1.Append("@Other,");
            strSql1.Append("@State,");
            strSql1.Append("@UpdateDate,");
            strSql1.Append("@Account,");
            strSql1.Append("@Name,");
            strSql1.Append("@TotalSize,");
            strSql1.Append("@UseSize,");
            strSql1.Append("@NoUseSize,");
            strSql1.Append("@Order,");
            strSql1.Append("@Product,");
            strSql1.Append("@Bankroll");
			strSql1.Append(") ");
			// Fourteen parameters follow the order of the column list. Values are assigned by
			// index below, so a column that is moved must be moved in both places.
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Advertisement", SqlDbType.Decimal,9),
					new SqlParameter("@Database", SqlDbType.Decimal,9),
					new SqlParameter("@Other", SqlDbType.Decimal,9),
					new SqlParameter("@State", SqlDbType.Bit,1),
					new SqlParameter("@UpdateDate", SqlDbType.DateTime),
					new SqlParameter("@Account", SqlDbType.NVarChar,50),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@TotalSize", SqlDbType.Decimal,9),
					new SqlParameter("@UseSize", SqlDbType.Decimal,9),
					new SqlParameter("@NoUseSize", SqlDbType.Decimal,9),
					new SqlParameter("@Order", SqlDbType.Decimal,9),
					new SqlParameter("@Product", SqlDbType.Decimal,9),
					new SqlParameter("@Bankroll", SqlDbType.Decimal,9)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.Advertisement;
			parameters[2].Value = model.Database;
			parameters[3].Value = model.Other;
			parameters[4].Value = model.State;
			parameters[5].Value = model.UpdateDate;
			parameters[6].Value = model.Account;
			parameters[7].Value = model.Name;
			parameters[8].Value = model.TotalSize;
			parameters[9].Value = model.UseSize;
			parameters[10].Value = model.NoUseSize;
			parameters[11].Value = model.Order;
			parameters[12].Value = model.Product;
			parameters[13].Value = model.Bankroll;

			if (ExecuteSqlTran(tran, strSql1.ToString(),parameters) > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
            } catch (Exception ex) {
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}
        /// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.FileContainerTotal model)
        {
            return Update(model, null);
        }
        /// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.FileContainerTotal model, SqlTransaction tran)
		{
        try {
            StringBuilder strSql=new StringBuilder();
			strSql.Append("update [WelleLixDB_Sys].[dbo].[FileContainerTotal] set ");
			            // Every column is rewritten, including UpdateDate, so the caller must fill
			            // every property first or unset values overwrite stored ones. Id = @Id
			            // leaves the key unchanged.
			            strSql.Append(" Id = @Id , ");            strSql.Append(" Advertisement = @Advertisement , ");            strSql.Append(" [Database] = @Database , ");            strSql.Append(" Other = @Other , ");            strSql.Append(" State = @State , ");            strSql.Append(" UpdateDate = @UpdateDate , ");            strSql.Append(" Account = @Account , ");            strSql.Append(" Name = @Name , ");            strSql.Append(" TotalSize = @TotalSize , ");            strSql.Append(" UseSize = @UseSize , ");            strSql.Append(" NoUseSize = @NoUseSize , ");            strSql.Append(" [Order] = @Order , ");            strSql.Append(" Product = @Product , ");            strSql.Append(" Bankroll = @Bankroll  ");			strSql.Append(" where ");
			strSql.Append(" Id = @Id  ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Advertisement", SqlDbType.Decimal,9),
					new SqlParameter("@Database", SqlDbType.Decimal,9),
					new SqlParameter("@Other", SqlDbType.Decimal,9),
					new SqlParameter("@State", SqlDbType.Bit,1),
					new SqlParameter("@UpdateDate", SqlDbType.DateTime),
					new SqlParameter("@Account", SqlDbType.NVarChar,50),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@TotalSize", SqlDbType.Decimal,9),
					new SqlParameter("@UseSize", SqlDbType.Decimal,9),
					new SqlParameter("@NoUseSize", SqlDbType.Decimal,9),
					new SqlParameter("@Order", SqlDbType.Decimal,9),
					new SqlParameter("@Product", SqlDbType.Decimal,9),
					new SqlParameter("@Bankroll", SqlDbType.Decimal,9)};
			// These indexes match the Add method exactly, so both arrays can be edited together.
			parameters[0].Value = model.Id;
			parameters[1].Value = model.Advertisement;
			parameters[2].Value = model.Database;
			parameters[3].Value = model.Other;
			parameters[4].Value = model.State;
			parameters[5].Value = model.UpdateDate;
			parameters[6].Value = model.Account;
			parameters[7].Value = model.Name;
			parameters[8].Value = model.TotalSize;
			parameters[9].Value = model.UseSize;
			parameters[10].Value = model.NoUseSize;
			parameters[11].Value = model.Order;
			parameters[12].Value = model.Product;
			parameters[13].Value = model.Bankroll;

			// A count of 0 or less yields false, the same result as a caught exception.
			int rows=ExecuteSqlTran(tran, strSql.ToString(),parameters);
            if (rows > 0)
            {
				return true;
			}
			else
			{
				return false;
			}
            } catch (Exception ex) {
                ExceptionHandler.HandleException(ex);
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
        try {
			// Both strings are placed verbatim into the statement with no parameters. setAttSql
			// "State = 0" and where "Account = 'a1'" produce a statement ending "SET State = 0
			// WHERE Account = 'a1'", and every matching row is changed.
			string strSql = string.Format("UPDATE [WelleLixDB_Sys].[dbo].[FileContainerTotal]  SET {0} WHERE {1}",setAttSql,where);

            int rows=ExecuteSqlTran(tran, strSql,new SqlParameter[0]);
            if (rows > 0)
            {
				return true;
			}
			else
			{
				return false;
			}
            } catch (Exception ex) {
                ExceptionHandler.HandleException(ex);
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
		/// 删除一条数据
		/// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
		{
        try {
            
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from [WelleLixDB_Sys].[dbo].[FileContainerTotal] ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
			parameters[0].Value = Id;


			int rows=ExecuteSqlTran(tran, strSql.ToString(),parameters);
            if (rows > 0)
            {
				return true;
			}
			else
			{
				return false;
			}
            } catch (Exception ex) {
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}

        public virtual bool DeleteList(string ids)
        {
            return DeleteList(ids, null);
        }
        /// <summary>
        /// ids is inserted into IN as raw text; because Id holds uniqueidentifier values, each
        /// entry must be a quoted GUID string, separated by commas.
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
        try {
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from [WelleLixDB_Sys].[dbo].[FileContainerTotal] ");
			strSql.Append(" where ID in ("+ids+")  ");
			

			if(ExecuteSqlTran(tran, strSql.ToString(),new SqlParameter[0])>0)
            {
				return true;
			}
			else
			{
				return false;
			}
            } catch (Exception ex) {
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}

        /// <summary>
        /// Returns the value from ExecuteSqlTran instead of a bool, and 0 after a caught exception.
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }

        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
        try {
            StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from [WelleLixDB_Sys].[dbo].[FileContainerTotal] ");
            // string.Concat with one argument returns it unchanged, so this is a single Format
            // that puts where after WHERE. Braces inside where are copied literally because where
            // is an argument, not the format. An empty where leaves a bare WHERE.
            strSql.Append(string.Format(string.Concat(@" where {0} "), where));
            return ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
            } catch (Exception ex) {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

        /// <summary>
        /// sql 语句执行
        /// </summary>
        public virtual int SqlExecute(string sqlstr)
        {
        // Runs any caller-supplied statement with a null transaction and returns ExecuteSqlTran's
        // value. ToString on a string returns the same text, and a null sqlstr throws there, which
        // the catch turns into 0.
        try {
            return ExecuteSqlTran(null, sqlstr.ToString(), new SqlParameter[0]);
            } catch (Exception ex) {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.FileContainerTotal GetModel(Guid Id)
		{
        try {
            StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id, Advertisement, [Database], Other, State, UpdateDate, Account, Name, TotalSize, UseSize, NoUseSize, [Order], Product, Bankroll  ");
            strSql.Append("  from [WelleLixDB_Sys].[dbo].[FileContainerTotal] ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
			parameters[0].Value = Id;

			BraveRel.Model.FileContainerTotal model=new BraveRel.Model.FileContainerTotal();
            // Only the first returned row is read. With no row the method returns null, as it also
            // does after an exception.
            DataSet ds = Query(strSql.ToString(), parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
             
				// A NULL column becomes an empty string through DBNull.ToString(), so the check
				// leaves that property at its default.
				if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					model.Id= Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Advertisement"].ToString()!="")
				{
					// Decimal columns go back to double through their text form: a stored 12.50
					// gives "12.50", and double.Parse yields 12.5 when the current culture uses a
					// period as the decimal separator.
					model.Advertisement=double.Parse(ds.Tables[0].Rows[0]["Advertisement"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Database"].ToString()!="")
				{
					model.Database=double.Parse(ds.Tables[0].Rows[0]["Database"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Other"].ToString()!="")
				{
					model.Other=double.Parse(ds.Tables[0].Rows[0]["Other"].ToString());
				}
				if(ds.Tables[0].Rows[0]["State"].ToString()!="")
				{
					// A bit column's ToString is "True" or "False", matched here after lowering.
					// "1" is also accepted, and any other text means false.
					if((ds.Tables[0].Rows[0]["State"].ToString()=="1")||(ds.Tables[0].Rows[0]["State"].ToString().ToLower()=="true"))
					{
					model.State=true;
					}
					else
					{
						model.State=false;
					}
				}
				if(ds.Tables[0].Rows[0]["UpdateDate"].ToString()!="")
				{
					// The default DateTime text drops milliseconds, so the UpdateDate read back
					// has whole-second precision.
					model.UpdateDate=DateTime.Parse(ds.Tables[0].Rows[0]["UpdateDate"].ToString());
				}
				// Account and Name are copied without a NULL check, so NULL becomes an empty
				// string.
				model.Account=ds.Tables[0].Rows[0]["Account"].ToString();
				model.Name=ds.Tables[0].Rows[0]["Name"].ToString();
				if(ds.Tables[0].Rows[0]["TotalSize"].ToString()!="")
				{
					model.TotalSize=double.Parse(ds.Tables[0].Rows[0]["TotalSize"].ToString());
				}
				if(ds.Tables[0].Rows[0]["UseSize"].ToString()!="")
				{
					model.UseSize=double.Parse(ds.Tables[0].Rows[0]["UseSize"].ToString());
				}
				if(ds.Tables[0].Rows[0]["NoUseSize"].ToString()!="")
				{
					model.NoUseSize=double.Parse(ds.Tables[0].Rows[0]["NoUseSize"].ToString());
				}
				// The DataRow indexer uses the plain column name, without the brackets that SQL
				// needs.
				if(ds.Tables[0].Rows[0]["Order"].ToString()!="")
				{
					model.Order=double.Parse(ds.Tables[0].Rows[0]["Order"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Product"].ToString()!="")
				{
					model.Product=double.Parse(ds.Tables[0].Rows[0]["Product"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Bankroll"].ToString()!="")
				{
					model.Bankroll=double.Parse(ds.Tables[0].Rows[0]["Bankroll"].ToString());
				}
				return model;
			}
			else
			{
				return null;
			}
            } catch (Exception ex) {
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
			strSql.Append(" FROM [WelleLixDB_Sys].[dbo].[FileContainerTotal] ");
			// A null strWhere throws at Trim and yields null through the catch. Blank text returns
			// the whole table.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
            }
            return Query(strSql.ToString()).Tables[0];
            } catch (Exception ex) {
                ExceptionHandler.HandleException(ex);
                return null;
            }
		}
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
        try {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select ");
            // Values of top at or below 0 omit TOP.
            if (top > 0)
            {
				strSql.Append(" top "+top);
			}
            strSql.Append(" " + fileNames + " FROM  [WelleLixDB_Sys].[dbo].[FileContainerTotal] ");
			if(strWhere.Trim()!="")
            {
				strSql.Append(" where "+strWhere);
			}
            // ORDER BY is always appended, so orderBy must not be empty. fileNames likewise fills
            // the column list verbatim.
            strSql.Append(" order by " + orderBy);
            return Query(strSql.ToString()).Tables[0];
            } catch (Exception ex) {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        /// Pages over all columns by passing "*" to GetListByPager with the three-part table name.
        /// The catch sets Counts to 0 because an out parameter must be assigned before returning.
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
        try {
            return GetListByPager("[WelleLixDB_Sys].[dbo].[FileContainerTotal]", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            } catch (Exception ex) {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
        try {
            // Works like the overload above, but the caller picks the columns through fldName.
            return GetListByPager("[WelleLixDB_Sys].[dbo].[FileContainerTotal]", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            } catch (Exception ex) {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        #endregion
  }
}
