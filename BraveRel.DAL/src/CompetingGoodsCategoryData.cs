/*
 * Reads and writes rows of the CompetingGoodsCategoryData table, whose rows carry a Parent id, a
 * LevelNum, an attribution template id and image paths besides the name, order and flag fields.
 * Statements are built as text and run through the BaseDal helpers Exists, ExecuteSqlTran, Query
 * and GetListByPager. Single-row operations and the id-list delete bind typed parameters, while
 * where, SET, column and order arguments are inserted into the SQL as given. Short overloads pass
 * a null transaction to their SqlTransaction forms. Exceptions are passed to
 * ExceptionHandler.HandleException and become false, 0 or null results.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using BraveRel.Comm;
using BraveRel.Model;
using System.Data;
namespace BraveRel.DAL
{
	/// <summary>
	/// Both constructors forward a database name, or null, to BaseDal, which chooses the
	/// connection.
	/// </summary>
	public class CompetingGoodsCategoryData:BaseDal
    {
        public CompetingGoodsCategoryData() : base(null) { }
        public CompetingGoodsCategoryData(string dbname) : base(dbname) { }
		#region  基本方法

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Runs the count with the Id bound as a BigInt parameter and the optional tran passed
			// through. A failure is reported as false, the same as a missing row.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from CompetingGoodsCategoryData");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				return Exists(tran, strSql.ToString(),parameters);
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
                strSql.Append("select count(1) from CompetingGoodsCategoryData");
                // A blank condition counts over the whole table, and a null where throws on Trim
                // inside the try, giving false.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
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
		public virtual bool Add(BraveRel.Model.CompetingGoodsCategoryData model)
		{
			// Delegates with a null transaction.
			return Add(model,null);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.CompetingGoodsCategoryData model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("insert into CompetingGoodsCategoryData(");
				// The thirteen columns and the thirteen placeholders must stay in the same order,
				// and each placeholder needs an entry in parameters.
				strSql.Append("Id,CategoryImg,CustomerId,IsAgency,OriginalCategoryImg,ManufacturersId,Name,Parent,OrderIndex,LevelNum,Release,AttributionTemplateId,ImgPath");
				strSql.Append(") values (");
				strSql.Append("@Id,@CategoryImg,@CustomerId,@IsAgency,@OriginalCategoryImg,@ManufacturersId,@Name,@Parent,@OrderIndex,@LevelNum,@Release,@AttributionTemplateId,@ImgPath");
				strSql.Append(") ");
				// Sizes follow the SQL types: 8 for BigInt, 4 for Int, 16 for UniqueIdentifier, 1
				// for Bit, and 50 for each string column.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@CategoryImg", SqlDbType.NVarChar,50),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsAgency", SqlDbType.Bit,1),
					new SqlParameter("@OriginalCategoryImg", SqlDbType.NVarChar,50),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@Parent", SqlDbType.BigInt,8),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@LevelNum", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@AttributionTemplateId", SqlDbType.BigInt,8),
					new SqlParameter("@ImgPath", SqlDbType.VarChar,50)};
				// Indexes 0 to 12 must match the declaration order above. For example, index 7 is
				// Parent and index 11 is AttributionTemplateId.
				parameters[0].Value = model.Id;
				parameters[1].Value = model.CategoryImg;
				parameters[2].Value = model.CustomerId;
				parameters[3].Value = model.IsAgency;
				parameters[4].Value = model.OriginalCategoryImg;
				parameters[5].Value = model.ManufacturersId;
				parameters[6].Value = model.Name;
				parameters[7].Value = model.Parent;
				parameters[8].Value = model.OrderIndex;
				parameters[9].Value = model.LevelNum;
				parameters[10].Value = model.Release;
				parameters[11].Value = model.AttributionTemplateId;
				parameters[12].Value = model.ImgPath;

                // True only when ExecuteSqlTran reports a count above zero.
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
		public virtual bool Update(BraveRel.Model.CompetingGoodsCategoryData model)
		{
			return Update(model, null);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.CompetingGoodsCategoryData model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("update CompetingGoodsCategoryData set ");
				// All thirteen columns are written from the model, and the row is chosen by the
				// same @Id, so its Id stays the same.
				strSql.Append(" Id = @Id , ");
				strSql.Append(" CategoryImg = @CategoryImg , ");
				strSql.Append(" CustomerId = @CustomerId , ");
				strSql.Append(" IsAgency = @IsAgency , ");
				strSql.Append(" OriginalCategoryImg = @OriginalCategoryImg , ");
				strSql.Append(" ManufacturersId = @ManufacturersId , ");
				strSql.Append(" Name = @Name , ");
				strSql.Append(" Parent = @Parent , ");
				strSql.Append(" OrderIndex = @OrderIndex , ");
				strSql.Append(" LevelNum = @LevelNum , ");
				strSql.Append(" Release = @Release , ");
				strSql.Append(" AttributionTemplateId = @AttributionTemplateId , ");
				strSql.Append(" ImgPath = @ImgPath  ");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@CategoryImg", SqlDbType.NVarChar,50),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsAgency", SqlDbType.Bit,1),
					new SqlParameter("@OriginalCategoryImg", SqlDbType.NVarChar,50),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@Parent", SqlDbType.BigInt,8),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@LevelNum", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@AttributionTemplateId", SqlDbType.BigInt,8),
					new SqlParameter("@ImgPath", SqlDbType.VarChar,50)};
				// Same index order as in Add.
				parameters[0].Value = model.Id;
				parameters[1].Value = model.CategoryImg;
				parameters[2].Value = model.CustomerId;
				parameters[3].Value = model.IsAgency;
				parameters[4].Value = model.OriginalCategoryImg;
				parameters[5].Value = model.ManufacturersId;
				parameters[6].Value = model.Name;
				parameters[7].Value = model.Parent;
				parameters[8].Value = model.OrderIndex;
				parameters[9].Value = model.LevelNum;
				parameters[10].Value = model.Release;
				parameters[11].Value = model.AttributionTemplateId;
				parameters[12].Value = model.ImgPath;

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
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where,SqlTransaction tran)
        {
            try
            {
                // setAttSql and where are inserted as written and no parameters are bound, so
                // values must already be part of the text, for example "Release=1" and
                // "Parent=12".
                string sql = String.Format("UPDATE CompetingGoodsCategoryData  SET {0} WHERE {1}",setAttSql,where);
                if (ExecuteSqlTran(tran, sql) > 0)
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
			// Delegates with a null transaction.
			return Delete(Id,null);
		}

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from CompetingGoodsCategoryData ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

                // False covers both a missing Id and a failed delete.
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
			return DeleteList(ids,null);
		}
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids,SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Splitting drops empty entries, so "1,,'2', 3" becomes "1", "'2'" and " 3". Each
                // entry then gets its own parameter named @Id0, @Id1, @Id2 and so on.
                string[] idArray = ids.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                string[] names = new string[idArray.Length];
                SqlParameter[] parameters = new SqlParameter[idArray.Length];
                for (int i = 0; i < idArray.Length; i++)
                {
                    names[i] = "@Id" + i;
                    parameters[i] = new SqlParameter(names[i], SqlDbType.BigInt, 8);
                    // Each entry is trimmed of spaces and then of single quotes before long.Parse,
                    // so quoted lists are accepted. A non-numeric entry or a null ids throws
                    // inside the try before anything runs, so nothing is deleted and the result is
                    // false.
                    parameters[i].Value = long.Parse(idArray[i].Trim().Trim('\''));
                }
                strSql.Append("delete from CompetingGoodsCategoryData ");
                // The statement refers only to the generated names, for example "where ID in
                // (@Id0,@Id1,@Id2)", and the values travel in parameters.
                strSql.Append(" where ID in (" + string.Join(",", names) + ")  ");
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
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from CompetingGoodsCategoryData ");
                // There is no blank check, so a WHERE keyword is always emitted and the caller
                // must pass a condition. The returned count comes straight from ExecuteSqlTran, or
                // is 0 on failure.
                strSql.Append(string.Format(" where {0} ", where));
                return (ExecuteSqlTran(tran, strSql.ToString()));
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
		public virtual BraveRel.Model.CompetingGoodsCategoryData GetModel(long Id)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select Id, CategoryImg, CustomerId, IsAgency, OriginalCategoryImg, ManufacturersId, Name, Parent, OrderIndex, LevelNum, Release, AttributionTemplateId, ImgPath  ");
				strSql.Append("  from CompetingGoodsCategoryData ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				// Filled and returned only when a row exists. Null is returned for no row and for
				// any exception.
				BraveRel.Model.CompetingGoodsCategoryData model=new BraveRel.Model.CompetingGoodsCategoryData();
				DataSet ds = Query(strSql.ToString(),parameters);
				if(ds.Tables[0].Rows.Count>0)
				{

					// Typed columns are parsed only when their text is non-empty, so a database
					// NULL, whose DBNull text is empty, leaves the property at its default.
					if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
					{
						model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
					}
					// String columns are copied as text, so NULL becomes an empty string.
					model.CategoryImg=ds.Tables[0].Rows[0]["CategoryImg"].ToString();
					if(ds.Tables[0].Rows[0]["CustomerId"].ToString()!="")
					{
						// Guid.Parse expects the standard text form that a uniqueidentifier value
						// gives through ToString.
						model.CustomerId= Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["IsAgency"].ToString()!="")
					{
						// "1" or any casing of "true" sets true, and any other non-empty value
						// sets false. A bit read as bool prints "True".
						if((ds.Tables[0].Rows[0]["IsAgency"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsAgency"].ToString().ToLower()=="true"))
						{
							model.IsAgency=true;
						}
						else
						{
							model.IsAgency=false;
						}
					}
					model.OriginalCategoryImg=ds.Tables[0].Rows[0]["OriginalCategoryImg"].ToString();
					if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId= Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
					}
					model.Name=ds.Tables[0].Rows[0]["Name"].ToString();
					// Parent, LevelNum and AttributionTemplateId follow the same pattern: each is
					// parsed only when present, otherwise it keeps its default.
					if(ds.Tables[0].Rows[0]["Parent"].ToString()!="")
					{
						model.Parent=long.Parse(ds.Tables[0].Rows[0]["Parent"].ToString());
					}
					if(ds.Tables[0].Rows[0]["OrderIndex"].ToString()!="")
					{
						model.OrderIndex=int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
					}
					if(ds.Tables[0].Rows[0]["LevelNum"].ToString()!="")
					{
						model.LevelNum=int.Parse(ds.Tables[0].Rows[0]["LevelNum"].ToString());
					}
					if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
					{
						if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
						{
							model.Release=true;
						}
						else
						{
							model.Release=false;
						}
					}
					if(ds.Tables[0].Rows[0]["AttributionTemplateId"].ToString()!="")
					{
						model.AttributionTemplateId=long.Parse(ds.Tables[0].Rows[0]["AttributionTemplateId"].ToString());
					}
					model.ImgPath=ds.Tables[0].Rows[0]["ImgPath"].ToString();
					return model;
				}
				else
				{
					return null;
				}
			}
			catch (Exception ex)
			{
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
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM CompetingGoodsCategoryData ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				// Only the first table of the DataSet is returned.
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
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select ");
				// A top of zero or less leaves out the TOP clause and returns all matching rows.
				if(top>0)
				{
					strSql.Append(" top "+top);
				}
				strSql.Append(" "+fileNames+" FROM  CompetingGoodsCategoryData ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				// The ORDER BY is always appended, so orderBy must not be empty. With top 10, "*",
				// "Parent=0" and "OrderIndex", the query ends "where Parent=0 order by
				// OrderIndex".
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
        /// Paged query over all columns. GetListByPager applies pageSize, pageIndex and the order,
        /// and sets Counts.
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                return GetListByPager("CompetingGoodsCategoryData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts is set to 0 so the out value is defined when the query fails.
                Counts = 0;
                return null;
            }
        }

        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the previous overload, with the column list chosen by the caller through
                // fldName.
                return GetListByPager("CompetingGoodsCategoryData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
		#endregion  基本方法
	}
}
