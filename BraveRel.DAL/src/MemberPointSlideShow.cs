/*
 * Persists MemberPointSlideShow rows, each with an Id, a manufacturer GUID, a link flag, a product
 * Id, an image name, a sort index, creation data, a release flag and a remark. The mapping runs to
 * and from BraveRel.Model.MemberPointSlideShow through BaseDal's ExecuteSqlTran, Query, Exists and
 * GetListByPager. CreateTime is written on insert, while Update leaves it and the Id untouched.
 * Raw-SQL calls pass an empty SqlParameter array to ExecuteSqlTran rather than using a shorter
 * overload. Each public method catches its own exceptions, reports them to
 * ExceptionHandler.HandleException, and returns false, 0 or null.
 */
namespace BraveRel.DAL
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using BraveRel.Comm;
    using BraveRel.Model;

    public class MemberPointSlideShow : BaseDal
    {
        /// <summary>
        /// Passes null as the database name to BaseDal; the next constructor passes the caller's
        /// value.
        /// </summary>
        public MemberPointSlideShow() : base(null)
        {
        }

        public MemberPointSlideShow(string dbname) : base(dbname)
        {
        }

        public virtual bool Add(BraveRel.Model.MemberPointSlideShow model)
        {
            // Forwards with a null transaction.
            return this.Add(model, null);
        }

        public virtual bool Add(BraveRel.Model.MemberPointSlideShow model, SqlTransaction tran)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("insert into MemberPointSlideShow(");
                // Ten columns are inserted, and the column list and value list must stay in the
                // same order. Unlike Update, this statement includes CreateTime and Creater.
                builder.Append("Id,ManufacturersId,IsLink,ProductId,ImgName,OrderIndex,CreateTime,Creater,Release,Remark");
                builder.Append(") values (");
                builder.Append("@Id,@ManufacturersId,@IsLink,@ProductId,@ImgName,@OrderIndex,@CreateTime,@Creater,@Release,@Remark");
                builder.Append(") ");
                // Array order fixes the index of each parameter used below: CreateTime sits at
                // index 6 and is declared without a size, Remark at 9.
                SqlParameter[] parameterValue = new SqlParameter[] { new SqlParameter("@Id", SqlDbType.BigInt, 8), new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier, 0x10), new SqlParameter("@IsLink", SqlDbType.Bit, 1), new SqlParameter("@ProductId", SqlDbType.BigInt, 8), new SqlParameter("@ImgName", SqlDbType.NVarChar, 100), new SqlParameter("@OrderIndex", SqlDbType.Int, 4), new SqlParameter("@CreateTime", SqlDbType.DateTime), new SqlParameter("@Creater", SqlDbType.NVarChar, 100), new SqlParameter("@Release", SqlDbType.Bit, 1), new SqlParameter("@Remark", SqlDbType.NVarChar, 100) };
                parameterValue[0].Value = model.Id;
                parameterValue[1].Value = model.ManufacturersId;
                parameterValue[2].Value = model.IsLink;
                parameterValue[3].Value = model.ProductId;
                parameterValue[4].Value = model.ImgName;
                parameterValue[5].Value = model.OrderIndex;
                // CreateTime is stored from the model as given; nothing here fills in the current
                // time.
                parameterValue[6].Value = model.CreateTime;
                parameterValue[7].Value = model.Creater;
                parameterValue[8].Value = model.Release;
                parameterValue[9].Value = model.Remark;
                // True when at least one row is inserted; a failure is caught and returns false.
                if (base.ExecuteSqlTran(tran, builder.ToString(), parameterValue) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return false;
            }
        }

        public virtual int DeleteByWhere(string where)
        {
            return this.DeleteByWhere(where, null);
        }

        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("delete from MemberPointSlideShow ");
                // WHERE is always written, so a blank filter makes invalid SQL and returns 0
                // instead of deleting every row. On success the number of deleted rows is
                // returned.
                builder.Append(string.Format(string.Format(" where {0} ", where)));
                return base.ExecuteSqlTran(tran, builder.ToString(), new SqlParameter[0]);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return 0;
            }
        }

        public virtual bool Delete(long Id)
        {
            return this.Delete(Id, null);
        }

        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("delete from MemberPointSlideShow ");
                builder.Append(" where Id=@Id ");
                // The Id is bound as a BigInt parameter; the result is false when no row has that
                // Id.
                SqlParameter[] parameterValue = new SqlParameter[] { new SqlParameter("@Id", SqlDbType.BigInt, 8) };
                parameterValue[0].Value = Id;
                if (base.ExecuteSqlTran(tran, builder.ToString(), parameterValue) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return false;
            }
        }

        public virtual bool DeleteList(string ids)
        {
            return this.DeleteList(ids, null);
        }

        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("delete from MemberPointSlideShow ");
                // ids is spliced into the IN list as given, e.g. "2,7" gives "ID in (2,7)". An
                // empty string yields "in ()", which fails and returns false.
                builder.Append(" where ID in (" + ids + ")  ");
                if (base.ExecuteSqlTran(tran, builder.ToString(), new SqlParameter[0]) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return false;
            }
        }

        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("select count(1) from MemberPointSlideShow");
                builder.Append(" where ");
                builder.Append(" Id = @Id  ");
                SqlParameter[] parameterValue = new SqlParameter[] { new SqlParameter("@Id", SqlDbType.BigInt, 8) };
                parameterValue[0].Value = Id;
                // Uses the base Exists overload that takes a transaction, so the check can run
                // inside the same transaction as earlier writes.
                return this.Exists(tran, builder.ToString(), parameterValue);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return false;
            }
        }

        public virtual bool Exists(string strWhere)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("select count(1) from MemberPointSlideShow");
                // An empty filter counts the whole table; a null filter throws on Trim and gives
                // false.
                if (strWhere.Trim() != "")
                {
                    builder.Append(" where " + strWhere);
                }
                return this.Exists(builder.ToString(), null);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return false;
            }
        }

        public virtual DataTable GetList(string strWhere)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("select * ");
                builder.Append(" FROM MemberPointSlideShow ");
                if (strWhere.Trim() != "")
                {
                    builder.Append(" where " + strWhere);
                }
                // Returns the first table of the DataSet, holding every column; a blank filter
                // returns every row.
                return this.Query(builder.ToString()).Tables[0];
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return null;
            }
        }

        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("select ");
                if (top > 0)
                {
                    // Only a positive top adds a TOP clause; 0 or less returns all matching rows.
                    builder.Append(" top " + top);
                }
                builder.Append(" " + fileNames + " FROM  MemberPointSlideShow ");
                if (strWhere.Trim() != "")
                {
                    builder.Append(" where " + strWhere);
                }
                // orderBy is always appended, so it must not be empty or the call returns null.
                builder.Append(" order by " + orderBy);
                return this.Query(builder.ToString()).Tables[0];
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return null;
            }
        }

        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // The table name and "*" go to GetListByPager, which supplies the page and the
                // total in Counts. The catch sets Counts to 0, since out parameters must be
                // assigned.
                return this.GetListByPager("MemberPointSlideShow", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                Counts = 0;
                return null;
            }
        }

        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as above with the column list taken from fldName.
                return this.GetListByPager("MemberPointSlideShow", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                Counts = 0;
                return null;
            }
        }

        public virtual BraveRel.Model.MemberPointSlideShow GetModel(long Id)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("select Id, ManufacturersId, IsLink, ProductId, ImgName, OrderIndex, CreateTime, Creater, Release, Remark  ");
                builder.Append("  from MemberPointSlideShow ");
                builder.Append(" where Id=@Id ");
                SqlParameter[] parameterValue = new SqlParameter[] { new SqlParameter("@Id", SqlDbType.BigInt, 8) };
                parameterValue[0].Value = Id;
                // The object is filled only if a row is found; it is returned at the end of that
                // branch, and otherwise the method returns null.
                BraveRel.Model.MemberPointSlideShow moduleConfig = new BraveRel.Model.MemberPointSlideShow();
                DataSet set = this.Query(builder.ToString(), parameterValue);
                if (set.Tables[0].Rows.Count > 0)
                {
                    // A NULL column converts to an empty string, so each check keeps the model's
                    // default value for nulls.
                    if (set.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        moduleConfig.Id = long.Parse(set.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (set.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        // The Guid constructor parses the text form. Text that is not a GUID
                        // throws, and the catch makes the whole call return null.
                        moduleConfig.ManufacturersId = new Guid(set.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (set.Tables[0].Rows[0]["IsLink"].ToString() != "")
                    {
                        // "1" or "true" in any case sets true; any other non-empty text sets
                        // false.
                        if ((set.Tables[0].Rows[0]["IsLink"].ToString() == "1") || (set.Tables[0].Rows[0]["IsLink"].ToString().ToLower() == "true"))
                        {
                            moduleConfig.IsLink = true;
                        }
                        else
                        {
                            moduleConfig.IsLink = false;
                        }
                    }
                    if (set.Tables[0].Rows[0]["ProductId"].ToString() != "")
                    {
                        moduleConfig.ProductId = long.Parse(set.Tables[0].Rows[0]["ProductId"].ToString());
                    }
                    // ImgName is assigned without a check, so a NULL image name becomes an empty
                    // string.
                    moduleConfig.ImgName = set.Tables[0].Rows[0]["ImgName"].ToString();
                    if (set.Tables[0].Rows[0]["OrderIndex"].ToString() != "")
                    {
                        moduleConfig.OrderIndex = int.Parse(set.Tables[0].Rows[0]["OrderIndex"].ToString());
                    }
                    if (set.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        // The value is turned into text by ToString and parsed back with
                        // DateTime.Parse. Both steps use the current culture, so the text read
                        // back is the form it was written in.
                        moduleConfig.CreateTime = DateTime.Parse(set.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    moduleConfig.Creater = set.Tables[0].Rows[0]["Creater"].ToString();
                    if (set.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        if ((set.Tables[0].Rows[0]["Release"].ToString() == "1") || (set.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            moduleConfig.Release = true;
                        }
                        else
                        {
                            moduleConfig.Release = false;
                        }
                    }
                    // Creater and Remark, like ImgName, become empty strings when the column is
                    // NULL.
                    moduleConfig.Remark = set.Tables[0].Rows[0]["Remark"].ToString();
                    return moduleConfig;
                }
                return null;
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return null;
            }
        }

        public virtual bool Update(BraveRel.Model.MemberPointSlideShow model)
        {
            return this.Update(model, null);
        }

        public virtual bool Update(BraveRel.Model.MemberPointSlideShow model, SqlTransaction tran)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                // CreateTime is not in the SET list, so an update keeps the stored creation time
                // whatever the model holds. Id is set to itself and used as the match.
                builder.Append("update MemberPointSlideShow set ");
                builder.Append(" Id = @Id , ");
                builder.Append(" ManufacturersId = @ManufacturersId , ");
                builder.Append(" IsLink = @IsLink , ");
                builder.Append(" ProductId = @ProductId , ");
                builder.Append(" ImgName = @ImgName , ");
                builder.Append(" OrderIndex = @OrderIndex , ");
                builder.Append(" Creater = @Creater , ");
                builder.Append(" Release = @Release , ");
                builder.Append(" Remark = @Remark  ");
                builder.Append(" where ");
                builder.Append(" Id = @Id  ");
                // Nine parameters are used here instead of ten, so the indices differ from Add:
                // Creater is at 6, Release at 7 and Remark at 8.
                SqlParameter[] parameterValue = new SqlParameter[] { new SqlParameter("@Id", SqlDbType.BigInt, 8), new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier, 0x10), new SqlParameter("@IsLink", SqlDbType.Bit, 1), new SqlParameter("@ProductId", SqlDbType.BigInt, 8), new SqlParameter("@ImgName", SqlDbType.NVarChar, 100), new SqlParameter("@OrderIndex", SqlDbType.Int, 4), new SqlParameter("@Creater", SqlDbType.NVarChar, 100), new SqlParameter("@Release", SqlDbType.Bit, 1), new SqlParameter("@Remark", SqlDbType.NVarChar, 100) };
                parameterValue[0].Value = model.Id;
                parameterValue[1].Value = model.ManufacturersId;
                parameterValue[2].Value = model.IsLink;
                parameterValue[3].Value = model.ProductId;
                parameterValue[4].Value = model.ImgName;
                parameterValue[5].Value = model.OrderIndex;
                parameterValue[6].Value = model.Creater;
                parameterValue[7].Value = model.Release;
                parameterValue[8].Value = model.Remark;
                // False when no row matches the model's Id or when the update throws.
                if (base.ExecuteSqlTran(tran, builder.ToString(), parameterValue) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return false;
            }
        }

        public virtual bool Update(string setAttSql, string where)
        {
            return this.Update(setAttSql, where, null);
        }

        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // For example, setAttSql "Release=1" with where "ProductId=12" gives "UPDATE
                // MemberPointSlideShow  SET Release=1 WHERE ProductId=12". Both parts are used as
                // written, and an empty where causes an error that returns false.
                string commandText = string.Format("UPDATE MemberPointSlideShow  SET {0} WHERE {1}", setAttSql, where);
                if (base.ExecuteSqlTran(tran, commandText, new SqlParameter[0]) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return false;
            }
        }
    }
}
