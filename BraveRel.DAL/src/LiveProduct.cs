/*
 * Reads and writes rows of the LiveProduct table for the BraveRel.Model.LiveProduct entity. It
 * builds SQL text and hands it to the query, execute and paging helpers inherited from BaseDal.
 * Each write has an overload taking a SqlTransaction and a shorter one that forwards null for it,
 * so several writes can share one transaction. Id-based methods bind typed SqlParameters, while
 * the where-string overloads splice caller-supplied SQL fragments straight into the statement
 * text. Every method that runs SQL catches exceptions, passes them to
 * ExceptionHandler.HandleException and returns false, 0 or null instead of throwing, so callers
 * must check the return value.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
using System.Collections.Generic;
namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:LiveProduct
    /// </summary>
    public partial class LiveProduct: BaseDal
    {
        /// <summary>
        /// Both constructors only pass through to BaseDal; the dbname form hands the name on to the
        /// base constructor.
        /// </summary>
        public LiveProduct(): base(){}
		public LiveProduct(string dbname) : base(dbname){}
        #region BasicMethod
        /// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id)
		{
			// Counts rows with the given key through the inherited Exists(sql, parameters), with
			// the id sent as a BigInt parameter. A caught failure is reported as false, which
			// callers cannot tell apart from a missing row.
			try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from LiveProduct");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return Exists(strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary> 
        /// 是否存在记录
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from LiveProduct");
                // An empty or whitespace-only where gives an unfiltered count, which is true
                // whenever the table has any row. A null where throws on Trim, and the catch turns
                // that into false.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                // No parameters are passed because the condition arrives as finished SQL text.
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
		public virtual bool Add(BraveRel.Model.LiveProduct model)
		{
            // Forwards with a null transaction; use the two-argument form to make the insert part
            // of a caller's SqlTransaction.
            return Add(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.LiveProduct model, SqlTransaction tran)
        {
            try
            {
                // The caller's Id is inserted explicitly, so the key must be set on the model and
                // be unique before calling. A duplicate key raises an error that is caught and
                // returned as false.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into LiveProduct(");
                strSql.Append("Id,LivePrice,LiveCount,MaxCount,PutawayTime,LiveId,ProductId,UnitId,IsUpperWall,IsTop,Remark,OrderIndex,IsPutaway");
                strSql.Append(") values (");
                strSql.Append("@Id,@LivePrice,@LiveCount,@MaxCount,@PutawayTime,@LiveId,@ProductId,@UnitId,@IsUpperWall,@IsTop,@Remark,@OrderIndex,@IsPutaway");
                strSql.Append(") ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@LivePrice", SqlDbType.Money,8),
					new SqlParameter("@LiveCount", SqlDbType.Decimal,9),
					new SqlParameter("@MaxCount", SqlDbType.Decimal,9),
					new SqlParameter("@PutawayTime", SqlDbType.DateTime),
					new SqlParameter("@LiveId", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@UnitId", SqlDbType.BigInt,8),
					new SqlParameter("@IsUpperWall", SqlDbType.Bit,1),
					new SqlParameter("@IsTop", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.NVarChar,500),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@IsPutaway", SqlDbType.Bit,1)};
                // The indices must follow the order of the parameters array above, for example
                // index 10 is Remark, an NVarChar capped at 500. Adding a column means adding both
                // a parameter and an assignment at the same position.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.LivePrice;
                parameters[2].Value = model.LiveCount;
                parameters[3].Value = model.MaxCount;
                parameters[4].Value = model.PutawayTime;
                parameters[5].Value = model.LiveId;
                parameters[6].Value = model.ProductId;
                parameters[7].Value = model.UnitId;
                parameters[8].Value = model.IsUpperWall;
                parameters[9].Value = model.IsTop;
                parameters[10].Value = model.Remark;
                parameters[11].Value = model.OrderIndex;
                parameters[12].Value = model.IsPutaway;

                // Success is judged by the affected row count: one inserted row gives 1, which is
                // greater than 0, so the result is true.
                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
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
		public virtual bool Update(BraveRel.Model.LiveProduct model)
		{
            // Forwards with a null transaction; the two-argument overload lets the update join a
            // caller's SqlTransaction.
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LiveProduct model, SqlTransaction tran)
        {
            try
            {
                // Rewrites every column of the row whose Id equals model.Id. Id is assigned its
                // own value, so the key stays the same. Any field left at its default on the model
                // overwrites the stored value, so load the row first when changing only some
                // fields.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update LiveProduct set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" LivePrice = @LivePrice , ");
                strSql.Append(" LiveCount = @LiveCount , ");
                strSql.Append(" MaxCount = @MaxCount , ");
                strSql.Append(" PutawayTime = @PutawayTime , ");
                strSql.Append(" LiveId = @LiveId , ");
                strSql.Append(" ProductId = @ProductId , ");
                strSql.Append(" UnitId = @UnitId , ");
                strSql.Append(" IsUpperWall = @IsUpperWall , ");
                strSql.Append(" IsTop = @IsTop , ");
                strSql.Append(" Remark = @Remark , ");
                strSql.Append(" OrderIndex = @OrderIndex , ");
                strSql.Append(" IsPutaway = @IsPutaway  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@LivePrice", SqlDbType.Money,8),
					new SqlParameter("@LiveCount", SqlDbType.Decimal,9),
					new SqlParameter("@MaxCount", SqlDbType.Decimal,9),
					new SqlParameter("@PutawayTime", SqlDbType.DateTime),
					new SqlParameter("@LiveId", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@UnitId", SqlDbType.BigInt,8),
					new SqlParameter("@IsUpperWall", SqlDbType.Bit,1),
					new SqlParameter("@IsTop", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.NVarChar,500),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@IsPutaway", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.LivePrice;
                parameters[2].Value = model.LiveCount;
                parameters[3].Value = model.MaxCount;
                parameters[4].Value = model.PutawayTime;
                parameters[5].Value = model.LiveId;
                parameters[6].Value = model.ProductId;
                parameters[7].Value = model.UnitId;
                parameters[8].Value = model.IsUpperWall;
                parameters[9].Value = model.IsTop;
                parameters[10].Value = model.Remark;
                parameters[11].Value = model.OrderIndex;
                parameters[12].Value = model.IsPutaway;

                // When no row has model.Id, 0 rows are affected and the result is false without
                // any exception.
                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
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
            // Forwards with a null transaction.
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments are inserted verbatim. For example, setAttSql "IsTop=1" and where
                // "LiveId=5" give UPDATE LiveProduct  SET IsTop=1 WHERE LiveId=5. The result is
                // true if at least one row changed. Unlike Exists and GetList, a WHERE is always
                // emitted, so where is required here.
                var sql = string.Format("UPDATE LiveProduct  SET {0} WHERE {1}", setAttSql, where);

                if (this.ExecuteSqlTran(tran, sql) > 0)
                {
                    return true;
                }
                return false;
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
                // Removes the row by key. The result is false both when no row has that Id and
                // when the delete fails.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LiveProduct ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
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
                // Each comma-separated id is parsed as a long and written back as text, so only
                // numeric ids reach the IN list; for example " 3, 7 " becomes 3,7. Any non-numeric
                // or empty entry, including one left by a trailing comma, throws a
                // FormatException. The catch turns that into false before any SQL runs.
                var idList = new List<string>();
                foreach (var id in ids.Split(','))
                {
                    idList.Add(long.Parse(id.Trim()).ToString());
                }
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LiveProduct ");
                strSql.Append(" where ID in (" + string.Join(",", idList) + ")  ");
                // The result is true if at least one listed row was deleted, even when other ids
                // in the list matched nothing.
                if (this.ExecuteSqlTran(tran, strSql.ToString()) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 根据条件删除
        /// </summary>
        public virtual int DeleteByWhere(String where)
        {
            // Forwards with a null transaction.
            return DeleteByWhere(where, null);
        }


        /// <summary>
        /// 根据条件删除
        /// </summary>
        public virtual int DeleteByWhere(String where, SqlTransaction tran)
        {
            try
            {
                // Returns the affected row count rather than a bool. The count is 0 both for no
                // match and for a caught failure.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LiveProduct ");
                strSql.Append(string.Format(" where {0} ", where));
                return this.ExecuteSqlTran(tran, strSql.ToString());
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
		public virtual BraveRel.Model.LiveProduct GetModel(long Id)
		{
			
                try
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("select Id, LivePrice, LiveCount, MaxCount, PutawayTime, LiveId, ProductId, UnitId, IsUpperWall, IsTop, Remark, OrderIndex, IsPutaway  ");
                    strSql.Append("  from LiveProduct ");
                    strSql.Append(" where Id=@Id ");
                    SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                    parameters[0].Value = Id;


                    BraveRel.Model.LiveProduct model = new BraveRel.Model.LiveProduct();
                    // Only the first row of the first table is read; because the query matches on
                    // Id, at most one row is expected.
                    DataSet ds = Query(strSql.ToString(), parameters);
					if(ds.Tables[0].Rows.Count>0)
					{
					    // DBNull.Value converts to an empty string, so each of these checks leaves
					    // the model's default in place for a NULL column instead of failing in
					    // Parse.
					    if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
						{
						model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
						}
					    if(ds.Tables[0].Rows[0]["LivePrice"].ToString()!="")
						{
						model.LivePrice=decimal.Parse(ds.Tables[0].Rows[0]["LivePrice"].ToString());
						}
					    if(ds.Tables[0].Rows[0]["LiveCount"].ToString()!="")
						{
						model.LiveCount=decimal.Parse(ds.Tables[0].Rows[0]["LiveCount"].ToString());
						}
					    if(ds.Tables[0].Rows[0]["MaxCount"].ToString()!="")
						{
						model.MaxCount=decimal.Parse(ds.Tables[0].Rows[0]["MaxCount"].ToString());
						}
					    if(ds.Tables[0].Rows[0]["PutawayTime"].ToString()!="")
						{
						model.PutawayTime=DateTime.Parse(ds.Tables[0].Rows[0]["PutawayTime"].ToString());
						}
					    if(ds.Tables[0].Rows[0]["LiveId"].ToString()!="")
						{
						model.LiveId=long.Parse(ds.Tables[0].Rows[0]["LiveId"].ToString());
						}
					    if(ds.Tables[0].Rows[0]["ProductId"].ToString()!="")
						{
						model.ProductId=long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
						}
					    if(ds.Tables[0].Rows[0]["UnitId"].ToString()!="")
						{
						model.UnitId=long.Parse(ds.Tables[0].Rows[0]["UnitId"].ToString());
						}
					    if(ds.Tables[0].Rows[0]["IsUpperWall"].ToString()!="")
						{
						    // A bit column arrives as a bool whose text is "True", and lowering it
						    // to "true" matches. The "1" test covers a numeric form, and any other
						    // non-empty text sets false.
						    if((ds.Tables[0].Rows[0]["IsUpperWall"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsUpperWall"].ToString().ToLower()=="true"))
						    {
							    model.IsUpperWall=true;
					    	}
                            else
                            {
							    model.IsUpperWall=false;
                            }
						}
					    if(ds.Tables[0].Rows[0]["IsTop"].ToString()!="")
						{
						    if((ds.Tables[0].Rows[0]["IsTop"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsTop"].ToString().ToLower()=="true"))
						    {
							    model.IsTop=true;
					    	}
                            else
                            {
							    model.IsTop=false;
                            }
						}
						// Remark is copied without a check, so a NULL Remark becomes an empty
						// string rather than null.
						model.Remark=ds.Tables[0].Rows[0]["Remark"].ToString();
					    if(ds.Tables[0].Rows[0]["OrderIndex"].ToString()!="")
						{
						model.OrderIndex=int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
						}
					    if(ds.Tables[0].Rows[0]["IsPutaway"].ToString()!="")
						{
						    if((ds.Tables[0].Rows[0]["IsPutaway"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsPutaway"].ToString().ToLower()=="true"))
						    {
							    model.IsPutaway=true;
					    	}
                            else
                            {
							    model.IsPutaway=false;
                            }
						}
						return model;
					}
					else
					{
						// Null means no row matched. Callers also get null after a caught error,
						// so the two cases cannot be told apart.
						return null;
					}
				}
				catch(Exception ex)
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
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM LiveProduct ");
                // An empty strWhere returns every row with all columns, while a null strWhere
                // throws and yields null.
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
                // A top of 0 or below omits the TOP clause and returns all matching rows. For
                // example, top 10, fileNames "Id,LivePrice", strWhere "LiveId=3" and orderBy
                // "OrderIndex" build select  top 10 Id,LivePrice FROM  LiveProduct  where LiveId=3
                // order by OrderIndex.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }

                strSql.Append(" " + fileNames + " FROM  LiveProduct ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // The order by clause is always appended, so orderBy must be a non-empty column
                // list.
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
                // Paging is delegated to the inherited GetListByPager with all columns, and Counts
                // receives whatever total it reports.
                return GetListByPager("LiveProduct", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // As an out parameter, Counts must be assigned on every path, so a failure reports
                // 0 alongside a null table.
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
                // Works like the overload above but with a caller-chosen column list in fldName,
                // which is passed on as is.
                return GetListByPager("LiveProduct", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        #endregion
    }
}
