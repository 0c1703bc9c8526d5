/*
 * Reads and writes rows of the ProductCategoryData table, whose fifteen columns are Id,
 * ManufacturersId, Name, Parent, OrderIndex, LevelNum, Release, AttributionTemplateId, ImgPath,
 * IsPcProductListShow, CategoryImg, CustomerId, IsAgency, OriginalCategoryImg and
 * CategoryPosterImg. Each data method builds SQL and passes it, with any SqlParameter array, to
 * the inherited BaseDal helpers, or passes the table name to GetListByPager for paging. It then
 * reduces the outcome to a bool, a count, a model or a DataTable. Overloads without a
 * SqlTransaction pass null for it. Exceptions go to ExceptionHandler.HandleException and are
 * replaced by false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:ProductCategoryData
	/// </summary>
	public class ProductCategoryData:BaseDal
	{
        /// <summary>
        /// Calls the parameterless BaseDal constructor, whereas ProductCategoryBrand's
        /// parameterless constructor passes null.
        /// </summary>
        public ProductCategoryData() : base()
        { }
        /// <summary>
        /// Passes dbname unchanged to BaseDal.
        /// </summary>
        public ProductCategoryData(string dbname): base(dbname)
        { }
        #region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Checks for the Id through the base Exists with a BigInt parameter. False comes back
			// both when no row matches and after a handled exception.
			try
            {

                StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from ProductCategoryData");
				strSql.Append(" where ");
                                strSql.Append(" Id = @Id  ");
						SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			return Exists(tran, strSql.ToString(),parameters);
            }
            catch (System.Exception ex)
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
        // where is raw SQL with no parameters. Empty or whitespace means no filter, and a null
        // where throws in Trim and ends as false.
        try
        {

            StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from ProductCategoryData");
            if (where.Trim() != "")
            {
				strSql.Append(" where "+where);
            }
            return Exists(strSql.ToString(), null);
        }
        catch (System.Exception ex)
        {
            ExceptionHandler.HandleException(ex);
            return false;
        }
        }


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ProductCategoryData model)
		{

            return Add(model, null);
		}
        /// <summary>
        /// All fifteen columns are written, Id included, so model.Id must already hold the key.
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProductCategoryData model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ProductCategoryData(");
                strSql.Append("Id,ManufacturersId,Name,Parent,OrderIndex,LevelNum,Release,AttributionTemplateId,ImgPath,IsPcProductListShow,CategoryImg,CustomerId,IsAgency,OriginalCategoryImg,CategoryPosterImg");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@Name,@Parent,@OrderIndex,@LevelNum,@Release,@AttributionTemplateId,@ImgPath,@IsPcProductListShow,@CategoryImg,@CustomerId,@IsAgency,@OriginalCategoryImg,@CategoryPosterImg");
                strSql.Append(") ");

                // Positions are fixed by the index assignments below, from 0 Id to 14
                // CategoryPosterImg. A new column therefore has to be added at the same place in
                // the column list, the value list, this array and the assignments. Name and three
                // image columns are NVarChar 50, ImgPath is VarChar 50, and Release,
                // IsPcProductListShow and IsAgency are Bit.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@Parent", SqlDbType.BigInt,8),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@LevelNum", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@AttributionTemplateId", SqlDbType.BigInt,8),
					new SqlParameter("@ImgPath", SqlDbType.VarChar,50),
					new SqlParameter("@IsPcProductListShow", SqlDbType.Bit,1),
					new SqlParameter("@CategoryImg", SqlDbType.NVarChar,50),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsAgency", SqlDbType.Bit,1),
					new SqlParameter("@OriginalCategoryImg", SqlDbType.NVarChar,50),
					new SqlParameter("@CategoryPosterImg", SqlDbType.NVarChar,50)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.Name;
                parameters[3].Value = model.Parent;
                parameters[4].Value = model.OrderIndex;
                parameters[5].Value = model.LevelNum;
                parameters[6].Value = model.Release;
                parameters[7].Value = model.AttributionTemplateId;
                parameters[8].Value = model.ImgPath;
                parameters[9].Value = model.IsPcProductListShow;
                parameters[10].Value = model.CategoryImg;
                parameters[11].Value = model.CustomerId;
                parameters[12].Value = model.IsAgency;
                parameters[13].Value = model.OriginalCategoryImg;
                parameters[14].Value = model.CategoryPosterImg;

                // True only when ExecuteSqlTran returns a count above zero; anything else, or an
                // exception, gives false.
                if (ExecuteSqlTran(tran, strSql.ToString(),parameters) > 0)
                {
                     return true;
                }
                else
                {
                     return false;
                }
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
		/// <summary>
		///  更新数据表
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProductCategoryData model)
		{

            return Update(model, null);
		}
        /// <summary>
        ///  更新数据表
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProductCategoryData model, SqlTransaction tran)
        {
            // Overwrites every non-key column of the row matched by model.Id. Fields the caller
            // left at their defaults overwrite what is stored. Id is set to the same @Id used in
            // WHERE, so the key stays unchanged.
            try
            {


                StringBuilder strSql = new StringBuilder();
                strSql.Append("update ProductCategoryData set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" Name = @Name , ");
                strSql.Append(" Parent = @Parent , ");
                strSql.Append(" OrderIndex = @OrderIndex , ");
                strSql.Append(" LevelNum = @LevelNum , ");
                strSql.Append(" Release = @Release , ");
                strSql.Append(" AttributionTemplateId = @AttributionTemplateId , ");
                strSql.Append(" ImgPath = @ImgPath , ");
                strSql.Append(" IsPcProductListShow = @IsPcProductListShow , ");
                strSql.Append(" CategoryImg = @CategoryImg , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" IsAgency = @IsAgency , ");
                strSql.Append(" OriginalCategoryImg = @OriginalCategoryImg , ");
                strSql.Append(" CategoryPosterImg = @CategoryPosterImg  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

                // Same order, types and sizes as in Add; the fifteen index assignments below must
                // stay in step with it.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@Parent", SqlDbType.BigInt,8),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@LevelNum", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@AttributionTemplateId", SqlDbType.BigInt,8),
					new SqlParameter("@ImgPath", SqlDbType.VarChar,50),
					new SqlParameter("@IsPcProductListShow", SqlDbType.Bit,1),
					new SqlParameter("@CategoryImg", SqlDbType.NVarChar,50),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsAgency", SqlDbType.Bit,1),
					new SqlParameter("@OriginalCategoryImg", SqlDbType.NVarChar,50),
					new SqlParameter("@CategoryPosterImg", SqlDbType.NVarChar,50)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.Name;
                parameters[3].Value = model.Parent;
                parameters[4].Value = model.OrderIndex;
                parameters[5].Value = model.LevelNum;
                parameters[6].Value = model.Release;
                parameters[7].Value = model.AttributionTemplateId;
                parameters[8].Value = model.ImgPath;
                parameters[9].Value = model.IsPcProductListShow;
                parameters[10].Value = model.CategoryImg;
                parameters[11].Value = model.CustomerId;
                parameters[12].Value = model.IsAgency;
                parameters[13].Value = model.OriginalCategoryImg;
                parameters[14].Value = model.CategoryPosterImg;

                if (ExecuteSqlTran(tran, strSql.ToString(),parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

		public virtual bool Update(string setAttSql,string where)
		{

            return Update(setAttSql, where, null);
		}
        /// <summary>
        /// Both strings go into the statement verbatim. For example, setAttSql "Release = 0" with
        /// where "Parent = 7" yields "UPDATE ProductCategoryData  SET Release = 0 WHERE Parent =
        /// 7". where is never checked for emptiness, so it must hold a condition.
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {


                string strSql = string.Format("UPDATE ProductCategoryData  SET {0} WHERE {1}", setAttSql, where);

                // True only when ExecuteSqlTran, called without parameters, returns a count above
                // zero.
                if (ExecuteSqlTran(tran, strSql) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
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

            return Delete(Id, null);
		}
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            // Deletes by Id through a BigInt parameter; the result is true only for a count above
            // zero.
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProductCategoryData ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                if (ExecuteSqlTran(tran, strSql.ToString(),parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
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
        /// ids becomes the body of an IN list as given, so "4,9" yields "delete from
        /// ProductCategoryData  where ID in (4,9)  ". The values are not parsed or checked here.
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {


                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProductCategoryData ");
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
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {

            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// Returns the count itself. A handled exception also returns 0, so 0 alone does not tell a
        /// failure from a zero count, and where must not be empty because " where " is always
        /// written.
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProductCategoryData ");
                strSql.Append(string.Format(" where {0} ", where));
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ProductCategoryData GetModel(long Id)
		{
			// Unlike ProductCategoryBrand.GetModel, the SQL building here also sits inside try.
			try
            {

                StringBuilder strSql=new StringBuilder();
				strSql.Append("select Id, ManufacturersId, Name, Parent, OrderIndex, LevelNum, Release, AttributionTemplateId, ImgPath, IsPcProductListShow, CategoryImg, CustomerId, IsAgency, OriginalCategoryImg, CategoryPosterImg  ");
				strSql.Append("  from ProductCategoryData ");
				strSql.Append(" where Id=@Id ");
						SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;


            // The model is filled only if the query returns a row; otherwise null is returned.
            BraveRel.Model.ProductCategoryData model = new BraveRel.Model.ProductCategoryData();
            DataSet ds = Query(strSql.ToString(),parameters);
			// Only the first row of the first table is read.
			if(ds.Tables[0].Rows.Count>0)
			{
                // Non-string columns are copied only when their text is non-empty, because DBNull
                // turns into an empty string; a NULL column leaves the model's default in place.
                if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                {
                    model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                {
                    model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                }
                // String columns skip that check, so a NULL Name becomes an empty string rather
                // than null.
                model.Name = ds.Tables[0].Rows[0]["Name"].ToString();
                if (ds.Tables[0].Rows[0]["Parent"].ToString() != "")
                {
                    model.Parent = long.Parse(ds.Tables[0].Rows[0]["Parent"].ToString());
                }
                if (ds.Tables[0].Rows[0]["OrderIndex"].ToString() != "")
                {
                    model.OrderIndex = int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
                }
                if (ds.Tables[0].Rows[0]["LevelNum"].ToString() != "")
                {
                    model.LevelNum = int.Parse(ds.Tables[0].Rows[0]["LevelNum"].ToString());
                }
                // A bit column comes back as a bool whose text is "True" or "False". Accepting
                // "1", or the lowercased text "true", turns it back into true, and any other
                // non-empty text gives false. For example, "True" lowercases to "true" and sets
                // Release to true.
                if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                    {
                        model.Release = true;
                    }
                    else
                    {
                        model.Release = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["AttributionTemplateId"].ToString() != "")
                {
                    model.AttributionTemplateId = long.Parse(ds.Tables[0].Rows[0]["AttributionTemplateId"].ToString());
                }
                // Same string rule as Name: NULL becomes an empty string.
                model.ImgPath = ds.Tables[0].Rows[0]["ImgPath"].ToString();
                // Same text-to-bool rule as Release.
                if (ds.Tables[0].Rows[0]["IsPcProductListShow"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["IsPcProductListShow"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsPcProductListShow"].ToString().ToLower() == "true"))
                    {
                        model.IsPcProductListShow = true;
                    }
                    else
                    {
                        model.IsPcProductListShow = false;
                    }
                }
                model.CategoryImg = ds.Tables[0].Rows[0]["CategoryImg"].ToString();
                // Guid.Parse throws on text that is not a valid Guid, which sends the method to
                // the catch and returns null.
                if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                {
                    model.CustomerId = Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                }
                if (ds.Tables[0].Rows[0]["IsAgency"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["IsAgency"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsAgency"].ToString().ToLower() == "true"))
                    {
                        model.IsAgency = true;
                    }
                    else
                    {
                        model.IsAgency = false;
                    }
                }
                // Both image columns follow the string rule, so NULL becomes an empty string.
                model.OriginalCategoryImg = ds.Tables[0].Rows[0]["OriginalCategoryImg"].ToString();
                model.CategoryPosterImg = ds.Tables[0].Rows[0]["CategoryPosterImg"].ToString();

				return model;
			}
			else
			{
				return null;
			}


            }
            catch (System.Exception ex)
            {
                // A failed query or parse returns null, the same as a missing row.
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
                                strSql.Append(" FROM ProductCategoryData ");
                                // Empty or whitespace strWhere selects every row; otherwise it is
                                // appended verbatim. A null strWhere throws in Trim and returns
                                // null.
                                if(strWhere.Trim()!="")
                                {
                                    strSql.Append(" where "+strWhere);
                                }
                                return Query(strSql.ToString()).Tables[0];
                         }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }

		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top, string fileNames,string strWhere,string orderBy)
		{
            try
            {

			    StringBuilder strSql=new StringBuilder();
				strSql.Append("select "); 
                // TOP is added only for a top above 0. For example, top 3, fileNames "Id, Name",
                // strWhere "" and orderBy "OrderIndex" give "select  top 3 Id, Name FROM
                // ProductCategoryData  order by OrderIndex".
                if(top>0)
                {
					strSql.Append(" top "+top.ToString());
				}
				strSql.Append(" "+fileNames+" FROM  ProductCategoryData ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				// " order by " is appended unconditionally, so callers must pass a non-empty
				// orderBy.
				strSql.Append(" order by " + orderBy);
				return Query(strSql.ToString()).Tables[0];
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        #region GetListByPager

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere,string orderBy,int pageSize,int pageIndex,out int Counts)
		{
            try
            {
 // Selects all columns; paging, pageSize, pageIndex and the total in Counts are left to
 // GetListByPager.
 return GetListByPager("ProductCategoryData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned on every path, and the call may have thrown
                // before setting it, so the catch sets 0.
                Counts = 0;
                return null;
            }
        }
		/// <summary>
		/// 分页获取指定字段的数据列表
		/// </summary>
		public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
 // Same as above, with the column list chosen by the caller in fldName.
 return GetListByPager("ProductCategoryData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
		#endregion
		#endregion  BasicMethod
 
	}
}
