/*
 * Reads and writes rows of the LifeSlideShow table for BraveRel.Model.LifeSlideShow objects, using
 * the helpers inherited from BaseDal. Writes come in pairs: the short overload forwards a null
 * SqlTransaction to the long one, which builds the statement and calls ExecuteSqlTran. Id-keyed
 * operations bind Id as a BigInt parameter, while string filters, SET lists and id lists go into
 * the SQL as text. Add writes CreateTime but the model-based Update does not, so a slide's
 * creation time stays as inserted. Every method traps exceptions through
 * ExceptionHandler.HandleException and returns false, 0 or null.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:轮播图管理
	/// </summary>
	public class LifeSlideShow : BaseDal
	{
        /// <summary>
        /// The parameterless constructor passes null as the database name to BaseDal. The string
        /// overload passes the caller's name through.
        /// </summary>
        public LifeSlideShow()
            : base(null)
        { }
        public LifeSlideShow(string dbname)
            : base(dbname)
        { }

		#region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
            // Counts the rows with this Id and hands the statement, parameter and optional
            // transaction to the inherited Exists overload. A handled exception returns false,
            // which looks the same as a missing slide.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from LifeSlideShow");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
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
                strSql.Append("select count(1) from LifeSlideShow");
                // Whitespace-only text counts the whole table. A null where throws on Trim and
                // ends as false.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                return Exists(strSql.ToString(), null);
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
		public virtual bool Add(BraveRel.Model.LifeSlideShow model)
		{
            // Delegates with a null transaction to the two-argument form.
            return this.Add(model, null);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.LifeSlideShow model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into LifeSlideShow(");
                // Id, CreateTime and UpdateTime all come from the model, so the caller must set
                // them. Nothing here fills in a key or a timestamp.
                strSql.Append("Id,ManufacturersId,SlideImg,IsLink,MaterialTitle,MaterialDescription,Creater,CreateTime,UpdateTime,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@SlideImg,@IsLink,@MaterialTitle,@MaterialDescription,@Creater,@CreateTime,@UpdateTime,@Release");
                strSql.Append(") ");

                // MaterialDescription uses size -1, the SqlParameter convention for nvarchar(max).
                // IsLink and Release are bit parameters.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SlideImg", SqlDbType.NVarChar,100),
					new SqlParameter("@IsLink", SqlDbType.Bit,1),
					new SqlParameter("@MaterialTitle", SqlDbType.NVarChar,50),
					new SqlParameter("@MaterialDescription", SqlDbType.NVarChar,-1),
					new SqlParameter("@Creater", SqlDbType.NVarChar,50),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                // Indexes 0 to 9 follow the column order of the insert list. Keep them aligned
                // when changing columns.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.SlideImg;
                parameters[3].Value = model.IsLink;
                parameters[4].Value = model.MaterialTitle;
                parameters[5].Value = model.MaterialDescription;
                parameters[6].Value = model.Creater;
                parameters[7].Value = model.CreateTime;
                parameters[8].Value = model.UpdateTime;
                parameters[9].Value = model.Release;

                // True only when the insert affected at least one row.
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
		public virtual bool Update(BraveRel.Model.LifeSlideShow model)
		{
            return this.Update(model, null);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LifeSlideShow model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // CreateTime is absent from both the SET list and the parameters, so an update
                // keeps the stored creation time whatever the model holds. UpdateTime is written
                // from the model and is not refreshed here.
                strSql.Append("update LifeSlideShow set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" SlideImg = @SlideImg , ");
                strSql.Append(" IsLink = @IsLink , ");
                strSql.Append(" MaterialTitle = @MaterialTitle , ");
                strSql.Append(" MaterialDescription = @MaterialDescription , ");
                strSql.Append(" Creater = @Creater , ");
                strSql.Append(" UpdateTime = @UpdateTime , ");
                strSql.Append(" Release = @Release  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // This array has nine entries, one fewer than in Add, so the indexes shift after
                // Creater: UpdateTime is 7 and Release is 8.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SlideImg", SqlDbType.NVarChar,100),
					new SqlParameter("@IsLink", SqlDbType.Bit,1),
					new SqlParameter("@MaterialTitle", SqlDbType.NVarChar,50),
					new SqlParameter("@MaterialDescription", SqlDbType.NVarChar,-1),
					new SqlParameter("@Creater", SqlDbType.NVarChar,50),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.SlideImg;
                parameters[3].Value = model.IsLink;
                parameters[4].Value = model.MaterialTitle;
                parameters[5].Value = model.MaterialDescription;
                parameters[6].Value = model.Creater;
                parameters[7].Value = model.UpdateTime;
                parameters[8].Value = model.Release;

                // Returns false when no slide has the model's Id.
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
        /// 更新指定数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return this.Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新指定数据
        /// </summary>
        /// <param name="setAttSql">更新的字段及名称如：name='n1',age='a1'の用法</param>
        /// <param name="where">更新条件如：id=3 and name='2'</param>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments go in as written. For example, setAttSql "Release=0" and where
                // "Id=4" give UPDATE LifeSlideShow  SET Release=0 WHERE Id=4. A blank argument
                // makes invalid SQL, which the catch reports as false.
                string sqlStr = string.Format(@"UPDATE LifeSlideShow  SET {0} WHERE {1}",
                    setAttSql, where);
                if (ExecuteSqlTran(tran, sqlStr) > 0)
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
			
            return this.Delete(Id, null);
		}
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
			
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LifeSlideShow ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // True only when a slide with that Id was removed.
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
            return this.DeleteList(ids, null);
		}
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LifeSlideShow ");
                // For example, ids "2,9" gives where ID in (2,9). The result is true if either row
                // was deleted. An empty ids produces "in ()", which fails and returns false.
                strSql.Append(" where ID in (" + ids + ")  ");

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
            return this.DeleteByWhere(where, null);
        }
        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LifeSlideShow ");
                // No blank check is made, so where must contain a condition.
                strSql.Append(string.Format(string.Format(@" where {0} ", where)));

                // Returns the number of deleted rows. 0 covers both no match and a handled
                // exception.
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
		public virtual BraveRel.Model.LifeSlideShow GetModel(long Id)
		{
			
			
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ManufacturersId, SlideImg, IsLink, MaterialTitle, MaterialDescription, Creater, CreateTime, UpdateTime, Release  ");
                strSql.Append("  from LifeSlideShow ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is returned only if the query yields a row. Otherwise the method
                // returns null.
                BraveRel.Model.LifeSlideShow model = new BraveRel.Model.LifeSlideShow();
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // NULL columns read as DBNull, whose ToString is empty. Those properties keep
                    // the values the model's constructor gave them.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    // Text columns are copied without a check, so a NULL becomes an empty string.
                    model.SlideImg = ds.Tables[0].Rows[0]["SlideImg"].ToString();
                    if (ds.Tables[0].Rows[0]["IsLink"].ToString() != "")
                    {
                        // A bit column reads back as a bool whose ToString is "True", which the
                        // lowercase comparison matches. The "1" test also accepts a numeric value.
                        // Any other non-empty text, such as "False", sets false.
                        if ((ds.Tables[0].Rows[0]["IsLink"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsLink"].ToString().ToLower() == "true"))
                        {
                            model.IsLink = true;
                        }
                        else
                        {
                            model.IsLink = false;
                        }
                    }
                    model.MaterialTitle = ds.Tables[0].Rows[0]["MaterialTitle"].ToString();
                    model.MaterialDescription = ds.Tables[0].Rows[0]["MaterialDescription"].ToString();
                    model.Creater = ds.Tables[0].Rows[0]["Creater"].ToString();
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        // Both timestamps round-trip through ToString and DateTime.Parse under the
                        // current culture.
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["UpdateTime"].ToString() != "")
                    {
                        model.UpdateTime = DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // Release is decoded the same way as IsLink. A NULL leaves the model's
                        // initial value rather than setting false.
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
                // Query errors and parse errors alike end here and return null, the same result as
                // a missing Id.
                ExceptionHandler.HandleException(ex);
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
                strSql.Append(" FROM LifeSlideShow ");
                // A blank condition returns every slide from the first table of the DataSet.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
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
		public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
		{
			
			
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of 0 or less drops TOP. For example, top 3, fileNames "Id,SlideImg",
                // strWhere "Release=1" and orderBy "UpdateTime desc" give select  top 3
                // Id,SlideImg FROM  LifeSlideShow  where Release=1 order by UpdateTime desc.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  LifeSlideShow ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is appended unconditionally, so orderBy must not be empty.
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
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			
            try
            {
                // Hands the table name, all columns, filter, order and page values to the
                // inherited GetListByPager. That method also sets the total count.
                return GetListByPager("LifeSlideShow", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts must be assigned before an out-parameter method returns, so failure sets
                // it to 0 with a null table.
                Counts = 0;
                return null;
            }
		}
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // The same paging call, but with the caller's column list.
                return GetListByPager("LifeSlideShow", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
