/*
 * Reads and writes rows of the LifeDecorateImage table, whose rows carry a DecorateId, a SaveName,
 * an OldName and an IsTop and OrderIndex pair. Each method builds SQL and binds typed parameters,
 * then relies on the inherited Exists, ExecuteSqlTran, Query and GetListByPager to run it.
 * Overloads without a transaction forward null to the overload that does the work. Exceptions are
 * caught in each method, passed to ExceptionHandler and turned into false, null or 0. The where,
 * set, id-list and order arguments are inserted into the SQL as raw text.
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
	/// LifeDecorateImage
	/// </summary>
	public class LifeDecorateImage:BaseDal
	{
		/// <summary>
		/// The parameterless constructor passes null as the database name to BaseDal, and the other
		/// forwards dbname unchanged.
		/// </summary>
		public LifeDecorateImage():base(null)
		{}
        public LifeDecorateImage(string dbname)
            : base(dbname)
        { }
		#region  ExtensionMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Counts rows with this key and lets the base Exists overload turn the count into a
			// bool, optionally inside the caller's transaction.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from LifeDecorateImage");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				return Exists(tran, strSql.ToString(),parameters);
			}
			catch(Exception ex)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(ex);
				return false;
			}
		}
		/// <summary>
		/// 查询是否存在
		/// </summary>
		public virtual bool Exists(string where)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from LifeDecorateImage");
				// A blank where counts the whole table; a null where throws on Trim and is
				// reported as false. The text is appended verbatim, e.g. "DecorateId=12".
				if (where.Trim()!="")
				{
					strSql.Append(" where "+where);
				}
				return Exists(strSql.ToString(),null);
			}
			catch(Exception ex)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(ex);
				return false;
			}
		}
		#endregion  ExtensionMethod
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.LifeDecorateImage model)
		{
			return Add(model,null); 
		}

		public virtual bool Add(BraveRel.Model.LifeDecorateImage model, SqlTransaction tran)
		{            
            try
            {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("insert into LifeDecorateImage(");
				// Id is inserted from the model, so the caller must set it; the column list, value
				// list and parameter array share one order.
				strSql.Append("Id,DecorateId,SaveName,OldName,Remark,IsTop,OrderIndex");
				strSql.Append(") values (");
				strSql.Append("@Id,@DecorateId,@SaveName,@OldName,@Remark,@IsTop,@OrderIndex");
				strSql.Append(") ");

				// SaveName, OldName and Remark are declared up to 100 characters; IsTop is a bit
				// and OrderIndex a 4-byte int.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@DecorateId", SqlDbType.BigInt,8),
					new SqlParameter("@SaveName", SqlDbType.NVarChar,100),
					new SqlParameter("@OldName", SqlDbType.NVarChar,100),
					new SqlParameter("@Remark", SqlDbType.NVarChar,100),
					new SqlParameter("@IsTop", SqlDbType.Bit,1),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4)};
				// The same seven positions, 0 for @Id through 6 for @OrderIndex, are used here and
				// in the model update below.
				parameters[0].Value = model.Id;
				parameters[1].Value = model.DecorateId;
				parameters[2].Value = model.SaveName;
				parameters[3].Value = model.OldName;
				parameters[4].Value = model.Remark;
				parameters[5].Value = model.IsTop;
				parameters[6].Value = model.OrderIndex;

				// True when the insert affected a row; a caught error also ends in false.
				int rows=ExecuteSqlTran(tran,strSql.ToString(),parameters);
				if (rows > 0)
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
               BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.LifeDecorateImage model)
		{
			return Update(model,null);
		}

		public virtual bool Update(BraveRel.Model.LifeDecorateImage model, SqlTransaction tran)
		{            
            try
            {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("update LifeDecorateImage set ");
				// All seven columns are written, DecorateId included, so an update can attach the
				// image row to a different DecorateId; Id is set to the same value it is filtered
				// by.
				strSql.Append(" Id = @Id , ");
				strSql.Append(" DecorateId = @DecorateId , ");
				strSql.Append(" SaveName = @SaveName , ");
				strSql.Append(" OldName = @OldName , ");
				strSql.Append(" Remark = @Remark , ");
				strSql.Append(" IsTop = @IsTop , ");
				strSql.Append(" OrderIndex = @OrderIndex  ");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@DecorateId", SqlDbType.BigInt,8),
					new SqlParameter("@SaveName", SqlDbType.NVarChar,100),
					new SqlParameter("@OldName", SqlDbType.NVarChar,100),
					new SqlParameter("@Remark", SqlDbType.NVarChar,100),
					new SqlParameter("@IsTop", SqlDbType.Bit,1),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.DecorateId;
				parameters[2].Value = model.SaveName;
				parameters[3].Value = model.OldName;
				parameters[4].Value = model.Remark;
				parameters[5].Value = model.IsTop;
				parameters[6].Value = model.OrderIndex;

				// Zero affected rows, meaning no row with this Id, yields false rather than an
				// error.
				int rows=ExecuteSqlTran(tran,strSql.ToString(),parameters);
				if (rows > 0)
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
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		/// <param name="setAttSql">需要修改的字段</param>
		/// <param name="where">限制条件</param>
		public virtual bool Update(string setAttSql,string where)
		{
			return Update(setAttSql,where, null);
		}
		public virtual bool Update(string setAttSql,string where, SqlTransaction tran)
		{    
            try
            {
				// Both fragments go into the statement unchanged; setAttSql "IsTop=0" with where
				// "DecorateId=12" clears IsTop on every row with that DecorateId and returns true
				// if any changed.
				string strSql = string.Format("UPDATE LifeDecorateImage  SET {0} WHERE {1}", setAttSql,where);
				int rows=ExecuteSqlTran(tran,strSql,new SqlParameter[0]);
				if (rows > 0)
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
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id)
		{
			return Delete(Id,null); 
		}

		public virtual bool Delete(long Id, SqlTransaction tran)
		{            
             try
            {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from LifeDecorateImage ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				// Deletes the row with this key; false when no such row exists or the delete
				// fails.
				int rows=ExecuteSqlTran(tran,strSql.ToString(),parameters);
				if (rows > 0)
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
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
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

		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{            
            try
            {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from LifeDecorateImage ");
				// ids must be a comma-separated list such as "4,5,6"; true if at least one of
				// those rows was deleted.
				strSql.Append(" where ID in ("+ids+")  ");
				int rows=ExecuteSqlTran(tran,strSql.ToString(),new SqlParameter[0]);
				if (rows > 0)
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
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
		}
		/// <summary>
		/// 更据where条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return DeleteByWhere(where, null);
		}

		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{            
            try
            {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from LifeDecorateImage ");
				// For example, where "DecorateId=12" removes every image row with that DecorateId
				// and returns how many went; 0 means none matched or an error was caught.
				strSql.Append(string.Format(@" where {0} ",where));
				int rows = ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);

				return rows;
			}
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return 0;
            }
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.LifeDecorateImage GetModel(long Id)
		{
			
            try
            {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select Id, DecorateId, SaveName, OldName, Remark, IsTop, OrderIndex  ");
				strSql.Append("  from LifeDecorateImage ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				BraveRel.Model.LifeDecorateImage model = new BraveRel.Model.LifeDecorateImage();

				DataSet ds = this.Query(strSql.ToString(),parameters);
				// Only the first row is read; with no row the method returns null.
				if(ds.Tables[0].Rows.Count > 0)
				{
					// A database NULL gives DBNull, whose ToString() is empty, so numeric and bit
					// columns are parsed only when non-empty and otherwise keep the model's
					// defaults.
					if (ds.Tables[0].Rows[0]["Id"].ToString()!="")
					{
						model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
					}
					if (ds.Tables[0].Rows[0]["DecorateId"].ToString()!="")
					{
						model.DecorateId=long.Parse(ds.Tables[0].Rows[0]["DecorateId"].ToString());
					}
					// Text columns are copied without a check, so NULL values become empty
					// strings.
					model.SaveName=ds.Tables[0].Rows[0]["SaveName"].ToString();
					model.OldName=ds.Tables[0].Rows[0]["OldName"].ToString();
					model.Remark=ds.Tables[0].Rows[0]["Remark"].ToString();
					if (ds.Tables[0].Rows[0]["IsTop"].ToString()!="")
					{
						// The bit value's string form is "True" or "False"; "1" or a lower-cased
						// "true" sets true, and anything else sets false.
						if((ds.Tables[0].Rows[0]["IsTop"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsTop"].ToString().ToLower()=="true"))
						{
						model.IsTop= true;
						}
						else
						{
							model.IsTop=false;
						}
					}
					if (ds.Tables[0].Rows[0]["OrderIndex"].ToString()!="")
					{
						model.OrderIndex=int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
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
                // A failed query or parse also returns null, so null covers both not found and
                // failed.
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
		}
		#endregion  BasicMethod
		#region  ExtensionMethod 
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM LifeDecorateImage ");
                // An empty or whitespace-only strWhere returns every row with all columns.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return this.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
		}
		public virtual DataTable  GetList(int top,string fileNames, string strWhere, string orderBy)
		{
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of 0 or less returns all matches; top 3 with fileNames "SaveName" and
                // orderBy "OrderIndex" builds "select  top 3 SaveName FROM  LifeDecorateImage
                // order by OrderIndex".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  LifeDecorateImage ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always written, so orderBy must not be empty, or the query fails and
                // null is returned.
                strSql.Append(" order by " + orderBy);
                return this.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
		}


		#endregion  ExtensionMethod

		#region  MethodEx

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere,string orderBy,int pageSize,int pageIndex, out int Counts)
        {
            try
            {
                // The base class's GetListByPager does the paging and fills Counts; this overload
                // selects all columns.
                return GetListByPager("LifeDecorateImage", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                // Counts is an out parameter, so it must be assigned before the catch returns
                // null.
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
                // Same as the overload above, with fldName choosing the columns returned.
                return GetListByPager("LifeDecorateImage", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }     

		#endregion  MethodEx
	}
}
