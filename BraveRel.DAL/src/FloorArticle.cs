/*
 * Maps rows of the FloorArticle table to BraveRel.Model.FloorArticle objects and back, running
 * every statement through the query and execute helpers inherited from BaseDal. Single-record
 * lookups, inserts, updates and deletes bind typed SqlParameters, while the filter, column-list,
 * ordering and id-list overloads insert caller-supplied SQL text verbatim. Each write has a short
 * form that forwards a null transaction and a long form that takes a SqlTransaction. Every method
 * catches exceptions, reports them to ExceptionHandler.HandleException and returns false, 0 or
 * null, which also stand for "nothing found" or "nothing changed".
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// Data access for the FloorArticle table; it has the same shape as the Floor class but uses
    /// Unicode column types and has no raw-insert method.
    /// </summary>
    public class FloorArticle : BaseDal
    {
        #region ≈‰÷√
        /// <summary>
        /// Passes null to BaseDal; the second constructor passes the given name through unchanged.
        /// </summary>
        public FloorArticle() : base(null) { }
        public FloorArticle(string dbname) : base(dbname) { }
        #endregion
    
        #region BasicMethod
        /// <summary>
		/// ‘§ÀÚ «∑Ò¥Ê‘⁄¥Àº«¬º
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
            try
            {
                StringBuilder strSql=new StringBuilder();
                strSql.Append("select count(1) from FloorArticle");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The optional tran lets the existence check run inside the caller's open
                // transaction; a thrown exception becomes false.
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
				strSql.Append("select count(1) from FloorArticle");
                // A null where throws and is caught as false; a blank one counts every row, so any
                // row at all makes the result true.
                if (where.Trim() != "")
				{
					strSql.Append(" where "+where);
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
		/// ‘ˆº”“ª∏ˆµ•‘™
		/// </summary>
		public virtual bool Add(BraveRel.Model.FloorArticle model)
		{
            // Forwards with a null transaction to the two-argument Add.
            return Add(model, null);
		}

		/// <summary>
		/// ‘ˆº”“ª∏ˆµ•‘™
		/// </summary>
		public virtual bool Add(BraveRel.Model.FloorArticle model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("insert into FloorArticle(");
				// Nine columns, matched by name and position to the values list that follows; Id
				// comes from the model rather than being generated here.
				strSql.Append("Id,ManufacturersId,Title,CoverImg,Description,CreateTime,Release,TypeId,OrderIndex");
                strSql.Append(") values (");
				strSql.Append("@Id,@ManufacturersId,@Title,@CoverImg,@Description,@CreateTime,@Release,@TypeId,@OrderIndex");
                strSql.Append(") ");
				// Title and CoverImg are NVarChar, unlike Floor's VarChar text columns, and
				// Description's size of -1 declares an nvarchar(max) parameter.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Title", SqlDbType.NVarChar,100),
					new SqlParameter("@CoverImg", SqlDbType.NVarChar,100),
					new SqlParameter("@Description", SqlDbType.NVarChar,-1),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@TypeId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.Title;
				parameters[3].Value = model.CoverImg;
				parameters[4].Value = model.Description;
				parameters[5].Value = model.CreateTime;
				parameters[6].Value = model.Release;
				parameters[7].Value = model.TypeId;
				parameters[8].Value = model.OrderIndex;
				// The insert counts as successful only when the base call reports at least one
				// affected row.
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
        public virtual bool Update(BraveRel.Model.FloorArticle model)
        {
            return Update(model, null);
        }
		/// <summary>
		/// ∏¸–¬
		/// </summary>
		public virtual bool Update(BraveRel.Model.FloorArticle model, SqlTransaction tran)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                // CreateTime is absent from the SET list, so updates keep the original creation
                // time; Id is set to the same value it is matched on.
                strSql.Append("update FloorArticle set ");
                            strSql.Append(" Id = @Id , ");
                            strSql.Append(" ManufacturersId = @ManufacturersId , ");
                            strSql.Append(" Title = @Title , ");
                            strSql.Append(" CoverImg = @CoverImg , ");
                            strSql.Append(" Description = @Description , ");
                                                        strSql.Append(" Release = @Release , ");
                            strSql.Append(" TypeId = @TypeId , ");
                            strSql.Append(" OrderIndex = @OrderIndex  ");
            			strSql.Append(" where ");
    			            strSql.Append(" Id = @Id  ");
                // With eight parameters and no CreateTime, Release moves to index 5 and OrderIndex
                // to 7, unlike in Add.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Title", SqlDbType.NVarChar,100),
					new SqlParameter("@CoverImg", SqlDbType.NVarChar,100),
					new SqlParameter("@Description", SqlDbType.NVarChar,-1),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@TypeId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.Title;
                parameters[3].Value = model.CoverImg;
                parameters[4].Value = model.Description;
                parameters[5].Value = model.Release;
                parameters[6].Value = model.TypeId;
                parameters[7].Value = model.OrderIndex;

                // Returns false both when no row has this Id and when the statement throws.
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
                // setAttSql "Release = 1" with where "TypeId = 4" gives "UPDATE FloorArticle  SET
                // Release = 1 WHERE TypeId = 4", affecting every matching row.
                string sql = string.Format("UPDATE FloorArticle  SET {0} WHERE {1}", setAttSql, where);
                // This call uses the base overload without a parameter array, so all values must
                // already be written into the text.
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
            // Forwards with a null transaction to the two-argument Delete.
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
                strSql.Append("delete from FloorArticle ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // A positive count means the single row with this Id was removed.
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
            // Forwards with a null transaction; ids is a comma-separated list of keys.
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
                strSql.Append("delete from FloorArticle ");
                // ids "10,11" produces "delete from FloorArticle  where ID in (10,11)"; the text
                // is inserted verbatim.
                strSql.Append(" where ID in (" + ids + ")  ");
                int n = ExecuteSqlTran(tran,strSql.ToString());
                // True as soon as any listed row was deleted, even if others did not exist.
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
            // Forwards with a null transaction and returns the number of rows deleted.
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
                strSql.Append("delete from FloorArticle ");
                strSql.Append(string.Format(" where {0} ", where));
                // The affected-row count is returned directly; 0 results both from no match and
                // from a caught exception.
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
		public virtual BraveRel.Model.FloorArticle GetModel(long Id)
		{			
            try
            {
                StringBuilder strSql=new StringBuilder();
                // The explicit column names here must match the indexer names used when filling
                // the model.
                strSql.Append("select Id, ManufacturersId, Title, CoverImg, Description, CreateTime, Release, TypeId , OrderIndex ");
                strSql.Append("  from FloorArticle ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // Created before the query, but returned only if the lookup finds a row.
                BraveRel.Model.FloorArticle model = new BraveRel.Model.FloorArticle();
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // DBNull.ToString gives "", so NULL columns are skipped and keep the model's
                    // defaults.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    // Text columns are copied without a check, so NULL values become empty
                    // strings.
                    model.Title = ds.Tables[0].Rows[0]["Title"].ToString();
                    model.CoverImg = ds.Tables[0].Rows[0]["CoverImg"].ToString();
                    model.Description = ds.Tables[0].Rows[0]["Description"].ToString();
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // A bit column reads as a bool whose ToString is "True"; after lowercasing
                        // it matches "true", "1" is accepted too, and any other non-empty value
                        // sets false.
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["TypeId"].ToString() != "")
                    {
                        model.TypeId = long.Parse(ds.Tables[0].Rows[0]["TypeId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
                    }
                    // Only the first row of the first table is mapped; Id is the key, so at most
                    // one row is expected.
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Parse or query failures are logged and mapped to null, the same value as a
                // missing Id.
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
				strSql.Append(" FROM FloorArticle ");
				// A null strWhere throws and yields null from the catch; a blank one selects the
				// whole table.
				if (strWhere.Trim()!="")
				{
                    strSql.Append(" where " + strWhere);
				}
				// The first table of the DataSet holds the rows of this single query.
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
                // A top of 0 or below adds no TOP clause and returns every matching row.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is the raw select list, e.g. "Id,Title"; it is not checked against the
                // table's columns.
                strSql.Append(" " + fileNames + " FROM  FloorArticle ");
				if (strWhere.Trim()!="")
				{
                    strSql.Append(" where " + strWhere);
				}
                // orderBy is always appended, so an empty value produces an incomplete statement
                // whose error is caught and returns null.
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
                // Paging and the total count come from the base pager, called here with this
                // table's name and all columns.
                return base.GetListByPager("FloorArticle", "*", strWhere, orderBy, pageSize, pageIndex,out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                // The out parameter has to be assigned before returning, so a failed page reports
                // a count of 0 with a null table.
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
                // Same paging call, but fldName restricts the columns returned on each page.
                return base.GetListByPager("FloorArticle", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
