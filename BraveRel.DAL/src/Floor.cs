/*
 * Maps rows of the Floor table to and from BraveRel.Model.Floor objects and runs its reads,
 * inserts, updates and deletes through helpers inherited from BaseDal (Exists, ExecuteSql,
 * ExecuteSqlTran, Query, GetListByPager). Single-record calls bind values as typed SqlParameters,
 * while the filter, column-list, ordering and id-list overloads paste caller text straight into
 * the statement. Most write methods come in pairs: the shorter form forwards null as the
 * transaction, and the longer one takes a SqlTransaction so several writes can share one. Every
 * method except InsertExecuteSql catches exceptions, hands them to
 * ExceptionHandler.HandleException and returns false, 0 or null, so callers cannot tell a failure
 * from a missing row.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:Floor
	/// </summary>
	public class Floor : BaseDal
	{
		/// <summary>
		/// The parameterless constructor passes null to BaseDal; the overload below passes the
		/// caller's name through unchanged.
		/// </summary>
		public Floor():base(null)
		{}

        public Floor(String dbname):base(dbname)
        {
        }
		#region BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
		    // Any exception from building or running the count is passed to the shared handler and
		    // turned into false, so false means either no row or a failed query.
		    try
		    {
		        StringBuilder strSql=new StringBuilder();
			    strSql.Append("select count(1) from Floor");
			    strSql.Append(" where ");
			    strSql.Append(" Id = @Id  ");
			    // The id is bound as a BigInt parameter, not concatenated, so the value never
			    // becomes part of the statement text.
			    SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			    parameters[0].Value = Id;

			    // The optional tran is passed to the base Exists, so the check can run inside a
			    // transaction the caller already holds.
			    return Exists(tran, strSql.ToString(),parameters);
		    }
		    catch (Exception e)
		    {
		        BraveRel.Comm.ExceptionHandler.HandleException(e);
                return false;
		    }
		}

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(String where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from Floor");
                // A null where throws here and the catch returns false; a blank or whitespace-only
                // where adds no filter, so the count covers the whole table.
                if (where.Trim() != "")
                {
                    // The caller's text is inserted verbatim after " where ", so it must be a
                    // complete SQL condition, e.g. "FloorClass = 2" gives "select count(1) from
                    // Floor where FloorClass = 2".
                    strSql.Append(" where " + where);
                }
                // The base Exists is called with no parameters, so any values must already be
                // written into the where text.
                return Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }


        #endregion  BasicMethod
        #region  ExtensionMethod

        /// <summary>
        /// 执行sql语句 进行新增记录的操作
        /// </summary>
        public virtual bool InsertExecuteSql(String sql)
        {
            // Unlike the other methods there is no try/catch, so database errors reach the caller;
            // true means the base ExecuteSql returned a positive count.
            if (ExecuteSql(sql.ToString()) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion  ExtensionMethod

        #region 重载方法
        /// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(Model.Floor model)
		{
            // Forwards with a null transaction; use the two-argument overload to insert as part of
            // a caller's transaction.
            return Add(model, null);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(Model.Floor model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into Floor(");
                // The column list and the values list below must keep the same 17 names in the
                // same order; Id is written from the model, so the caller supplies the key.
                strSql.Append("Id,ManufacturersId,FloorClass,FloorName,IsShowFloorName,Alignment,IsShowFloor,TemplateId,ImgUrl,LinkUrl,ApplyTo,SortNumber,CreateTime,DisplayNum,Type,ParameterFloorId,IsSameManuShopTemplate");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@FloorClass,@FloorName,@IsShowFloorName,@Alignment,@IsShowFloor,@TemplateId,@ImgUrl,@LinkUrl,@ApplyTo,@SortNumber,@CreateTime,@DisplayNum,@Type,@ParameterFloorId,@IsSameManuShopTemplate");
                strSql.Append(") ");
                // Values are assigned by array index below, so adding or moving a parameter here
                // means renumbering every assignment that follows.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@FloorClass", SqlDbType.Int,4),
					new SqlParameter("@FloorName", SqlDbType.VarChar,50),
					new SqlParameter("@IsShowFloorName", SqlDbType.Bit,1),
					new SqlParameter("@Alignment", SqlDbType.VarChar,50),
					new SqlParameter("@IsShowFloor", SqlDbType.Bit,1),
					new SqlParameter("@TemplateId", SqlDbType.Int,4),
					new SqlParameter("@ImgUrl", SqlDbType.VarChar,100),
					new SqlParameter("@LinkUrl", SqlDbType.VarChar,1000),
					new SqlParameter("@ApplyTo", SqlDbType.Int,4),
					new SqlParameter("@SortNumber", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@DisplayNum", SqlDbType.Int,4),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@ParameterFloorId", SqlDbType.BigInt,8),
					new SqlParameter("@IsSameManuShopTemplate", SqlDbType.Bit,1)};
                // Each index matches the array above: 0 is Id, 12 is CreateTime and 16 is
                // IsSameManuShopTemplate.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.FloorClass;
                parameters[3].Value = model.FloorName;
                parameters[4].Value = model.IsShowFloorName;
                parameters[5].Value = model.Alignment;
                parameters[6].Value = model.IsShowFloor;
                parameters[7].Value = model.TemplateId;
                parameters[8].Value = model.ImgUrl;
                parameters[9].Value = model.LinkUrl;
                parameters[10].Value = model.ApplyTo;
                parameters[11].Value = model.SortNumber;
                parameters[12].Value = model.CreateTime;
                parameters[13].Value = model.DisplayNum;
                parameters[14].Value = model.Type;
                parameters[15].Value = model.ParameterFloorId;
                parameters[16].Value = model.IsSameManuShopTemplate;

                // A single-row insert reports success only when the base call returns a positive
                // count; an exception goes through the catch and yields false.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(e);
                return false;
            }
        }
        /// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.Floor model)
		{
            // Forwards with a null transaction to the two-argument Update.
            return Update(model, null);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.Floor model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // The SET list includes Id = @Id, which writes the key back to the same value it
                // is matched on, and leaves out CreateTime, so the stored creation time is never
                // changed by an update.
                strSql.Append("update Floor set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" FloorClass = @FloorClass , ");
                strSql.Append(" FloorName = @FloorName , ");
                strSql.Append(" IsShowFloorName = @IsShowFloorName , ");
                strSql.Append(" Alignment = @Alignment , ");
                strSql.Append(" IsShowFloor = @IsShowFloor , ");
                strSql.Append(" TemplateId = @TemplateId , ");
                strSql.Append(" ImgUrl = @ImgUrl , ");
                strSql.Append(" LinkUrl = @LinkUrl , ");
                strSql.Append(" ApplyTo = @ApplyTo , ");
                strSql.Append(" SortNumber = @SortNumber , ");
                strSql.Append(" DisplayNum = @DisplayNum , ");
                strSql.Append(" Type = @Type , ");
                strSql.Append(" ParameterFloorId = @ParameterFloorId , ");
                strSql.Append(" IsSameManuShopTemplate = @IsSameManuShopTemplate  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // There are 16 parameters, one fewer than Add because CreateTime is absent, so
                // indices from 12 on differ from Add: here 12 is DisplayNum, not CreateTime.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@FloorClass", SqlDbType.Int,4),
					new SqlParameter("@FloorName", SqlDbType.VarChar,50),
					new SqlParameter("@IsShowFloorName", SqlDbType.Bit,1),
					new SqlParameter("@Alignment", SqlDbType.VarChar,50),
					new SqlParameter("@IsShowFloor", SqlDbType.Bit,1),
					new SqlParameter("@TemplateId", SqlDbType.Int,4),
					new SqlParameter("@ImgUrl", SqlDbType.VarChar,100),
					new SqlParameter("@LinkUrl", SqlDbType.VarChar,1000),
					new SqlParameter("@ApplyTo", SqlDbType.Int,4),
					new SqlParameter("@SortNumber", SqlDbType.Int,4),
					new SqlParameter("@DisplayNum", SqlDbType.Int,4),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@ParameterFloorId", SqlDbType.BigInt,8),
					new SqlParameter("@IsSameManuShopTemplate", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.FloorClass;
                parameters[3].Value = model.FloorName;
                parameters[4].Value = model.IsShowFloorName;
                parameters[5].Value = model.Alignment;
                parameters[6].Value = model.IsShowFloor;
                parameters[7].Value = model.TemplateId;
                parameters[8].Value = model.ImgUrl;
                parameters[9].Value = model.LinkUrl;
                parameters[10].Value = model.ApplyTo;
                parameters[11].Value = model.SortNumber;
                parameters[12].Value = model.DisplayNum;
                parameters[13].Value = model.Type;
                parameters[14].Value = model.ParameterFloorId;
                parameters[15].Value = model.IsSameManuShopTemplate;

                // False comes back both when no row has the model's Id and when the statement
                // fails.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(e);
                return false;
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(String setAttSql, String where)
        {
            // Forwards with a null transaction to the three-argument overload.
            return Update(setAttSql, where, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(String setAttSql, String where, SqlTransaction tran)
        {
            try
            {
                // Both pieces are raw SQL; setAttSql "IsShowFloor = 0" with where "Id = 5" yields
                // "UPDATE Floor  SET IsShowFloor = 0 WHERE Id = 5".
                String sql = string.Format("UPDATE Floor  SET {0} WHERE {1}", setAttSql, where);

                // An empty parameter array is passed, so every value must already be written into
                // setAttSql and where.
                if (ExecuteSqlTran(tran, sql, new SqlParameter[0]) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(e);
                return false;
            }
        }

        /// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id)
		{
            // Forwards with a null transaction to the two-argument Delete.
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
                strSql.Append("delete from Floor ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // Returns true only when a row with that Id was deleted; a missing Id and a failed
                // statement both give false.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(e);
                return false;
            }
        }

        /// <summary>
        /// Deletes every row whose ID appears in ids, a comma-separated list inserted as raw text;
        /// this overload forwards a null transaction.
        /// </summary>
        public virtual bool DeleteList(string ids)
		{
            return DeleteList(ids, null);
		}

        public virtual bool DeleteList(string ids,SqlTransaction tran)
		{
		    try
		    {
		        StringBuilder strSql=new StringBuilder();
			    strSql.Append("delete from Floor ");
			    // ids "3,7,9" produces "delete from Floor  where ID in (3,7,9)"; an empty ids
			    // gives "in ()", which fails and ends in the catch.
			    strSql.Append(" where ID in ("+ids+")  ");

			    // True means at least one listed row was removed, not that all of them were.
			    if (ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]) > 0)
			    {
			        return true;
			    }
			    else
			    {
			        return false;
			    }
		    }
		    catch (Exception e)
		    {
		        BraveRel.Comm.ExceptionHandler.HandleException(e);
                return false;
		    }
		}
        /// <summary>
        /// 根据自定义条件，删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Forwards with a null transaction; the result is the affected-row count rather than a
            // bool.
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 根据自定义条件，删除
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from Floor ");
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
                // The row count is returned as is, so 0 covers both "nothing matched" and, through
                // the catch, "the statement failed".
                return ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
            }
            catch (Exception e)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(e);
                return 0;
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.Floor GetModel(long Id)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Columns are named explicitly, so the indexer lookups below depend on these exact
                // names.
                strSql.Append("select Id, ManufacturersId, FloorClass, FloorName, IsShowFloorName, Alignment, IsShowFloor, TemplateId, ImgUrl, LinkUrl, ApplyTo, SortNumber, CreateTime, DisplayNum, Type, ParameterFloorId, IsSameManuShopTemplate  ");
                strSql.Append("  from Floor ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is created before the query but is only returned when a row is found.
                BraveRel.Model.Floor model = new BraveRel.Model.Floor();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only the first row is read; when the Id is absent the method returns null
                // instead of an empty model.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A NULL column arrives as DBNull, whose ToString is "", so this check leaves
                    // the model's default value in place instead of calling Parse on an empty
                    // string.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["FloorClass"].ToString() != "")
                    {
                        model.FloorClass = int.Parse(ds.Tables[0].Rows[0]["FloorClass"].ToString());
                    }
                    // String columns are assigned without a check, so a NULL FloorName becomes ""
                    // rather than null.
                    model.FloorName = ds.Tables[0].Rows[0]["FloorName"].ToString();
                    if (ds.Tables[0].Rows[0]["IsShowFloorName"].ToString() != "")
                    {
                        // A bit column is read as a bool whose ToString is "True", which
                        // lowercases to "true"; the string "1" is accepted too, and any other
                        // non-empty value sets false.
                        if ((ds.Tables[0].Rows[0]["IsShowFloorName"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsShowFloorName"].ToString().ToLower() == "true"))
                        {
                            model.IsShowFloorName = true;
                        }
                        else
                        {
                            model.IsShowFloorName = false;
                        }
                    }
                    model.Alignment = ds.Tables[0].Rows[0]["Alignment"].ToString();
                    if (ds.Tables[0].Rows[0]["IsShowFloor"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsShowFloor"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsShowFloor"].ToString().ToLower() == "true"))
                        {
                            model.IsShowFloor = true;
                        }
                        else
                        {
                            model.IsShowFloor = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["TemplateId"].ToString() != "")
                    {
                        model.TemplateId = int.Parse(ds.Tables[0].Rows[0]["TemplateId"].ToString());
                    }
                    model.ImgUrl = ds.Tables[0].Rows[0]["ImgUrl"].ToString();
                    model.LinkUrl = ds.Tables[0].Rows[0]["LinkUrl"].ToString();
                    if (ds.Tables[0].Rows[0]["ApplyTo"].ToString() != "")
                    {
                        model.ApplyTo = int.Parse(ds.Tables[0].Rows[0]["ApplyTo"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SortNumber"].ToString() != "")
                    {
                        model.SortNumber = int.Parse(ds.Tables[0].Rows[0]["SortNumber"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        // The DateTime is turned into text and parsed back, both under the current
                        // culture.
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["DisplayNum"].ToString() != "")
                    {
                        model.DisplayNum = int.Parse(ds.Tables[0].Rows[0]["DisplayNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ParameterFloorId"].ToString() != "")
                    {
                        model.ParameterFloorId = long.Parse(ds.Tables[0].Rows[0]["ParameterFloorId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsSameManuShopTemplate"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsSameManuShopTemplate"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsSameManuShopTemplate"].ToString().ToLower() == "true"))
                        {
                            model.IsSameManuShopTemplate = true;
                        }
                        else
                        {
                            model.IsSameManuShopTemplate = false;
                        }
                    }

                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                // Any parse or query failure is logged through the handler and returns null, the
                // same result as a missing row.
                BraveRel.Comm.ExceptionHandler.HandleException(e);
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
                strSql.Append(" FROM Floor ");
                // A null strWhere throws here and the catch returns null; a blank one returns all
                // rows.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first table of the returned DataSet is handed back.
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception e)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(e);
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
                // top of 0 or less adds no TOP clause, so all matching rows are returned.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is the raw select list, e.g. "*" or "Id,FloorName"; with top 5,
                // strWhere "Type = 1" and orderBy "SortNumber" the result is "select  top 5
                // Id,FloorName FROM  Floor  where Type = 1 order by SortNumber".
                strSql.Append(" " + fileNames + " FROM  Floor ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // The ORDER BY is always appended, so orderBy must name at least one column; an
                // empty value makes the statement fail and the catch returns null.
                strSql.Append(" order by " + orderBy);

                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception e)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(e);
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
                // Paging is delegated to the base GetListByPager with this table's name and all
                // columns; Counts is filled by that call.
                return GetListByPager("Floor", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception e)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(e);
                // An out parameter must be assigned on every path, so the failure path sets Counts
                // to 0 before returning null.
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
                // Same as the previous overload, except that fldName limits which columns each
                // page returns.
                return GetListByPager("Floor", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception e)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(e);
                Counts = 0;
                return null;
            }
        }
		
		#endregion  BasicMethod
	}
}
