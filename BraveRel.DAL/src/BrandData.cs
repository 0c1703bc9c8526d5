/*
 * Reads and writes rows of the BrandData table as BraveRel.Model.BrandData objects, building SQL
 * text and passing it to the BaseDal helpers Exists, ExecuteSqlTran, Query and GetListByPager.
 * Single-row operations bind values through SqlParameter objects keyed by the bigint Id. The
 * string-based overloads instead place caller-supplied where, set, column and order-by text
 * directly into the statement. The Add, Update, Delete, DeleteList and DeleteByWhere overloads
 * without a SqlTransaction forward to the transactional ones with null. Every method that runs SQL
 * catches exceptions, reports them to ExceptionHandler.HandleException and returns false, 0 or
 * null, so callers see failure only through those values.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:BrandData
	/// </summary>
    public class BrandData : BaseDal
	{
        #region  构造
        /// <summary>
        /// Passes null to BaseDal as the database name, while the other constructor forwards the
        /// caller's name unchanged.
        /// </summary>
        public BrandData()
            : base(null)
		{
            
		  
		}
        public BrandData(string dbname)
            : base(dbname)
        {
            
        }
        #endregion
		#region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Counts rows with the given Id and lets the base Exists decide from that count, using
			// tran when one is given. Because any exception becomes false, a false result means
			// either that no row exists or that the check failed.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from BrandData");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");

				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				return Exists(tran, strSql.ToString(), parameters);
			}
			catch (Exception ex)
			{
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
			}
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			// where is raw SQL text placed after WHERE. A blank or whitespace-only string drops
			// the clause, so the count covers the whole table. A null string throws on Trim, and
			// the catch then returns false.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from BrandData");
                if (where.Trim() != "")
                {
                    // For example, where "Release = 1" produces "select count(1) from BrandData
                    // where Release = 1".
                    strSql.Append(" where " + where);
                }
				return Exists(strSql.ToString(), null);
			}
			catch (Exception ex)
			{
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
			}
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.BrandData model)
		{
			return Add(model,null);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.BrandData model, SqlTransaction tran)
		{
			try
			{
                
				// Id is in the column list, so the new row gets whatever model.Id holds and the
				// caller must set it. Success means ExecuteSqlTran returned more than zero.
				StringBuilder strSql=new StringBuilder();
				strSql.Append("insert into BrandData(");
				strSql.Append("Id,ManufacturersId,Name,OrderIndex,Release,CustomerId,IsAgency,ItemId,BrandImg");
				strSql.Append(") values (");
				strSql.Append("@Id,@ManufacturersId,@Name,@OrderIndex,@Release,@CustomerId,@IsAgency,@ItemId,@BrandImg");
				strSql.Append(") ");

				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
                    new SqlParameter("@CustomerId",SqlDbType.UniqueIdentifier),
                    new SqlParameter("@IsAgency",SqlDbType.Bit),
                    new SqlParameter("@ItemId",SqlDbType.NVarChar,50),         
                    new SqlParameter("@BrandImg",SqlDbType.NVarChar,200), 
                    };
				// Values are assigned by array position, so these indexes must follow the order of
				// the parameter array above. The SQL text binds them by name.
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.Name;
				parameters[3].Value = model.OrderIndex;
				parameters[4].Value = model.Release;
                parameters[5].Value =model.CustomerId;
                parameters[6].Value = model.IsAgency;
                parameters[7].Value = model.ItemId;
                parameters[8].Value = model.BrandImg;

				if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
				{
					return true;
				}
				return false;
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
		public virtual bool Update(BraveRel.Model.BrandData model)
		{
			return  Update(model,null);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.BrandData model, SqlTransaction tran)
		{
			try
			{
				// Overwrites every listed column of the row whose Id equals model.Id. Id is set to
				// the same @Id used in WHERE, so it never changes. A model whose Id matches no row
				// updates nothing and returns false.
				StringBuilder strSql=new StringBuilder();
				strSql.Append("update BrandData set ");
				strSql.Append(" Id = @Id , ");
				strSql.Append(" ManufacturersId = @ManufacturersId , ");
				strSql.Append(" Name = @Name , ");
				strSql.Append(" OrderIndex = @OrderIndex , ");
				strSql.Append(" Release = @Release,  ");
                strSql.Append(" CustomerId = @CustomerId,  ");
                strSql.Append(" IsAgency = @IsAgency, ");
                strSql.Append(" ItemId = @ItemId,  ");
                strSql.Append(" BrandImg = @BrandImg  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
                    new SqlParameter("@CustomerId",SqlDbType.UniqueIdentifier),
                    new SqlParameter("@IsAgency",SqlDbType.Bit),
                    new SqlParameter("@ItemId",SqlDbType.NVarChar,50),
                    new SqlParameter("@BrandImg",SqlDbType.NVarChar,200)
                    
                    };
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.Name;
				parameters[3].Value = model.OrderIndex;
				parameters[4].Value = model.Release;
                parameters[5].Value = model.CustomerId;
                parameters[6].Value = model.IsAgency;
                parameters[7].Value = model.ItemId;
                parameters[8].Value = model.BrandImg;
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
				{
					return true;
				}
				return false;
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
		public virtual bool Update(string setAttSql, string where)
		{
            return Update(setAttSql, where, null);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		{
			try
			{
                // Both strings go in verbatim. For example, setAttSql "Release = 0" with where "Id
                // = 7" gives "UPDATE BrandData  SET Release = 0 WHERE Id = 7". An empty where
                // leaves WHERE with no condition, which SQL Server rejects, so the result is
                // false.
                string sql = string.Format("UPDATE BrandData " + " SET {0} WHERE {1}", setAttSql, where);
                if (ExecuteSqlTran(tran, sql) > 0) return true; else return false;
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

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id, SqlTransaction tran)
		{
			try
			{
				// Removes at most the one row with this Id. An Id that matches nothing returns
				// false, just as a failure does.
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from BrandData ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
				{
					return true;
				}
				return false;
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
			return DeleteList(ids,null);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from BrandData ");
				// ids is a comma-separated list inserted verbatim, so "3,8,12" gives "where ID in
				// (3,8,12)". The result is true as soon as any one row is deleted, even if other
				// ids match nothing.
				strSql.Append(" where ID in ("+ids+")  ");
				if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
				{
					return true;
				}
				return false;
			}
			catch (Exception ex)
			{
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
			}
		}

        /// <summary>
        /// 根据条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }

		/// <summary>
		/// 根据条件删除
		/// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{ 
			try
			{
				// Returns the affected-row count from ExecuteSqlTran. A result of 0 means either
				// that no rows matched or that an exception was caught.
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from BrandData ");
                // WHERE is always written, so where must hold a real condition and cannot be
                // empty.
                strSql.Append(string.Format(" where {0} ", where));
				return  ExecuteSqlTran(tran, strSql.ToString());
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
		public virtual BraveRel.Model.BrandData GetModel(long Id)
		{
			
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select Id, ManufacturersId, Name, OrderIndex, Release,CustomerId,IsAgency , ItemId, BrandImg ");
				strSql.Append("  from BrandData ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				// The model is created before the query but is returned only when a row matches.
				// No match returns null.
				BraveRel.Model.BrandData model=new BraveRel.Model.BrandData();
				DataSet ds=Query(strSql.ToString(),parameters);
				if(ds.Tables[0].Rows.Count>0)
				{
					
					// A NULL column arrives as DBNull, whose ToString is empty. These checks
					// therefore skip parsing and leave the model's own default in place.
					if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
					{
						model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
					}
					if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId= Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
					}
					model.Name=ds.Tables[0].Rows[0]["Name"].ToString();
					if(ds.Tables[0].Rows[0]["OrderIndex"].ToString()!="")
					{
						model.OrderIndex=int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
					}
					if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
					{
						// Release is true for "1" or any casing of "true". Any other non-empty
						// text gives false.
						if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
						{
							model.Release=true;
						}
						else
						{
							model.Release=false;
						}
					}

                    // CustomerId and IsAgency are read only when the result has those columns.
                    // IsAgency uses bool.Parse, so text it cannot parse throws, and the catch
                    // turns the whole lookup into null.
                    if (ds.Tables[0].Columns.Contains("CustomerId") && ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    if (ds.Tables[0].Columns.Contains("IsAgency") && ds.Tables[0].Rows[0]["IsAgency"].ToString() != "")
                    {
                        model.IsAgency = bool.Parse(ds.Tables[0].Rows[0]["IsAgency"].ToString());
                    }

                    // ItemId and BrandImg are read without a column check. A NULL in either
                    // becomes an empty string.
                    model.ItemId = ds.Tables[0].Rows[0]["ItemId"].ToString();
                    model.BrandImg = ds.Tables[0].Rows[0]["BrandImg"].ToString();

					return model;
				}
				else
				{
					return null;
				}
			}
			catch (Exception ex)
			{
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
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
				// Returns every column, with an optional raw filter. Whitespace-only strWhere
				// returns the whole table. A null strWhere or a failing query returns null.
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM BrandData ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				return Query(strSql.ToString()).Tables[0];
			}
			catch (Exception ex)
			{
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return null;
			}
		}

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // With top 5, fileNames "Id,Name", strWhere "Release=1" and orderBy "OrderIndex",
                // this builds "select  top 5 Id,Name FROM  BrandData  where Release=1 order by
                // OrderIndex". A top of 0 or less omits TOP and returns all matching rows.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  BrandData ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always appended, so orderBy must name at least one column.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取分页数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Selects all columns through GetListByPager, which also fills Counts. The catch
                // sets Counts to 0 because an out parameter must be assigned before the method
                // returns.
                return GetListByPager("BrandData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取单表列表分页
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the overload above, except that fldName chooses the columns instead of
                // "*".
                return GetListByPager("BrandData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }


		#endregion  BasicMethod
	}
}
