/*
 * Reads and writes rows of the AdvertisementData table, whose columns are Id, Release, Item2Id,
 * ManufacturersId, Title, Url, CreateTime, OrderIndex, ItemId, Category and ImgName. SQL is built
 * as strings and run through the BaseDal helpers Exists, ExecuteSqlTran, Query and GetListByPager.
 * Each write or delete has a SqlTransaction overload, and the shorter overload forwards null for
 * it. Keyed values are bound as typed parameters, and DeleteList rebuilds its id list from parsed
 * numbers. The where, set, field and order strings go into the text verbatim. Failures are passed
 * to ExceptionHandler.HandleException and turned into false, 0 or null. Updating a whole model
 * leaves the stored CreateTime untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
	/// <summary>
	/// AdvertisementData
	/// </summary>
	public class AdvertisementData : BaseDal
	{

        #region  构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public AdvertisementData() : base(null) { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbname"></param>
        public AdvertisementData(String dbname) : base(dbname) { }
        #endregion
		#region  ExistsSql
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			try
			{
				StringBuilder	strSql=new StringBuilder();
				strSql.Append("select count(1) from AdvertisementData");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				// Id is bound as a BigInt parameter, and tran (null by default) is passed through
				// to the base Exists.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				return Exists(tran, strSql.ToString(),parameters);
			}
			catch(Exception e)
			{
				ExceptionHandler.HandleException(e);
			   return false;               
			}
		}
        /// <summary>
        /// 根据指定条件Where判断记录是否存在
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from AdvertisementData");
                // A blank where counts the whole table. A null where throws at Trim, is reported,
                // and gives false.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                return Exists(strSql.ToString(), null);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }
		#endregion
		#region  AddSql
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(Model.AdvertisementData model)
		{
            // Forwards with a null transaction.
            return Add(model, null);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(Model.AdvertisementData model, SqlTransaction tran)
        {
            try
            {
                StringBuilder	strSql=new StringBuilder();
                    strSql.Append("insert into AdvertisementData(");			
                    // Id is written explicitly, so the caller sets the key in model.Id. The column
                    // list, the values list and the parameter array are matched by position and
                    // must stay in the same order.
                    strSql.Append("Id,Release,Item2Id,ManufacturersId,Title,Url,CreateTime,OrderIndex,ItemId,Category,ImgName");
                    strSql.Append(") values (");
                    strSql.Append("@Id,@Release,@Item2Id,@ManufacturersId,@Title,@Url,@CreateTime,@OrderIndex,@ItemId,@Category,@ImgName");
                    strSql.Append(") ");
                // Release is bit and both Guid columns are uniqueidentifier. Title and ImgName are
                // nvarchar(50) and Url is nvarchar(100). CreateTime is DateTime with no size.
                SqlParameter[] parameters = {
					        new SqlParameter("@Id", SqlDbType.BigInt,8),
                        new SqlParameter("@Release", SqlDbType.Bit,1),
                        new SqlParameter("@Item2Id", SqlDbType.UniqueIdentifier,16),
                        new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
                        new SqlParameter("@Title", SqlDbType.NVarChar,50),
                        new SqlParameter("@Url", SqlDbType.NVarChar,100),
                        new SqlParameter("@CreateTime", SqlDbType.DateTime),
                        new SqlParameter("@OrderIndex", SqlDbType.Int,4),
                        new SqlParameter("@ItemId", SqlDbType.BigInt,8),
                        new SqlParameter("@Category", SqlDbType.Int,4),
                        new SqlParameter("@ImgName", SqlDbType.NVarChar,50)};            
                parameters[0].Value = model.Id;
                parameters[1].Value = model.Release;
                parameters[2].Value = model.Item2Id;
                parameters[3].Value = model.ManufacturersId;
                parameters[4].Value = model.Title;
                parameters[5].Value = model.Url;
                // The creation time is whatever the caller put in the model, not the server's
                // clock.
                parameters[6].Value = model.CreateTime;
                parameters[7].Value = model.OrderIndex;
                parameters[8].Value = model.ItemId;
                parameters[9].Value = model.Category;
                parameters[10].Value = model.ImgName;            
                // Returns true only when the insert affected at least one row.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
           }
        }


        #endregion
		#region  UpdateSql
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(Model.AdvertisementData model)
		{
            // Forwards with a null transaction.
            return Update(model, null);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(Model.AdvertisementData model, SqlTransaction tran)
        {
            try
            {
                StringBuilder	strSql=new StringBuilder();
                // CreateTime is left out of the SET list, so an update keeps the stored creation
                // time whatever model.CreateTime holds. Id is set to its own matched value, so the
                // key cannot change here.
                strSql.Append("update AdvertisementData set ");
                    strSql.Append(" Id = @Id , ");
                    strSql.Append(" Release = @Release , ");
                    strSql.Append(" Item2Id = @Item2Id , ");
                    strSql.Append(" ManufacturersId = @ManufacturersId , ");
                    strSql.Append(" Title = @Title , ");
                    strSql.Append(" Url = @Url , ");
                    strSql.Append(" OrderIndex = @OrderIndex , ");
                    strSql.Append(" ItemId = @ItemId , ");
                    strSql.Append(" Category = @Category , ");
                    strSql.Append(" ImgName = @ImgName  ");
                strSql.Append(" where ");
                    strSql.Append(" Id = @Id  ");
                // This array has ten entries against eleven in Add, so the indexes shift from
                // OrderIndex on. Index 6 is OrderIndex here but CreateTime in Add, and adding a
                // column means renumbering the assignments below.
                SqlParameter[] parameters = {
					        new SqlParameter("@Id", SqlDbType.BigInt,8),
                        new SqlParameter("@Release", SqlDbType.Bit,1),
                        new SqlParameter("@Item2Id", SqlDbType.UniqueIdentifier,16),
                        new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
                        new SqlParameter("@Title", SqlDbType.NVarChar,50),
                        new SqlParameter("@Url", SqlDbType.NVarChar,100),
                        new SqlParameter("@OrderIndex", SqlDbType.Int,4),
                        new SqlParameter("@ItemId", SqlDbType.BigInt,8),
                        new SqlParameter("@Category", SqlDbType.Int,4),
                        new SqlParameter("@ImgName", SqlDbType.NVarChar,50)};            
                parameters[0].Value = model.Id;
                parameters[1].Value = model.Release;
                parameters[2].Value = model.Item2Id;
                parameters[3].Value = model.ManufacturersId;
                parameters[4].Value = model.Title;
                parameters[5].Value = model.Url;
                parameters[6].Value = model.OrderIndex;
                parameters[7].Value = model.ItemId;
                parameters[8].Value = model.Category;
                parameters[9].Value = model.ImgName;            
                // Returns false when no row has model.Id, as well as when an exception was caught.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }

        /// <summary>
        /// 更新一条或多条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Forwards with a null transaction.
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新一条或多条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both strings are inserted verbatim and must be valid SQL. For example, setAttSql
                // "Release = 0" with where "Category = 3" gives "UPDATE AdvertisementData  SET
                // Release = 0 WHERE Category = 3".
                string sql = String.Format("UPDATE AdvertisementData  SET {0} WHERE {1}", setAttSql, where);
                // Returns true when at least one row changed.
                if (ExecuteSqlTran(tran, sql) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }
		#endregion
		#region  DeleteSql
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id)
		{
            // Forwards with a null transaction.
            return Delete(Id, null);
		}
         /// <summary>
         /// 删除一条数据
         /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
             try
             {
                 StringBuilder	strSql=new StringBuilder();
                 strSql.Append("delete from AdvertisementData ");
                 strSql.Append(" where Id=@Id ");            
                 SqlParameter[] parameters = {
					        new SqlParameter("@Id", SqlDbType.BigInt,8)			 };
                 parameters[0].Value = Id;            
                 // Returns true when the row with this Id was removed, and false when none matched
                 // or an exception was caught.
                 if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0){return true;}else{return false;}
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
            // Forwards with a null transaction.
            return DeleteList(ids, null);
		}         
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
             try
             {
                 List<string> idParts = new List<string>();
                 // A null ids is treated as an empty string before being split on commas.
                 foreach (string part in (ids ?? "").Split(','))
                 {
                     long value;
                     // Each piece is trimmed of spaces and then of single quotes, and it is kept
                     // only if it parses as a long. The piece is rewritten from the parsed number,
                     // so " 12,'34', abc,5" becomes 12, 34 and 5, and "abc" is dropped without
                     // notice.
                     if (long.TryParse(part.Trim().Trim('\''), out value))
                     {
                         idParts.Add(value.ToString());
                     }
                 }
                 StringBuilder	strSql=new StringBuilder();
                 strSql.Append("delete from AdvertisementData ");
                 // Only the cleaned numbers reach the IN list, for example "where ID in
                 // (12,34,5)".
                 strSql.Append(" where ID in ("+string.Join(",", idParts)+")  ");
                 // Returns true if any listed row was deleted.
                 if (ExecuteSqlTran(tran, strSql.ToString()) > 0){return true;}else{return false;}
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
           }
        }

        /// <summary>
        /// 批量删除数据 //不推荐使用, 如要删除, 请使用传入id或是传入最好的方式
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Forwards with a null transaction.
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 批量删除数据 //不推荐使用, 如要删除, 请使用传入id或是传入最好的方式
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
             try
             {
                 StringBuilder	strSql=new StringBuilder();
                 strSql.Append("delete from AdvertisementData ");
                 // WHERE is always written, so where must hold a condition.
                 strSql.Append(string.Format(string.Format(" where {0} ", where)));
                 // Returns the affected-row count, which is 0 when nothing matched and also 0
                 // after a caught exception.
                 return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return 0;
           }
        }
		#endregion
		#region  GetModel
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual Model.AdvertisementData GetModel(long Id)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select Id, Release, Item2Id, ManufacturersId, Title, Url, CreateTime, OrderIndex, ItemId, Category, ImgName  ");
				strSql.Append("  from AdvertisementData ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;
				// The model is built up only when the query returns a row, and it is returned only
				// in that case.
				Model.AdvertisementData model=new Model.AdvertisementData();

				DataSet ds=Query(strSql.ToString(),parameters);
				// No matching row gives null, just as an exception does.
				if(ds.Tables[0].Rows.Count>0)
				{
                    // DBNull.ToString() is "", so each of these checks skips a NULL column and
                    // leaves the model's default in place.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
					{
						model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
					}
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
					{
                        // Release is true when the text is "1" or, ignoring case, "true", and
                        // false otherwise. A bit column arrives in a DataSet as a bool whose text
                        // is "True" or "False", so the second test is the one that normally
                        // matches.
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
						{
							model.Release=true;
						}
						else
						{
							model.Release=false;
						}
					}
					// Guid.Parse reads the value back from its string form.
					if(ds.Tables[0].Rows[0]["Item2Id"].ToString()!="")
					{
					   model.Item2Id=Guid.Parse(ds.Tables[0].Rows[0]["Item2Id"].ToString());
					}
					if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
					{
					   model.ManufacturersId=Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
					}
					// A NULL Title or Url becomes "" rather than null.
					model.Title=ds.Tables[0].Rows[0]["Title"].ToString();
					model.Url=ds.Tables[0].Rows[0]["Url"].ToString();
					if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
					{
						// The date goes through its string form in the current culture. The
						// default format carries no fractional seconds, so the model's value comes
						// back to the whole second.
						model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
					}
					if(ds.Tables[0].Rows[0]["OrderIndex"].ToString()!="")
					{
						model.OrderIndex=int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
					}
					if(ds.Tables[0].Rows[0]["ItemId"].ToString()!="")
					{
						model.ItemId=long.Parse(ds.Tables[0].Rows[0]["ItemId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["Category"].ToString()!="")
					{
						model.Category=int.Parse(ds.Tables[0].Rows[0]["Category"].ToString());
					}
					// A NULL ImgName becomes "".
					model.ImgName=ds.Tables[0].Rows[0]["ImgName"].ToString();
					return model;
				}
				else
				{
					return null;
				}
			}
			catch(Exception e)
			{
				// The exception is reported and null returned, matching the no-row case.
				ExceptionHandler.HandleException(e);
			    return null;
		   }
		}
		#endregion
		#region  GetList
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM AdvertisementData ");
				// A blank strWhere returns every row. A null strWhere throws at Trim, and the
				// catch returns null.
				if(strWhere.Trim()!="")
				{
                    strSql.Append(" where " + strWhere);
				}
				return Query(strSql.ToString()).Tables[0];
			}
			catch(Exception e)
			{
				ExceptionHandler.HandleException(e);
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
                // top of 0 or less omits TOP. For example, top 3 with fileNames "Id,Title" gives
                // "select  top 3 Id,Title FROM  AdvertisementData".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  AdvertisementData ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always appended, so orderBy must name at least one column.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表  //分页使用, 后面必须要自己加上desc                       
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paging and the total count come from GetListByPager with every column selected.
                // Counts is whatever it reports.
                return GetListByPager("AdvertisementData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                // Counts is an out parameter, so the catch must assign it; it is set to 0
                // alongside the null table.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表  //分页使用, 后面必须要自己加上desc  
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // fldName is the select list passed to the pager; everything else matches the
                // overload above.
                return GetListByPager("AdvertisementData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                Counts = 0;
                return null;
            }
        }
		#endregion
	}
}
