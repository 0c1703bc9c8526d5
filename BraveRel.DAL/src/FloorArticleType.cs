/*
 * Maps the FloorArticleType table to BraveRel.Model.FloorArticleType objects. The SQL text is
 * built here and run by helpers inherited from BaseDal: Exists, ExecuteSqlTran, Query and
 * GetListByPager. Single-row operations bind typed SqlParameters keyed on the bigint Id. The
 * where, set, id-list, column and order-by strings taken by the other overloads are spliced into
 * the SQL exactly as given. Add, Update, Delete, DeleteList and DeleteByWhere each have an
 * overload without a transaction that forwards null to the one taking it, and any exception raised
 * while building or running SQL is passed to ExceptionHandler.HandleException and turned into
 * false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// The model of the same name is always written as BraveRel.Model.FloorArticleType, because
    /// inside this namespace the bare name FloorArticleType resolves to this class.
    /// </summary>
    public class FloorArticleType : BaseDal
    {
        #region ≈‰÷√
        public FloorArticleType() : base(null) { }
        /// <summary>
        /// The database name goes to BaseDal unchanged; the parameterless constructor passes null
        /// in its place.
        /// </summary>
        public FloorArticleType(string dbname) : base(dbname) { }
        #endregion
    
        #region BasicMethod
        /// <summary>
		/// ‘§ÀÚ «∑Ò¥Ê‘⁄¥Àº«¬º
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
            // Counts rows with a matching Id through a typed BigInt parameter and leaves the
            // decision to the inherited Exists that takes the transaction. A false result means
            // either no match or an exception that was handled in the catch below.
            try
            {
                StringBuilder strSql=new StringBuilder();
                strSql.Append("select count(1) from FloorArticleType");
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
		/// ÷¥––÷˜º¸◊÷≤Œ ˝◊÷∑˚¥ÆµƒSQL”Ôæ‰£¨≤È—Ø˜–§ŒÔ «∑Ò¥Ê‘⁄¥Àº«¬º
		/// </summary>
		public virtual bool Exists(string where)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from FloorArticleType");
                // A blank or whitespace-only where drops the clause, so the whole table is
                // counted; where "Release = 1" gives "select count(1) from FloorArticleType where
                // Release = 1". A null where throws here, is handled, and the method returns
                // false.
                if (where.Trim() != "")
				{
					strSql.Append(" where "+where);
				}
				// This overload has no transaction parameter and passes null to the base Exists.
				return Exists(strSql.ToString(), null);
			}
			catch (Exception ex)
			{
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
			}
		}	
					
		/// <summary>
		/// ‘ˆº”“ª∏ˆµ•‘™
		/// </summary>
		public virtual bool Add(BraveRel.Model.FloorArticleType model)
		{
            return Add(model, null);
		}

		/// <summary>
		/// ‘ˆº”“ª∏ˆµ•‘™
		/// </summary>
		public virtual bool Add(BraveRel.Model.FloorArticleType model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("insert into FloorArticleType(");
				// Id is supplied explicitly, so the caller must set model.Id before calling.
				strSql.Append("Id,ManufacturersId,Name,OrderIndex,CreateTime,Release");
                strSql.Append(") values (");
				strSql.Append("@Id,@ManufacturersId,@Name,@OrderIndex,@CreateTime,@Release");
                strSql.Append(") ");
				// Positions 0 to 5 are filled by index below, so the column list, the value list,
				// this array and the assignments must change together.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.Name;
				parameters[3].Value = model.OrderIndex;
				parameters[4].Value = model.CreateTime;
				parameters[5].Value = model.Release;
				// True only when the insert reports a count above zero; an error ends in the catch
				// and also yields false.
				int n = ExecuteSqlTran(tran,strSql.ToString(), parameters);
                if (n > 0) return true;
                else return false;
			}
			catch (Exception ex)
			{
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
			}
		}

        /// <summary>
        /// ∏¸–¬
        /// </summary>
        public virtual bool Update(BraveRel.Model.FloorArticleType model)
        {
            return Update(model, null);
        }
		/// <summary>
		/// ∏¸–¬
		/// </summary>
		public virtual bool Update(BraveRel.Model.FloorArticleType model, SqlTransaction tran)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update FloorArticleType set ");
                            // Id is set to its own value because the same @Id also picks the row,
                            // so the key never changes here. CreateTime is not in the set list, so
                            // the value written by Add is kept.
                            strSql.Append(" Id = @Id , ");
                            strSql.Append(" ManufacturersId = @ManufacturersId , ");
                            strSql.Append(" Name = @Name , ");
                            strSql.Append(" OrderIndex = @OrderIndex , ");
                            strSql.Append(" Release = @Release  ");
            			strSql.Append(" where ");
    			            strSql.Append(" Id = @Id  ");
                // @Id appears twice in the SQL but is declared once; the one value serves both the
                // set and the where.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.Name;
                parameters[3].Value = model.OrderIndex;
                parameters[4].Value = model.Release;

                int n = ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (n > 0) return true;
                else return false;
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }


		/// <summary>
		/// Sql ∏¸–¬ ˝æ›
		/// </summary>
		public virtual bool Update(string setAttSql,string where)
		{
            return Update(setAttSql, where, null);
        }

        /// <summary>
        /// Sql ∏¸–¬ ˝æ›
        /// </summary>
        public virtual bool Update(string setAttSql, string where,SqlTransaction tran)
        {
            try
            {
                // Both strings go in verbatim: setAttSql "Release = 1" with where "Id = 7" gives
                // "UPDATE FloorArticleType  SET Release = 1 WHERE Id = 7". An empty where leaves a
                // bare WHERE, which SQL Server rejects, so the call returns false after the
                // handler runs.
                string sql = string.Format("UPDATE FloorArticleType  SET {0} WHERE {1}", setAttSql, where);
                int n = ExecuteSqlTran(tran,sql);
                if (n > 0) return true;
                else return false;
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

		/// <summary>
		/// …æ≥˝“ª∏ˆº«¬º
		/// </summary>
		public virtual bool Delete(long Id)
		{
            return Delete(Id, null);
		}
        /// <summary>
        /// …æ≥˝“ª∏ˆº«¬º
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from FloorArticleType ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // False covers both an Id with no row and a delete that failed.
                int n = ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (n > 0) return true;
                else return false;
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
		/// <summary>
		/// …æ≥˝“ª∏ˆ¡–±Ìµƒº«¬º
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
            return DeleteList(ids, null);
		}
        /// <summary>
        /// …æ≥˝“ª∏ˆ¡–±Ìµƒº«¬º
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from FloorArticleType ");
                // ids is a comma-separated list placed inside IN: "3,5,9" gives where ID in
                // (3,5,9), and the result is true when at least one row went. An empty ids gives
                // "in ()", which SQL Server rejects, so the result is false.
                strSql.Append(" where ID in (" + ids + ")  ");
                int n = ExecuteSqlTran(tran,strSql.ToString());
                if (n > 0) return true;
                else return false;
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// …æ≥˝“ª∏ˆ¡–±Ìµƒº«¬º
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// …æ≥˝“ª∏ˆ¡–±Ìµƒº«¬º
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from FloorArticleType ");
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
                // Returns the count itself rather than a flag, for example 4 when four rows
                // matched. 0 means either nothing matched or the delete failed.
                return ExecuteSqlTran(tran,strSql.ToString());
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return 0;
            }
        }


        /// <summary>
		/// µ√µΩ“ª∏ˆ∂‘œÛ µÃÂ
		/// </summary>
		public virtual BraveRel.Model.FloorArticleType GetModel(long Id)
		{			
            try
            {
                StringBuilder strSql=new StringBuilder();
                // Columns are named explicitly and read back by the same names below.
                strSql.Append("select Id, ManufacturersId, Name, OrderIndex, CreateTime, Release  ");
                strSql.Append("  from FloorArticleType ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                BraveRel.Model.FloorArticleType model = new BraveRel.Model.FloorArticleType();
                // Query is called without a transaction. A missing row returns null rather than an
                // empty model.
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A DBNull field gives "" from ToString, so each check leaves the model
                    // default in place for a NULL column instead of failing to parse; Name has no
                    // check and gets "" for NULL.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    model.Name = ds.Tables[0].Rows[0]["Name"].ToString();
                    if (ds.Tables[0].Rows[0]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // A bit column comes back as a Boolean whose text is "True", which the
                        // lowercase compare catches, and "1" covers a numeric value. Any other
                        // non-empty text sets false, and NULL leaves the default.
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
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
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
		}

		/// <summary>
		/// ªÒ»°¡–±Ì ˝æ›
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
            try
            {
                StringBuilder strSql =new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM FloorArticleType ");
				// select * returns every column; a blank strWhere lists the whole table, and a
				// null one ends in the catch with null.
				if (strWhere.Trim()!="")
				{
                    strSql.Append(" where " + strWhere);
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
		/// ªÒ»°«∞º∏––ƒÐ ±∂‘œÛ¡–±Ì ˝æ›
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
				strSql.Append("select ");
                // top of 0 or below omits TOP and returns every matching row. With top 5,
                // fileNames "Id,Name", a blank strWhere and orderBy "OrderIndex" the text reads
                // select  top 5 Id,Name FROM  FloorArticleType  order by OrderIndex.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  FloorArticleType ");
				if (strWhere.Trim()!="")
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

		#endregion  BasicMethod
		#region ∑÷“≥¡–±Ì ˝æ›

		/// <summary>
		/// ªÒµ√∑÷“≥¡–±Ì ˝æ›
		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize,int pageIndex, out int Counts)
		{
            try
            {
                // Paging is left to the inherited GetListByPager, given the table name and every
                // column; that call also sets Counts.
                return base.GetListByPager("FloorArticleType", "*", strWhere, orderBy, pageSize, pageIndex,out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned on every path, so the catch sets Counts to 0
                // before returning null.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// ªÒµ√∑÷“≥¡–±Ì ˝æ›
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the overload above, except that fldName chooses the columns returned.
                return base.GetListByPager("FloorArticleType", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }		
		}

		#endregion

	}
}
