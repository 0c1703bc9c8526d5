/*
 * Reads and writes rows of the ProductCustomItemData table, each holding a ProductId, a Name/Value
 * pair, an OrderIndex and a Release flag, by building SQL text for the query and execute helpers
 * inherited from BaseDal and mapping rows to BraveRel.Model.ProductCustomItemData. Most writes
 * have an overload without a SqlTransaction that forwards null, so the same code serves standalone
 * and transactional callers. Single-row methods bind Id and field values through SqlParameter
 * arrays, while the where, set, id-list and column methods place caller text directly in the
 * statement. Apart from executeSql, each method catches exceptions, passes them to
 * ExceptionHandler.HandleException and returns false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:ProductCustomItemData
	/// </summary>
	public class ProductCustomItemData:BaseDal
	{
        /// <summary>
        /// Uses BaseDal's parameterless constructor rather than passing a database name.
        /// </summary>
        public ProductCustomItemData() : base()
        { }
        /// <summary>
        /// Hands the given database name to BaseDal.
        /// </summary>
        public ProductCustomItemData(string dbname): base(dbname)
        { }
        #region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			try
            {

                // Counts rows with the given Id and lets the inherited Exists overload that takes
                // the transaction turn the count into a boolean.
                StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from ProductCustomItemData");
				strSql.Append(" where ");
                                strSql.Append(" Id = @Id  ");
						SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			return Exists(tran, strSql.ToString(),parameters);
            }
            catch (System.Exception ex)
            {
                // Any failure is reported through the handler and read as false, the same answer
                // as a missing row.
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

            StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from ProductCustomItemData");
            // A blank where counts the whole table, so the result only says whether it has any
            // rows; a null where throws on Trim and returns false from the catch.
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
        /// Runs any SQL text through the inherited ExecuteSql and returns its int; with no
        /// try/catch here, an exception reaches the caller, unlike every other method in this
        /// class, and no transaction can be passed.
        /// </summary>
        public virtual int executeSql(string SQLString)
        {
            return ExecuteSql(SQLString);
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ProductCustomItemData model)
		{

            // Forwards with a null transaction to the two-argument overload.
            return Add(model, null);
		}
        public virtual bool Add(BraveRel.Model.ProductCustomItemData model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ProductCustomItemData(");
                // All six columns are inserted, Id included, so the key comes from the caller's
                // model.
                strSql.Append("Id,ProductId,Name,Value,OrderIndex,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@ProductId,@Name,@Value,@OrderIndex,@Release");
                strSql.Append(") ");

                // Values are assigned by index below, so the parameter list and the assignments
                // must stay in the same order.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@Value", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ProductId;
                parameters[2].Value = model.Name;
                parameters[3].Value = model.Value;
                parameters[4].Value = model.OrderIndex;
                parameters[5].Value = model.Release;

                // At least one affected row means success; zero rows and caught exceptions both
                // give false.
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
		public virtual bool Update(BraveRel.Model.ProductCustomItemData model)
		{

            return Update(model, null);
		}
        /// <summary>
        ///  更新数据表
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProductCustomItemData model, SqlTransaction tran)
        {
            try
            {


                StringBuilder strSql = new StringBuilder();
                strSql.Append("update ProductCustomItemData set ");
                // Id is set to its own value because @Id also selects the row; every other column
                // is overwritten from the model, so fields left at their defaults replace what is
                // stored.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ProductId = @ProductId , ");
                strSql.Append(" Name = @Name , ");
                strSql.Append(" Value = @Value , ");
                strSql.Append(" OrderIndex = @OrderIndex , ");
                strSql.Append(" Release = @Release  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@Value", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ProductId;
                parameters[2].Value = model.Name;
                parameters[3].Value = model.Value;
                parameters[4].Value = model.OrderIndex;
                parameters[5].Value = model.Release;

                // False when no row has the model's Id.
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
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {


                // Both fragments go in verbatim: setAttSql "OrderIndex = 2" with where "ProductId
                // = 40" gives UPDATE ProductCustomItemData  SET OrderIndex = 2 WHERE ProductId =
                // 40. An empty where leaves a bare WHERE that the server rejects, so false is
                // returned.
                string strSql = string.Format("UPDATE ProductCustomItemData  SET {0} WHERE {1}", setAttSql, where);

                // True once any row changed, however many the where matched.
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
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProductCustomItemData ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // False when no row has this Id.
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
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {


                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProductCustomItemData ");
                // ids is a comma-separated list placed inside IN (...): "7,9" gives where ID in
                // (7,9). An empty string produces IN (), which fails and returns false.
                strSql.Append(" where ID in (" + ids + ")  ");
                // True once any listed row is deleted, even if other ids matched nothing.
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
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProductCustomItemData ");
                strSql.Append(string.Format(" where {0} ", where));
                // Returns the affected row count, so 0 means nothing matched or the statement
                // failed.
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
		public virtual BraveRel.Model.ProductCustomItemData GetModel(long Id)
		{
			try
            {

                StringBuilder strSql=new StringBuilder();
				// Columns are named so every field read below is present in the result.
				strSql.Append("select Id, ProductId, Name, Value, OrderIndex, Release  ");
				strSql.Append("  from ProductCustomItemData ");
				strSql.Append(" where Id=@Id ");
						SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;


            BraveRel.Model.ProductCustomItemData model = new BraveRel.Model.ProductCustomItemData();
            // Only the first row of the first table is used.
            DataSet ds = Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
                // DBNull's ToString is empty, so a NULL numeric column keeps the model's default
                // instead of being parsed.
                if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                {
                    model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ProductId"].ToString() != "")
                {
                    model.ProductId = long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
                }
                // Name and Value are copied unchecked, so a NULL becomes an empty string.
                model.Name = ds.Tables[0].Rows[0]["Name"].ToString();
                model.Value = ds.Tables[0].Rows[0]["Value"].ToString();
                if (ds.Tables[0].Rows[0]["OrderIndex"].ToString() != "")
                {
                    model.OrderIndex = int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                {
                    // "1" or "true" in any case gives true; a bit column arrives as a bool whose
                    // text "True" matches after lowering, and other text gives false.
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
				// null also comes from the catch, so it covers both a missing row and a failed
				// query.
				return null;
			}


            }
            catch (System.Exception ex)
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
                                strSql.Append(" FROM ProductCustomItemData ");
                                // A blank strWhere returns every row; a null one throws and the
                                // catch returns null.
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
                // A top of zero or less drops TOP, so all matching rows come back.
                if(top>0)
                {
					strSql.Append(" top "+top.ToString());
				}
				// fileNames is the column list as written: top 3, "Name,Value", where
				// "ProductId=40" and orderBy "OrderIndex" give select  top 3 Name,Value FROM
				// ProductCustomItemData  where ProductId=40 order by OrderIndex.
				strSql.Append(" "+fileNames+" FROM  ProductCustomItemData ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				// ORDER BY is always appended, so orderBy must be non-empty or the query fails and
				// null is returned.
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
 // Paging is done by the inherited GetListByPager over all columns; Counts is whatever it sets,
 // and the catch assigns 0 because an out parameter needs a value on every return path.
 return GetListByPager("ProductCustomItemData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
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
 // Same as the overload above, but fldName picks the columns returned.
 return GetListByPager("ProductCustomItemData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
