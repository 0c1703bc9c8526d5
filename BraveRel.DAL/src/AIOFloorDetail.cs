/*
 * Reads and writes AIOFloorDetail rows for BraveRel.Model.AIOFloorDetail through the BaseDal
 * helpers Exists, ExecuteSqlTran, Query and GetListByPager. Each overload without a SqlTransaction
 * forwards null to the overload that takes one, so several writes can share a caller's transaction
 * or run alone. The caller supplies Id on insert, and the same Id later locates the row for
 * Update, Delete and GetModel. Every method catches exceptions, logs them with
 * ExceptionHandler.HandleException and returns false, 0 or null, so the return value alone does
 * not tell a failure from an empty result.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.DAL
{

    /// <summary>
    /// Data access for AIOFloorDetail; GetModel maps the columns itself rather than through a
    /// separate row-to-model method.
    /// </summary>
    public class AIOFloorDetail : BaseDal
    {
        #region 构造函数

        /// <summary>
        /// Passes null as the database name to BaseDal.
        /// </summary>
        public AIOFloorDetail()
            : base(null)
		{}
        /// <summary>
        /// Passes the given database name to BaseDal.
        /// </summary>
        public AIOFloorDetail(string dbname)
            : base(dbname)
        { }

        #endregion  构造函数

        #region  ExtensionMethod
        
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            try
            {
                // Counts rows with this Id, inside tran when one is given; BaseDal.Exists turns
                // the count into a bool.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from AIOFloorDetail");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = new SqlParameter[]{
						new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;
                return this.Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // A caught failure reads as false, the same as a missing row.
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
                strSql.Append("select count(1) from AIOFloorDetail");
                // A where of only spaces counts every row; null throws on Trim and the catch
                // returns false. The condition is inserted as written, e.g. "FloorId = 7".
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                return this.Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(Model.AIOFloorDetail model)
        {
            // Passes a null transaction so the insert runs on its own.
            return this.Add(model, null);
        }

        /// <summary>
        /// Id is taken from the model rather than generated by the statement, and nothing is read
        /// back after the insert.
        /// </summary>
        public virtual bool Add(Model.AIOFloorDetail model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into AIOFloorDetail(");
                strSql.Append("Id,FloorId,ItemId,ImgName,LinkUrl,Type,ImgText,IsLogo,SortNumber");
                strSql.Append(") values (");
                strSql.Append("@Id,@FloorId,@ItemId,@ImgName,@LinkUrl,@Type,@ImgText,@IsLogo,@SortNumber");
                strSql.Append(") ");

                // ItemId, ImgName, LinkUrl and ImgText are declared as VarChar with sizes 50, 100,
                // 1000 and 100; these are non-Unicode types, unlike the NVarChar strings in the
                // AIOFloor class.
                SqlParameter[] parameters = new SqlParameter[]{
						        new SqlParameter("@Id", SqlDbType.BigInt,8),
						        new SqlParameter("@FloorId", SqlDbType.BigInt,8),
						        new SqlParameter("@ItemId", SqlDbType.VarChar,50),
						        new SqlParameter("@ImgName", SqlDbType.VarChar,100),
						        new SqlParameter("@LinkUrl", SqlDbType.VarChar,1000),
                                new SqlParameter("@Type",SqlDbType.Int,4),
						        new SqlParameter("@ImgText", SqlDbType.VarChar,100),
						        new SqlParameter("@IsLogo", SqlDbType.Bit,1),
						        new SqlParameter("@SortNumber", SqlDbType.Int,4)
                        };
                parameters[0].Value = model.Id;
                parameters[1].Value = model.FloorId;
                parameters[2].Value = model.ItemId;
                parameters[3].Value = model.ImgName;
                parameters[4].Value = model.LinkUrl;
                parameters[5].Value = model.Type;
                parameters[6].Value = model.ImgText;
                parameters[7].Value = model.IsLogo;
                parameters[8].Value = model.SortNumber;

                // True when ExecuteSqlTran reports more than zero; zero or a caught exception
                // gives false.
                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

		/// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(Model.AIOFloorDetail model)
        {
            // Passes a null transaction so the update runs on its own.
            return this.Update(model, null);
        }

        public virtual bool Update(Model.AIOFloorDetail model, SqlTransaction tran)
        {
            try
            {
                // Every column is overwritten from the model, so fields left at their defaults
                // replace stored values. Id is both set and matched with the same @Id value, so
                // the key never changes here.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update AIOFloorDetail set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" FloorId = @FloorId , ");
                strSql.Append(" ItemId = @ItemId , ");
                strSql.Append(" ImgName = @ImgName , ");
                strSql.Append(" LinkUrl = @LinkUrl , ");
                strSql.Append(" Type = @Type , ");
                strSql.Append(" ImgText = @ImgText , ");
                strSql.Append(" IsLogo = @IsLogo , ");
                strSql.Append(" SortNumber = @SortNumber  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

                // @Id appears twice in the SQL but is one parameter, so this array is the same as
                // the one in Add.
                SqlParameter[] parameters = new SqlParameter[]{
						        new SqlParameter("@Id", SqlDbType.BigInt,8),
						        new SqlParameter("@FloorId", SqlDbType.BigInt,8),
						        new SqlParameter("@ItemId", SqlDbType.VarChar,50),
						        new SqlParameter("@ImgName", SqlDbType.VarChar,100),
						        new SqlParameter("@LinkUrl", SqlDbType.VarChar,1000),
                                new SqlParameter("@Type",SqlDbType.Int,4),
						        new SqlParameter("@ImgText", SqlDbType.VarChar,100),
						        new SqlParameter("@IsLogo", SqlDbType.Bit,1),
						        new SqlParameter("@SortNumber", SqlDbType.Int,4)
                        };
                parameters[0].Value = model.Id;
                parameters[1].Value = model.FloorId;
                parameters[2].Value = model.ItemId;
                parameters[3].Value = model.ImgName;
                parameters[4].Value = model.LinkUrl;
                parameters[5].Value = model.Type;
                parameters[6].Value = model.ImgText;
                parameters[7].Value = model.IsLogo;
                parameters[8].Value = model.SortNumber;

                // False means no row had model.Id or the statement failed.
                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 根据条件更新数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Passes a null transaction so the update runs on its own.
            return Update(setAttSql, where, null);
        }

        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both strings are inserted as written: setAttSql "SortNumber = 1" and where
                // "FloorId = 3" update the SortNumber of every detail row of that floor. WHERE is
                // always emitted, so where must not be empty.
                string sql = String.Format("UPDATE AIOFloorDetail  SET {0} WHERE {1}", setAttSql, where);

                // True when at least one row is reported changed; zero rows and caught failures
                // both give false.
                if (this.ExecuteSqlTran(tran, sql) > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

		/// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {
            // Passes a null transaction so the delete runs on its own.
            return Delete(Id, null);
        }

        public virtual bool Delete(long Id, SqlTransaction tran)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from AIOFloorDetail ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = new SqlParameter[]{
						new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                // The Id is bound as a BigInt parameter, matching the long argument.
                parameters[0].Value = Id;

                // Deleting an Id that does not exist reports zero and so returns false.
                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // Passes a null transaction so the batch delete runs on its own.
            return this.DeleteList(ids, null);
        }

        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from AIOFloorDetail ");
                // ids is a comma-separated list placed inside IN: "5,9" yields where ID in (5,9).
                // An empty string gives in (), which fails and returns false.
                strSql.Append(" where ID in (" + ids + ")  ");
                if (this.ExecuteSqlTran(tran, strSql.ToString()) > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 根据条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Passes a null transaction; the result is the affected-row count.
            return this.DeleteByWhere(where, null);
        }

        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from AIOFloorDetail ");
                // The condition goes in as written, e.g. "FloorId = 3" removes every detail of
                // that floor. An empty where leaves a bare where, which fails and returns 0.
                strSql.Append(String.Format(String.Format(" where {0} ", where)));
                // Returns ExecuteSqlTran's result as the affected-row count; 0 also stands for a
                // caught failure.
                return this.ExecuteSqlTran(tran, strSql.ToString());

            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual Model.AIOFloorDetail GetModel(long Id)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                // The column list names exactly the fields read below, so a missing column makes
                // the lookup fail and return null.
                strSql.Append("select Id, FloorId, ItemId, ImgName, LinkUrl, Type, ImgText, IsLogo, SortNumber  ");
                strSql.Append("  from AIOFloorDetail ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = new SqlParameter[]{
						new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is built before the query but is returned only when a row exists.
                Model.AIOFloorDetail model = new Model.AIOFloorDetail();
                DataSet ds = this.Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // NULL cells come back as DBNull, whose text is empty, so the "" checks leave
                    // numeric fields at their defaults.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["FloorId"].ToString() != "")
                    {
                        model.FloorId = long.Parse(ds.Tables[0].Rows[0]["FloorId"].ToString());
                    }
                    // String columns are copied without a check; a NULL becomes "".
                    model.ItemId = ds.Tables[0].Rows[0]["ItemId"].ToString();
                    model.ImgName = ds.Tables[0].Rows[0]["ImgName"].ToString();
                    model.LinkUrl = ds.Tables[0].Rows[0]["LinkUrl"].ToString();
                    if (ds.Tables[0].Rows[0]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
                    }
                    model.ImgText = ds.Tables[0].Rows[0]["ImgText"].ToString();
                    if (ds.Tables[0].Rows[0]["IsLogo"].ToString() != "")
                    {
                        // A bit column reads as "True" or "False", so ToLower matches "true"; "1"
                        // covers integer-typed values. Any other non-empty text sets false.
                        if ((ds.Tables[0].Rows[0]["IsLogo"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsLogo"].ToString().ToLower() == "true"))
                        {
                            model.IsLogo = true;
                        }
                        else
                        {
                            model.IsLogo = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["SortNumber"].ToString() != "")
                    {
                        model.SortNumber = int.Parse(ds.Tables[0].Rows[0]["SortNumber"].ToString());
                    }
                    // Only the first returned row is mapped.
                    return model;
                }
                else
                {
                    // No matching row returns null, which a caught failure also returns.
                    return null;
                }
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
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
                strSql.Append(" FROM AIOFloorDetail ");
                // A blank strWhere returns the whole table; a null one throws on Trim and the
                // catch returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return this.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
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
                // top of 0 or less adds no limit, so every matching row is returned.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is the select list as written, e.g. "Id, ImgName".
                strSql.Append(" " + fileNames + " FROM  AIOFloorDetail ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // order by is always appended, so orderBy must name at least one column.
                strSql.Append(" order by " + orderBy);
                return this.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 读取数据块.
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {

            try
            {
                // Paging and the total count are left to BaseDal.GetListByPager, given this table
                // and all columns.
                return GetListByPager("AIOFloorDetail", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned before returning, so the failure path sets
                // Counts to 0.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 读取数据块
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {

            try
            {
                // Same as the overload above, but fldName chooses the columns.
                return GetListByPager("AIOFloorDetail", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // Counts is set to 0 on failure so the out parameter is assigned.
                Counts = 0;
                return null;
            }
        }
        #endregion  ExtensionMethod
    }
}
