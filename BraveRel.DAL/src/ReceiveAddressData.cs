/*
 * Reads and writes rows of the ReceiveAddressData table. Each row is keyed by a long Id and tied
 * to a CustomerId Guid, with Province, City and Area stored as ints and IsDefault and Release as
 * bits. Each method builds SQL, either with typed SqlParameter values or by inserting
 * caller-supplied clauses as text, and runs it through the inherited Exists, ExecuteSqlTran, Query
 * or GetListByPager helpers. Overloads without a transaction forward to the transactional ones
 * with null, and any exception goes to ExceptionHandler.HandleException and becomes false, 0 or
 * null. GetModel maps its single row field by field inline rather than through a separate row
 * mapper.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;			
using System.Web;
using BraveRel.Redis;
using Newtonsoft.Json;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:ReceiveAddressData
    /// </summary>
    public class ReceiveAddressData : BaseDal
    {
        /// <summary>
        /// Passes null as the database name to BaseDal. The dbname overload below passes the
        /// caller's name through instead.
        /// </summary>
        public ReceiveAddressData()
            : base(null)
        { }

        #region BaseMethod
        public ReceiveAddressData(string dbname)
            : base(dbname)
        {
        }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // Counts rows with the given Id, sent as a BigInt parameter, and returns the inherited
            // Exists result. The tran argument is optional and defaults to null.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ReceiveAddressData");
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
                strSql.Append("select count(1) from ReceiveAddressData");
                // A blank where counts the whole table. A null where throws on Trim, and the catch
                // returns false. Any other text is appended verbatim after "where" and must be a
                // complete SQL condition.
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
        public virtual bool Add(BraveRel.Model.ReceiveAddressData model)
        {
            return Add(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ReceiveAddressData model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ReceiveAddressData(");
                // The column list and the @name list must stay in step, and each name needs an
                // entry in the parameter array below.
                strSql.Append("Id,CustomerId,Name,Province,City,Area,Address,Consignee,Phone,Telephone,IsDefault,Release,CreateTime");
                strSql.Append(") values (");
                strSql.Append("@Id,@CustomerId,@Name,@Province,@City,@Area,@Address,@Consignee,@Phone,@Telephone,@IsDefault,@Release,@CreateTime");
                strSql.Append(") ");

                // The assignments below use indexes 0 to 12 in this array's order, so adding or
                // moving a parameter means renumbering every later assignment.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@Province", SqlDbType.Int,4),
					new SqlParameter("@City", SqlDbType.Int,4),
					new SqlParameter("@Area", SqlDbType.Int,4),
					new SqlParameter("@Address", SqlDbType.NVarChar,200),
					new SqlParameter("@Consignee", SqlDbType.NVarChar,50),
					new SqlParameter("@Phone", SqlDbType.NVarChar,50),
					new SqlParameter("@Telephone", SqlDbType.NVarChar,50),
					new SqlParameter("@IsDefault", SqlDbType.Bit,1),
                    new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@CreateTime", SqlDbType.DateTime)};
                // Id is supplied by the caller and inserted as given, so the model must carry its
                // Id before Add is called.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.CustomerId;
                parameters[2].Value = model.Name;
                parameters[3].Value = model.Province;
                parameters[4].Value = model.City;
                parameters[5].Value = model.Area;
                parameters[6].Value = model.Address;
                parameters[7].Value = model.Consignee;
                parameters[8].Value = model.Phone;
                parameters[9].Value = model.Telephone;
                parameters[10].Value = model.IsDefault;
                parameters[11].Value = model.Release;
                // CreateTime is sent exactly as the model holds it. There is no substitution of
                // NULL for an unset value, unlike ModifierDate in PurchaseOrdersRecord.
                parameters[12].Value = model.CreateTime;
                // Returns true only when the insert reports at least one affected row.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
        public virtual bool Update(BraveRel.Model.ReceiveAddressData model)
        {
            return Update(model, null);
        }


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ReceiveAddressData model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Every column is overwritten from the model, including Id, which is set to the
                // same value it is matched on. The model should be a fully loaded record, for
                // example from GetModel, or the stored fields are replaced by whatever it holds.
                strSql.Append("update ReceiveAddressData set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" Name = @Name , ");
                strSql.Append(" Province = @Province , ");
                strSql.Append(" City = @City , ");
                strSql.Append(" Area = @Area , ");
                strSql.Append(" Address = @Address , ");
                strSql.Append(" Consignee = @Consignee , ");
                strSql.Append(" Phone = @Phone , ");
                strSql.Append(" Telephone = @Telephone , ");
                strSql.Append(" IsDefault = @IsDefault , ");
                strSql.Append(" Release = @Release,  ");
                strSql.Append(" CreateTime = @CreateTime  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

                // This has the same array shape as in Add, with @Id first. SqlClient binds by
                // name, so the single @Id parameter serves both the SET list and the WHERE clause.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@Province", SqlDbType.Int,4),
					new SqlParameter("@City", SqlDbType.Int,4),
					new SqlParameter("@Area", SqlDbType.Int,4),
					new SqlParameter("@Address", SqlDbType.NVarChar,200),
					new SqlParameter("@Consignee", SqlDbType.NVarChar,50),
					new SqlParameter("@Phone", SqlDbType.NVarChar,50),
					new SqlParameter("@Telephone", SqlDbType.NVarChar,50),
					new SqlParameter("@IsDefault", SqlDbType.Bit,1),
                    new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@CreateTime", SqlDbType.DateTime)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.CustomerId;
                parameters[2].Value = model.Name;
                parameters[3].Value = model.Province;
                parameters[4].Value = model.City;
                parameters[5].Value = model.Area;
                parameters[6].Value = model.Address;
                parameters[7].Value = model.Consignee;
                parameters[8].Value = model.Phone;
                parameters[9].Value = model.Telephone;
                parameters[10].Value = model.IsDefault;
                parameters[11].Value = model.Release;
                parameters[12].Value = model.CreateTime;
                // Returns false when no row has the model's Id, because then no rows are affected.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
            return Update(setAttSql, where, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both arguments are inserted as raw SQL text. For example, setAttSql "IsDefault =
                // 0" and where "Id = 7" produce "UPDATE ReceiveAddressData  SET IsDefault = 0
                // WHERE Id = 7". An empty where leaves a bare WHERE that fails, and the method
                // returns false.
                string sql = string.Format("UPDATE ReceiveAddressData  SET {0} WHERE {1}", setAttSql, where);

                if (ExecuteSqlTran(tran, sql) > 0)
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
                strSql.Append("delete from ReceiveAddressData ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;
                // Returns true only when a row with this Id was removed.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
        /// 批量删除记录
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            return DeleteList(ids, null);
        }

        /// <summary>
        /// 批量删除记录
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ReceiveAddressData ");
                // ids goes into the IN list exactly as written. Id is a bigint, so a list like
                // "3,8,15" deletes those three rows. An empty ids gives "in ()", which fails, and
                // the method returns false.
                strSql.Append(" where ID in (" + ids + ")  ");
                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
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
        /// 根据条件删除记录
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 根据条件删除记录
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ReceiveAddressData ");
                // where is not checked for being blank. An empty value yields a bare "where" that
                // fails, and the catch returns 0. The result is the affected-row count, so 0 also
                // means nothing matched.
                strSql.Append(string.Format(string.Format(" where {0} ", where)));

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
        public virtual BraveRel.Model.ReceiveAddressData GetModel(long Id)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // The columns are named explicitly, and each one is read by name below. Adding a
                // field to the model means adding it both here and in the mapping.
                strSql.Append("select Id, CustomerId, Name, Province, City, Area, Address, Consignee, Phone, Telephone, IsDefault, Release,CreateTime  ");
                strSql.Append("  from ReceiveAddressData ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is created before the query, but it is returned only when a row is
                // found. With no row, the method returns null.
                BraveRel.Model.ReceiveAddressData model = new BraveRel.Model.ReceiveAddressData();
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {

                    // Each numeric or Guid column is parsed from its text only when that text is
                    // non-empty. A NULL column reads as DBNull, whose ToString is "", so it leaves
                    // the model's default.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    // String columns are assigned without a check, so a NULL Name becomes ""
                    // rather than null.
                    model.Name = ds.Tables[0].Rows[0]["Name"].ToString();
                    if (ds.Tables[0].Rows[0]["Province"].ToString() != "")
                    {
                        model.Province = int.Parse(ds.Tables[0].Rows[0]["Province"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["City"].ToString() != "")
                    {
                        model.City = int.Parse(ds.Tables[0].Rows[0]["City"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Area"].ToString() != "")
                    {
                        model.Area = int.Parse(ds.Tables[0].Rows[0]["Area"].ToString());
                    }
                    model.Address = ds.Tables[0].Rows[0]["Address"].ToString();
                    model.Consignee = ds.Tables[0].Rows[0]["Consignee"].ToString();
                    model.Phone = ds.Tables[0].Rows[0]["Phone"].ToString();
                    model.Telephone = ds.Tables[0].Rows[0]["Telephone"].ToString();
                    if (ds.Tables[0].Rows[0]["IsDefault"].ToString() != "")
                    {
                        // A bit column comes back as a bool, whose ToString is "True" or "False",
                        // and the lower-cased comparison matches that; "1" is accepted as true
                        // too. Any other non-empty text sets false, and a NULL leaves the default.
                        if ((ds.Tables[0].Rows[0]["IsDefault"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsDefault"].ToString().ToLower() == "true"))
                        {
                            model.IsDefault = true;
                        }
                        else
                        {
                            model.IsDefault = false;
                        }
                    }
                    // Release follows the same rule as IsDefault: "True" or "1" gives true, other
                    // text gives false, and NULL leaves the default.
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
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        // CreateTime is parsed back from the text of the stored DateTime. A NULL
                        // value leaves the model's default.
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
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
                strSql.Append(" FROM ReceiveAddressData ");
                // A blank strWhere returns every row. A null strWhere throws on Trim, and the
                // catch returns null. Only the first table of the DataSet is returned.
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
                // A top of 0 or less leaves out TOP. For example, top 10, fileNames "Id,Name",
                // strWhere "IsDefault = 1" and orderBy "CreateTime desc" return at most ten rows
                // with IsDefault set, newest CreateTime first.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  ReceiveAddressData ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always appended. An empty orderBy leaves a dangling clause that
                // fails, and the catch returns null.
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
                // The inherited GetListByPager does the paging and the total count with all
                // columns selected, and Counts receives the total it reports.
                return this.GetListByPager("ReceiveAddressData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned on every path, so the catch sets Counts to 0
                // alongside the null result.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// Works like the overload above, except that fldName picks the returned columns instead of
        /// "*". On error, Counts is likewise 0 and the result null.
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                return this.GetListByPager("ReceiveAddressData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        #endregion  BasicMethod
        #endregion  BaseMethod
    }
}
