/*
 * Reads and writes SupplierOrderConnectInfo table rows, mapped to
 * BraveRel.Model.SupplierOrderConnectInfo. Each record links to a supplier order through
 * SupplierOrderId and carries customer and receiving details. The class itself is built with a
 * null database name, but no method uses its own inherited helpers. Every method goes through the
 * NewBaseDal property, which builds a new BaseDal for a fixed database name each time it is read,
 * and calls Exists, ExecuteSqlTran, Query or GetListByPager on it. Every method catches its own
 * exceptions, hands them to ExceptionHandler.HandleException, and returns false, 0 or null instead
 * of throwing.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:SupplierOrderConnectInfo
	/// </summary>
	public class SupplierOrderConnectInfo:BaseDal
	{

        /// <summary>
        /// 默认构造数据库连接
        /// </summary>
        public BaseDal NewBaseDal
        {
            // Each read builds a new BaseDal, so no connection state is kept between calls. A
            // method that reads it once uses one instance for its single statement.
            get
            {

                return new BaseDal("SupplyDB");
            }
        }
		/// <summary>
		/// Passes null to the base constructor. The queries do not depend on it, because they run
		/// through NewBaseDal.
		/// </summary>
		public SupplierOrderConnectInfo() : base(null)
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Counts the rows with this Id. The optional transaction goes to the new BaseDal
			// instance along with the SQL.
			try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from SupplierOrderConnectInfo");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

                // An exception anywhere above returns false, which matches the answer for a
                // missing row.
                return NewBaseDal.Exists(tran, strSql.ToString(), parameters);
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp);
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
                strSql.Append("select count(1) from SupplierOrderConnectInfo");
                // A blank filter counts the whole table. A null filter throws on Trim, the catch
                // handles it, and the method returns false.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }

                // The filter is raw SQL text, so null is passed for the parameters.
                return NewBaseDal.Exists(strSql.ToString(), null);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
                return false;
            }
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.SupplierOrderConnectInfo model)
		{
			// Inserts outside a transaction by passing null.
			return Add(model,null);
		}
		public virtual bool Add(BraveRel.Model.SupplierOrderConnectInfo model, SqlTransaction tran)
		{
			try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into SupplierOrderConnectInfo(");
				// Id is in the column list, so the caller supplies the key. SupplierOrderId is the
				// value that ties this record to a supplier order.
				strSql.Append("Id,SupplierOrderId,ManuOrderNo,CustomerName,ReceiveConsignee,ReceiveAddress,ReceivePhone,ReceiveTelephone,Release");
				strSql.Append(") values (");
				strSql.Append("@Id,@SupplierOrderId,@ManuOrderNo,@CustomerName,@ReceiveConsignee,@ReceiveAddress,@ReceivePhone,@ReceiveTelephone,@Release");
				strSql.Append(") ");
				// The sizes here set the parameter lengths. For example, ManuOrderNo is declared
				// as 1000 and the phone fields as 20.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@SupplierOrderId", SqlDbType.BigInt,8),
					new SqlParameter("@ManuOrderNo", SqlDbType.NVarChar,1000),
					new SqlParameter("@CustomerName", SqlDbType.NVarChar,100),
					new SqlParameter("@ReceiveConsignee", SqlDbType.NVarChar,50),
					new SqlParameter("@ReceiveAddress", SqlDbType.NVarChar,500),
					new SqlParameter("@ReceivePhone", SqlDbType.NVarChar,20),
					new SqlParameter("@ReceiveTelephone", SqlDbType.NVarChar,20),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
				// Each index matches the parameter at the same position in the array above. Add
				// and Update here use the same nine-entry order.
				parameters[0].Value = model.Id;
				parameters[1].Value = model.SupplierOrderId;
				parameters[2].Value = model.ManuOrderNo;
				parameters[3].Value = model.CustomerName;
				parameters[4].Value = model.ReceiveConsignee;
				parameters[5].Value = model.ReceiveAddress;
				parameters[6].Value = model.ReceivePhone;
				parameters[7].Value = model.ReceiveTelephone;
				parameters[8].Value = model.Release;

                // Success means a positive count from ExecuteSqlTran on the new BaseDal. Zero
                // gives false.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception exp)
			{
				// Failures are reported as false after they have been handled.
				ExceptionHandler.HandleException(exp);
				return false;
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SupplierOrderConnectInfo model)
		{
			// Updates outside a transaction by passing null.
			return Update(model,null);
		}
		public virtual bool Update(BraveRel.Model.SupplierOrderConnectInfo model, SqlTransaction tran)
		{
			try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update SupplierOrderConnectInfo set ");
				// @Id appears in both the SET list and the WHERE clause, so the key is written
				// back as itself. Unlike the SupplierOrder update, every column, including
				// Release, is rewritten.
				strSql.Append(" Id = @Id , ");
				strSql.Append(" SupplierOrderId = @SupplierOrderId , ");
				strSql.Append(" ManuOrderNo = @ManuOrderNo , ");
				strSql.Append(" CustomerName = @CustomerName , ");
				strSql.Append(" ReceiveConsignee = @ReceiveConsignee , ");
				strSql.Append(" ReceiveAddress = @ReceiveAddress , ");
				strSql.Append(" ReceivePhone = @ReceivePhone , ");
				strSql.Append(" ReceiveTelephone = @ReceiveTelephone , ");
				strSql.Append(" Release = @Release  ");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				// This array matches the Add array entry for entry, so the index assignments below
				// line up the same way.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@SupplierOrderId", SqlDbType.BigInt,8),
					new SqlParameter("@ManuOrderNo", SqlDbType.NVarChar,1000),
					new SqlParameter("@CustomerName", SqlDbType.NVarChar,100),
					new SqlParameter("@ReceiveConsignee", SqlDbType.NVarChar,50),
					new SqlParameter("@ReceiveAddress", SqlDbType.NVarChar,500),
					new SqlParameter("@ReceivePhone", SqlDbType.NVarChar,20),
					new SqlParameter("@ReceiveTelephone", SqlDbType.NVarChar,20),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.SupplierOrderId;
				parameters[2].Value = model.ManuOrderNo;
				parameters[3].Value = model.CustomerName;
				parameters[4].Value = model.ReceiveConsignee;
				parameters[5].Value = model.ReceiveAddress;
				parameters[6].Value = model.ReceivePhone;
				parameters[7].Value = model.ReceiveTelephone;
				parameters[8].Value = model.Release;

                // Returns true only when some row with this Id was updated.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception exp)
			{
					// An error returns false after it has been handled.
					ExceptionHandler.HandleException(exp);
				return false;
			}
		}      
		/// <summary>
		/// 根据条件更新数据字段
		/// </summary>
		public virtual bool Update(string setAttSql,string where)
		{
			// Partial update outside a transaction by passing null.
			return Update(setAttSql, where, null);
		}
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		{
			try
            {
                // Both pieces are placed into the SQL as they are. WHERE is always emitted, so
                // where must contain a condition.
                string strSql = string.Format("UPDATE SupplierOrderConnectInfo  SET {0} WHERE {1}", setAttSql, where);

                // Uses the ExecuteSqlTran overload without a parameter array, because the
                // statement holds its own values.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp);
				return false;
			}
	    }      	

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id)
		{
			// Deletes outside a transaction by passing null.
			return Delete(Id, null);
		}
		public virtual bool Delete(long Id, SqlTransaction tran)
		{
			
			try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SupplierOrderConnectInfo ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				// The Id is bound as a BigInt parameter, so only the row with that key is
				// affected.
				parameters[0].Value = Id;

                // An Id with no row gives a zero count and so false.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp);
				return false;
			}
		}
		public virtual bool DeleteList(string ids)
		{
			// Batch delete outside a transaction by passing null.
			return DeleteList(ids, null);
		}

		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SupplierOrderConnectInfo ");
                // ids must be a non-empty, comma-separated list. For example, "4,8" becomes "where
                // ID in (4,8)".
                strSql.Append(" where ID in (" + ids + ")  ");

                // A positive count gives true even if only part of the list matched.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString()) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp);
				return false;
			}
		}

        /// <summary>
        /// 根据条件删除记录
        /// </summary>
        /// <param name="where">删除条件（不含where），如：id=1 and uid=1</param>
        public virtual int DeleteByWhere(string where)
        {
            // Conditional delete outside a transaction by passing null.
            return DeleteByWhere(where, null);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SupplierOrderConnectInfo ");
                // The condition is formatted once, so braces inside it are kept as literal text.
                strSql.Append(string.Format(" where {0} ", where));

                // Returns the affected-row count directly from ExecuteSqlTran.
                return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                // An error returns 0, the same as a delete that matched nothing.
                return 0;
            }
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.SupplierOrderConnectInfo GetModel(long Id)
		{
			
			try
            {
                StringBuilder strSql = new StringBuilder();
                // Columns are named explicitly so that each one can be read by name below.
                strSql.Append("select Id, SupplierOrderId, ManuOrderNo, CustomerName, ReceiveConsignee, ReceiveAddress, ReceivePhone, ReceiveTelephone, Release  ");
				strSql.Append("  from SupplierOrderConnectInfo ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				BraveRel.Model.SupplierOrderConnectInfo model=new BraveRel.Model.SupplierOrderConnectInfo();

                // No transaction is passed, so the read runs outside any caller transaction.
                DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
				// Only the first row is used. Id is the filter, so at most one row is expected.
				if(ds.Tables[0].Rows.Count>0)
				{
					// A NULL column's ToString is "", so the empty check keeps the default value
					// instead of calling Parse on "".
					if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
					{
						model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
					}
					if(ds.Tables[0].Rows[0]["SupplierOrderId"].ToString()!="")
					{
						model.SupplierOrderId=long.Parse(ds.Tables[0].Rows[0]["SupplierOrderId"].ToString());
					}
					// Text columns are copied without a check, so NULL values become "".
					model.ManuOrderNo=ds.Tables[0].Rows[0]["ManuOrderNo"].ToString();
					model.CustomerName=ds.Tables[0].Rows[0]["CustomerName"].ToString();
					model.ReceiveConsignee=ds.Tables[0].Rows[0]["ReceiveConsignee"].ToString();
					model.ReceiveAddress=ds.Tables[0].Rows[0]["ReceiveAddress"].ToString();
					model.ReceivePhone=ds.Tables[0].Rows[0]["ReceivePhone"].ToString();
					model.ReceiveTelephone=ds.Tables[0].Rows[0]["ReceiveTelephone"].ToString();
					if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
					{
						// Accepts "1" or any casing of "true" as true. For example, a bit column
						// prints "True", which lowercases to "true". Any other non-empty text
						// gives false.
						if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
						{
						model.Release=true;
						}
						else
						{
							model.Release=false;
						}
					}
					// The filled model is returned once every column has been read.
					return model;
				}
				else
				{
					// No matching row gives null, the same as the error path below.
					return null;
				}
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp);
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
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
				strSql.Append(" FROM SupplierOrderConnectInfo ");
				// A blank filter lists the whole table. A null filter throws on Trim and the
				// method returns null.
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
                // Only the first table of the returned DataSet is passed back.
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp);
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
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
				// A top of 0 or less leaves out TOP and returns all matching rows.
				if(top>0)
				{
					strSql.Append(" top "+top.ToString());
				}
                strSql.Append(" " + fileNames + " FROM  SupplierOrderConnectInfo ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				// ORDER BY is always appended, so orderBy must hold at least one column.
				strSql.Append(" order by " + orderBy);
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
			}
			catch(Exception exp)
			{
				ExceptionHandler.HandleException(exp);
				return null;
			}
		}
		#endregion  BasicMethod

		#region  ExtensionMethod

		public virtual DataTable GetList(string strWhere,string orderBy,int pageSize,int pageIndex,out int Counts)
		{
			
			try
            {
                // Paging over all columns is delegated to GetListByPager on a new BaseDal, which
                // also fills Counts.
                return NewBaseDal.GetListByPager("SupplierOrderConnectInfo", "*", strWhere, orderBy, pageSize, pageIndex, out  Counts);
			}
			catch(Exception exp)
			{
				// Counts is assigned before the handler runs, so the out parameter has a value on
				// the null return.
				Counts=0;
				ExceptionHandler.HandleException(exp);
				return null;
			}
		
		}
		public virtual DataTable GetList(string fldName,string strWhere,string orderBy,int pageSize,int pageIndex,out int Counts)
		{
			try
            {
                // Same paging call as above, with the column list taken from fldName.
                return NewBaseDal.GetListByPager("SupplierOrderConnectInfo", fldName, strWhere, orderBy, pageSize, pageIndex, out  Counts);
			}
			catch(Exception exp)
			{
				// Failure leaves Counts at 0 and returns no table.
				Counts=0;
				ExceptionHandler.HandleException(exp);
				return null;
			}		
		}
		#endregion  ExtensionMethod
	}
}
