/*
 * Reads and writes StockSetting rows, which carry a ProductId with lower, upper, safe, in-transit
 * and stock quantities, through BaseDal's helpers, and maps them to and from
 * BraveRel.Model.StockSetting. Key operations bind Id as a UniqueIdentifier parameter, while where
 * clauses, SET text, id lists, field lists and order-by text are spliced into the SQL unchanged.
 * Non-transactional overloads forward null for tran to their transactional versions. GetModel
 * reads a fixed column list and maps the single row inline, and the write methods treat one or
 * more affected rows as success. SQL-running methods hand exceptions to
 * ExceptionHandler.HandleException and return false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Newtonsoft.Json;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
	public class StockSetting : BaseDal 
	{
		/// <summary>
		/// Passes null as the database name to BaseDal; the next constructor lets the caller choose
		/// the name.
		/// </summary>
		public StockSetting():base(null){}

        public StockSetting(string dbname)  : base(dbname) { }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Guid Id, SqlTransaction tran = null)
        {
            try
            {
                // Counts the StockSetting rows with this Id, inside tran when one is given, and
                // passes the count query to the inherited Exists helper.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from StockSetting");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					        new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                // The handler receives the exception and the method returns false, so callers
                // cannot tell a failed query from a missing row.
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
                strSql.Append("select count(1) from StockSetting");
                // A blank where checks whether the table has any rows at all. A null where throws
                // at Trim, and the method returns false.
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
        public virtual bool Add(BraveRel.Model.StockSetting model)
        {
            // Forwards with a null transaction.
            return Add(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.StockSetting model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into StockSetting(");
                // The twenty columns here, the twenty placeholders and the twenty-entry parameter
                // array line up by position. The index assignments below must follow the array
                // order.
                strSql.Append("Id,ManufacturersId,CustomerId,ProductId,Lower,Upper,Safe,CreateTime,UpdateTime,Remark,Creater,Modifier,Type,Release,PurchaseIntransitQty,SafeType,SafeLatestDay,SafeWeight,SafeCalTime,StockQty");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@CustomerId,@ProductId,@Lower,@Upper,@Safe,@CreateTime,@UpdateTime,@Remark,@Creater,@Modifier,@Type,@Release,@PurchaseIntransitQty,@SafeType,@SafeLatestDay,@SafeWeight,@SafeCalTime,@StockQty");
                strSql.Append(") ");
                // Remark, Creater and Modifier are declared VarChar with size 50, so longer
                // strings are cut to 50 characters when sent.
                SqlParameter[] parameters = {
					        new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
						new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
						new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
						new SqlParameter("@ProductId", SqlDbType.BigInt,8),
						new SqlParameter("@Lower", SqlDbType.Decimal,9),
						new SqlParameter("@Upper", SqlDbType.Decimal,9),
						new SqlParameter("@Safe", SqlDbType.Decimal,9),
						new SqlParameter("@CreateTime", SqlDbType.DateTime),
						new SqlParameter("@UpdateTime", SqlDbType.DateTime),
						new SqlParameter("@Remark", SqlDbType.VarChar,50),
						new SqlParameter("@Creater", SqlDbType.VarChar,50),
						new SqlParameter("@Modifier", SqlDbType.VarChar,50),   new SqlParameter("@Type", SqlDbType.Int,4),  new SqlParameter("@Release", SqlDbType.Bit,1), new SqlParameter("@PurchaseIntransitQty", SqlDbType.Decimal,9), new SqlParameter("@SafeType", SqlDbType.Int,4), new SqlParameter("@SafeLatestDay", SqlDbType.Int,4), new SqlParameter("@SafeWeight", SqlDbType.Decimal,9), new SqlParameter("@SafeCalTime", SqlDbType.DateTime), new SqlParameter("@StockQty", SqlDbType.Decimal,9)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.ProductId;
                parameters[4].Value = model.Lower;
                parameters[5].Value = model.Upper;
                parameters[6].Value = model.Safe;
                // CreateTime is written only by this insert. The model-based Update leaves it out,
                // so the value stored here is kept by later model updates.
                parameters[7].Value = model.CreateTime;
                parameters[8].Value = model.UpdateTime;
                parameters[9].Value = model.Remark;
                parameters[10].Value = model.Creater;
                parameters[11].Value = model.Modifier;
                parameters[12].Value = model.Type;
                parameters[13].Value = model.Release;

                parameters[14].Value = model.PurchaseIntransitQty;
                parameters[15].Value = model.SafeType;
                parameters[16].Value = model.SafeLatestDay;
                parameters[17].Value = model.SafeWeight;
                parameters[18].Value = model.SafeCalTime;
                parameters[19].Value = model.StockQty;
                // A single inserted row yields true; a zero count or an exception yields false.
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
        public virtual bool Update(BraveRel.Model.StockSetting model)
        {
            // Forwards with a null transaction.
            return Update(model, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.StockSetting model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update StockSetting set ");
                // Id is both assigned and matched through the same @Id, so the key stays
                // unchanged. A named parameter can appear more than once in the text while being
                // declared once in the array.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" ProductId = @ProductId , ");
                strSql.Append(" Lower = @Lower , ");
                strSql.Append(" Upper = @Upper , ");
                strSql.Append(" Safe = @Safe , ");
                // CreateTime is absent from the SET list, so updating a model never overwrites the
                // stored creation time, even if model.CreateTime differs.
                strSql.Append(" UpdateTime = @UpdateTime , ");
                strSql.Append(" Remark = @Remark , ");
                strSql.Append(" Creater = @Creater , ");
                strSql.Append(" Modifier = @Modifier , ");
                strSql.Append(" Type = @Type , ");
                strSql.Append(" Release = @Release , ");
                strSql.Append(" PurchaseIntransitQty = @PurchaseIntransitQty,  ");
                strSql.Append(" SafeType = @SafeType , ");
                strSql.Append(" SafeLatestDay = @SafeLatestDay , ");
                strSql.Append(" SafeWeight = @SafeWeight , ");
                strSql.Append(" SafeCalTime = @SafeCalTime , ");
                strSql.Append(" StockQty = @StockQty  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // This array has nineteen entries and no @CreateTime, so from @UpdateTime onward
                // each index is one lower than in Add. For example, UpdateTime is index 7 here and
                // index 8 there.
                SqlParameter[] parameters = {
					        new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
						new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
						new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
						new SqlParameter("@ProductId", SqlDbType.BigInt,8),
						new SqlParameter("@Lower", SqlDbType.Decimal,9),
						new SqlParameter("@Upper", SqlDbType.Decimal,9),
						new SqlParameter("@Safe", SqlDbType.Decimal,9),
						new SqlParameter("@UpdateTime", SqlDbType.DateTime),
						new SqlParameter("@Remark", SqlDbType.VarChar,50),
						new SqlParameter("@Creater", SqlDbType.VarChar,50),
						new SqlParameter("@Modifier", SqlDbType.VarChar,50),   new SqlParameter("@Type", SqlDbType.Int,4),  new SqlParameter("@Release", SqlDbType.Bit,1), new SqlParameter("@PurchaseIntransitQty", SqlDbType.Decimal,9), new SqlParameter("@SafeType", SqlDbType.Int,4), new SqlParameter("@SafeLatestDay", SqlDbType.Int,4), new SqlParameter("@SafeWeight", SqlDbType.Decimal,9), new SqlParameter("@SafeCalTime", SqlDbType.DateTime), new SqlParameter("@StockQty", SqlDbType.Decimal,9)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.ProductId;
                parameters[4].Value = model.Lower;
                parameters[5].Value = model.Upper;
                parameters[6].Value = model.Safe;

                parameters[7].Value = model.UpdateTime;
                parameters[8].Value = model.Remark;
                parameters[9].Value = model.Creater;
                parameters[10].Value = model.Modifier;
                parameters[11].Value = model.Type;
                parameters[12].Value = model.Release;

                parameters[13].Value = model.PurchaseIntransitQty;
                parameters[14].Value = model.SafeType;
                parameters[15].Value = model.SafeLatestDay;
                parameters[16].Value = model.SafeWeight;
                parameters[17].Value = model.SafeCalTime;
                parameters[18].Value = model.StockQty;
                // No row with a matching Id means zero affected rows and false.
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
                // setAttSql and where are inserted as written: setAttSql "Release = 1" with where
                // "ProductId = 42" produces UPDATE StockSetting  SET Release = 1 WHERE ProductId =
                // 42. An empty where ends the text at WHERE, which fails and returns false.
                string strSql = string.Format("UPDATE StockSetting " +
                    " SET {0}"
                    + " WHERE {1}", setAttSql, where);
                if (ExecuteSqlTran(tran, strSql) > 0)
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
        public virtual bool Delete(Guid Id)
        {
            // Forwards with a null transaction.
            return Delete(Id, null);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            try
            {
                // Removes one row by key; false covers both no match and a failure.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from StockSetting ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					        new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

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
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from StockSetting ");
                // ids is placed inside IN (...) unchanged, so it must be a ready-made list of SQL
                // literals, such as quoted GUID strings separated by commas. An empty string
                // produces IN () and the call returns false.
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
        /// 根据条件删除数据库数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Forwards with a null transaction and passes the affected-row count straight back.
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 根据条件删除数据库数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from StockSetting ");
                // Returns the number of rows deleted, for example 4 when where matches four
                // settings. 0 means either nothing matched or the statement failed. An empty where
                // leaves a bare where keyword and fails.
                strSql.Append(string.Format(@" where {0} ", where));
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
        public virtual BraveRel.Model.StockSetting GetModel(Guid Id)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Every column the mapping below reads is requested by name, so reading a new
                // column here also means adding it to this list.
                strSql.Append("select Id, ManufacturersId, CustomerId, ProductId, Lower, Upper, Safe, CreateTime, UpdateTime, Remark, Creater, Modifier, Type, Release,PurchaseIntransitQty, SafeType, SafeLatestDay, SafeWeight, SafeCalTime, StockQty  ");
                strSql.Append("  from StockSetting ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					        new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                // The model is created before the query but returned only when a row is found.
                // With no row, or on any exception, the method returns null.
                BraveRel.Model.StockSetting model = new BraveRel.Model.StockSetting();
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {


                    // Each non-text column is parsed from its string form only when that string is
                    // non-empty. A DBNull cell has an empty ToString(), so it is left at the model
                    // default.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ProductId"].ToString() != "")
                    {
                        // ProductId is stored as BigInt and parsed with long.Parse. The decimal
                        // columns use decimal.Parse, which reads the text in the same current
                        // culture that ToString used to write it.
                        model.ProductId = long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Lower"].ToString() != "")
                    {
                        model.Lower = decimal.Parse(ds.Tables[0].Rows[0]["Lower"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Upper"].ToString() != "")
                    {
                        model.Upper = decimal.Parse(ds.Tables[0].Rows[0]["Upper"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Safe"].ToString() != "")
                    {
                        model.Safe = decimal.Parse(ds.Tables[0].Rows[0]["Safe"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        // DateTime values go through text in the current culture's general format.
                        // That format shows no fractional seconds, so CreateTime, UpdateTime and
                        // SafeCalTime come back cut to whole seconds.
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["UpdateTime"].ToString() != "")
                    {
                        model.UpdateTime = DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
                    }
                    // Text columns are copied without an empty check, so a DBNull Remark, Creater
                    // or Modifier becomes an empty string, never null.
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    model.Creater = ds.Tables[0].Rows[0]["Creater"].ToString();
                    model.Modifier = ds.Tables[0].Rows[0]["Modifier"].ToString();
                    if (ds.Tables[0].Rows[0]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // A bit column renders as "True" or "False", so the lowercase test matches
                        // true. "1" is also accepted, and any other non-empty text gives false.
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["PurchaseIntransitQty"].ToString() != "")
                    {
                        model.PurchaseIntransitQty = decimal.Parse(ds.Tables[0].Rows[0]["PurchaseIntransitQty"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SafeType"].ToString() != "")
                    {
                        model.SafeType = int.Parse(ds.Tables[0].Rows[0]["SafeType"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SafeLatestDay"].ToString() != "")
                    {
                        model.SafeLatestDay = int.Parse(ds.Tables[0].Rows[0]["SafeLatestDay"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SafeWeight"].ToString() != "")
                    {
                        model.SafeWeight = decimal.Parse(ds.Tables[0].Rows[0]["SafeWeight"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SafeCalTime"].ToString() != "")
                    {
                        model.SafeCalTime = DateTime.Parse(ds.Tables[0].Rows[0]["SafeCalTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["StockQty"].ToString() != "")
                    {
                        model.StockQty = decimal.Parse(ds.Tables[0].Rows[0]["StockQty"].ToString());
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
                strSql.Append(" FROM StockSetting ");
                // A blank strWhere returns the whole table. A null strWhere throws at Trim, and
                // the method returns null.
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
                // A top of zero or less drops the TOP clause. For example, top 10, fileNames
                // "ProductId, Safe", an empty strWhere and orderBy "ProductId" give select  top 10
                // ProductId, Safe FROM  StockSetting  order by ProductId.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  StockSetting ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is appended unconditionally, so an empty orderBy produces invalid SQL
                // and the method returns null.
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
                // Selects every column and leaves paging and the total count to the inherited
                // GetListByPager.
                return GetListByPager("StockSetting", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts is an out parameter and must be set on every path; a failure reports 0
                // and a null table.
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
                // fldName replaces * as the column list passed to the pager; otherwise this
                // matches the overload above.
                return GetListByPager("StockSetting", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
