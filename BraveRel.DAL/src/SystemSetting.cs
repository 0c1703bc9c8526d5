/*
 * Reads and writes rows of the SystemSetting table as BraveRel.Model.SystemSetting objects using
 * ADO.NET. Each operation builds SQL text, binds typed SqlParameter values where it has them, and
 * hands the statement to base-class helpers (Exists, ExecuteSqlTran, Query, GetListByPager).
 * Overloads without a SqlTransaction forward null to the overload that takes one. Every method
 * with a try block catches all exceptions, passes them to ExceptionHandler.HandleException and
 * returns a fallback value (false, 0 or null) instead of throwing, so callers must check return
 * values. Overloads taking where, set, column or id strings insert that text verbatim into the
 * SQL.
 */
using System;
using System.Linq;
using System.Text;
using BraveRel.Model;
using BraveRel.Comm;
using System.Data.SqlClient;
using System.Data;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:SystemSetting
	/// </summary>
	public class SystemSetting : BaseDal
	{
        /// <summary>
        /// Leaves the choice of database to BaseDal's parameterless constructor.
        /// </summary>
        public SystemSetting() : base() { }
        /// <summary>
        /// Passes dbname unchanged to BaseDal, which decides how it is used.
        /// </summary>
        public SystemSetting(string dbname) : base(dbname) { }
		#region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
            try
            {
                // Counts rows with the given primary key value; the base Exists turns that count
                // into the bool result.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from SystemSetting");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // UniqueIdentifier with size 16 matches the 16-byte Guid bound to it.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                // The transaction, possibly null, is forwarded unchanged to the base helper
                // together with the bound parameter.
                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                // Any failure is reported and mapped to false, so a false result can mean either
                // no matching row or an error.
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
                strSql.Append("select count(1) from SystemSetting");
                // A null where throws here and ends up as false through the catch; an empty or
                // whitespace-only where counts the whole table, e.g. "Code='A'" gives "select
                // count(1) from SystemSetting where Code='A'".
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }

                // This overload runs without a transaction and with no parameters, so the where
                // text must contain literal values.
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
		public virtual bool Add(BraveRel.Model.SystemSetting model)
		{
            // Runs the insert with a null transaction.
            return Add(model, null);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SystemSetting model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // The column list, the placeholder list below and the parameter array must stay in
                // the same order; adding a column means updating all three plus the value
                // assignments.
                strSql.Append("insert into SystemSetting(");
                strSql.Append("Id,Code,Name,Caption,ParentId,Value,Value2,ValueType,SortNumber,IsDefault,State,ManufacturersId,CustomerId,Creater,CreatedDate,Modifier,ModifierDate,Type,Value3");
                strSql.Append(") values (");
                strSql.Append("@Id,@Code,@Name,@Caption,@ParentId,@Value,@Value2,@ValueType,@SortNumber,@IsDefault,@State,@ManufacturersId,@CustomerId,@Creater,@CreatedDate,@Modifier,@ModifierDate,@Type,@Value3");
                strSql.Append(") ");

                // Array positions matter: parameters[i] below is assigned by index, so reordering
                // this array without reordering the assignments binds values to the wrong names.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Code", SqlDbType.VarChar,50),
					new SqlParameter("@Name", SqlDbType.VarChar,250),
					new SqlParameter("@Caption", SqlDbType.VarChar,50),
					new SqlParameter("@ParentId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Value", SqlDbType.VarChar,400),
					new SqlParameter("@Value2", SqlDbType.VarChar,1000),
					new SqlParameter("@ValueType", SqlDbType.VarChar,20),
					new SqlParameter("@SortNumber", SqlDbType.Int,4),
					new SqlParameter("@IsDefault", SqlDbType.Bit,1),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@CreatedDate", SqlDbType.DateTime),
					new SqlParameter("@Modifier", SqlDbType.VarChar,50),
					new SqlParameter("@ModifierDate", SqlDbType.DateTime),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Value3", SqlDbType.VarChar,400)};
                // Every model property is copied, including Id, so the caller must supply the key
                // value.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.Code;
                parameters[2].Value = model.Name;
                parameters[3].Value = model.Caption;
                parameters[4].Value = model.ParentId;
                parameters[5].Value = model.Value;
                parameters[6].Value = model.Value2;
                parameters[7].Value = model.ValueType;
                parameters[8].Value = model.SortNumber;
                parameters[9].Value = model.IsDefault;
                parameters[10].Value = model.State;
                parameters[11].Value = model.ManufacturersId;
                parameters[12].Value = model.CustomerId;
                parameters[13].Value = model.Creater;
                parameters[14].Value = model.CreatedDate;
                parameters[15].Value = model.Modifier;
                parameters[16].Value = model.ModifierDate;
                parameters[17].Value = model.Type;
                parameters[18].Value = model.Value3;
                // The statement runs inside tran when one is given; the returned count is the
                // number of rows inserted.
                int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);
                // A single-row insert reports 1, giving true; a failed insert such as a duplicate
                // key surfaces as an exception and becomes false in the catch.
                if (rows > 0)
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
        public virtual bool Update(BraveRel.Model.SystemSetting model)
        {
            // Runs the full-row update with a null transaction.
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SystemSetting model, SqlTransaction tran)
        {
            try
            {

                // Every column is overwritten, so any model property left at its default replaces
                // the stored value; load the row with GetModel first when only some fields should
                // change.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update SystemSetting set ");
                // Id is also set to @Id, the same value it is matched on in the WHERE clause, so
                // the key itself never changes.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" Code = @Code , ");
                strSql.Append(" Name = @Name , ");
                strSql.Append(" Caption = @Caption , ");
                strSql.Append(" ParentId = @ParentId , ");
                strSql.Append(" Value = @Value , ");
                strSql.Append(" Value2 = @Value2 , ");
                strSql.Append(" ValueType = @ValueType , ");
                strSql.Append(" SortNumber = @SortNumber , ");
                strSql.Append(" IsDefault = @IsDefault , ");
                strSql.Append(" State = @State , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" Creater = @Creater , ");
                strSql.Append(" CreatedDate = @CreatedDate , ");
                strSql.Append(" Modifier = @Modifier , ");
                strSql.Append(" ModifierDate = @ModifierDate , ");
                strSql.Append(" Type = @Type , ");
                strSql.Append(" Value3 = @Value3  ");
                strSql.Append(" where ");


                strSql.Append(" Id = @Id  ");


                // Same parameter layout and order as in Add; both lists must be kept in step with
                // the SET clause.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Code", SqlDbType.VarChar,50),
					new SqlParameter("@Name", SqlDbType.VarChar,250),
					new SqlParameter("@Caption", SqlDbType.VarChar,50),
					new SqlParameter("@ParentId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Value", SqlDbType.VarChar,400),
					new SqlParameter("@Value2", SqlDbType.VarChar,1000),
					new SqlParameter("@ValueType", SqlDbType.VarChar,20),
					new SqlParameter("@SortNumber", SqlDbType.Int,4),
					new SqlParameter("@IsDefault", SqlDbType.Bit,1),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@CreatedDate", SqlDbType.DateTime),
					new SqlParameter("@Modifier", SqlDbType.VarChar,50),
					new SqlParameter("@ModifierDate", SqlDbType.DateTime),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Value3", SqlDbType.VarChar,400)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.Code;
                parameters[2].Value = model.Name;
                parameters[3].Value = model.Caption;
                parameters[4].Value = model.ParentId;
                parameters[5].Value = model.Value;
                parameters[6].Value = model.Value2;
                parameters[7].Value = model.ValueType;
                parameters[8].Value = model.SortNumber;
                parameters[9].Value = model.IsDefault;
                parameters[10].Value = model.State;
                parameters[11].Value = model.ManufacturersId;
                parameters[12].Value = model.CustomerId;
                parameters[13].Value = model.Creater;
                parameters[14].Value = model.CreatedDate;
                parameters[15].Value = model.Modifier;
                parameters[16].Value = model.ModifierDate;
                parameters[17].Value = model.Type;
                parameters[18].Value = model.Value3;
                // Zero rows affected means no row had this Id; nothing is inserted in that case
                // and the method returns false.
                int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);

                if (rows > 0)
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
        /// 批量更新
        /// </summary>
        /// <param name="setAttSql">如：Size=:Size</param>
        /// <param name="where">如：where Id=:Id</param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql,string where)
        {
            // Runs the free-form update with a null transaction.
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="setAttSql">如：Size=:Size</param>
        /// <param name="where">如：where Id=:Id</param>
        /// <param name="tran">SqlTransaction事务</param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where,SqlTransaction tran)
        {
            try
            {
                // The WHERE keyword is supplied here, so where must be the bare condition; e.g.
                // setAttSql "Value='1'" and where "Code='A'" give "UPDATE SystemSetting  SET
                // Value='1' WHERE Code='A'". An empty where leaves a dangling WHERE, the statement
                // fails and the method returns false.
                string strSql = string.Format("UPDATE SystemSetting  SET {0} WHERE {1}", setAttSql, where); 
                // No parameters are passed, so setAttSql and where must contain literal values
                // rather than placeholders.
                int rows = ExecuteSqlTran(tran,strSql);
                // True when at least one row changed, however many were updated.
                if (rows > 0)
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
            // Runs the delete with a null transaction.
            return Delete(Id, null);

        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            try
            {

                // Deletes by primary key; false results both when no row matched and when the
                // statement failed.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SystemSetting ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;
                int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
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
        ///  批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // Runs the batch delete with a null transaction.
            return DeleteList(ids, null);
        }
        /// <summary>
        ///  事务批量删除数据
        /// </summary>

        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SystemSetting ");
                // ids is placed inside IN(...) verbatim, so it must be a comma-separated list of
                // SQL literals, e.g. "'id1','id2'" gives "where ID in ('id1','id2')"; an empty
                // string yields "in ()", which fails and returns false.
                strSql.Append(" where ID in (" + ids + ")  ");
                int rows = ExecuteSqlTran(tran, strSql.ToString());
                // True as soon as any listed row was removed, even if other ids matched nothing.
                if (rows > 0)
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
        /// 根据条件删除
        /// </summary>

        public virtual int DeleteByWhere(string where)
        {
            // Runs the conditional delete with a null transaction.
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 根据条件删除
        /// </summary>

        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SystemSetting ");
                // The inner Format builds " where X " and the outer Format treats that result as a
                // format string with no arguments, so braces in where must be doubled; a single
                // "{" or "}" raises FormatException and the method returns 0.
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
               // Returns the number of deleted rows rather than a bool, so 0 means nothing
               // matched.
               return   ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Failures also give 0, which callers cannot tell apart from a delete that matched
                // no rows.
                return 0;
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SystemSetting GetModel(Guid Id)
        {

            try
            {
                // Column order here matches the model's property order; the read below accesses
                // columns by name, so the order itself is not relied on.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, Code, Name, Caption, ParentId, Value, Value2, ValueType, SortNumber, IsDefault, State, ManufacturersId, CustomerId, Creater, CreatedDate, Modifier, ModifierDate, Type , Value3  ");
                strSql.Append("  from SystemSetting ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                // The model is created before the query but only returned when a row was found.
                BraveRel.Model.SystemSetting model = new BraveRel.Model.SystemSetting();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only the first row of the first table is read; an empty result returns null.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A database NULL becomes an empty string through ToString, so each check
                    // skips NULL columns and leaves the model's default value in place.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    // Text columns have no NULL check, so a NULL Code, Name or Caption becomes an
                    // empty string rather than null.
                    model.Code = ds.Tables[0].Rows[0]["Code"].ToString();
                    model.Name = ds.Tables[0].Rows[0]["Name"].ToString();
                    model.Caption = ds.Tables[0].Rows[0]["Caption"].ToString();
                    if (ds.Tables[0].Rows[0]["ParentId"].ToString() != "")
                    {
                        model.ParentId = Guid.Parse(ds.Tables[0].Rows[0]["ParentId"].ToString());
                    }
                    model.Value = ds.Tables[0].Rows[0]["Value"].ToString();
                    model.Value2 = ds.Tables[0].Rows[0]["Value2"].ToString();
                    model.ValueType = ds.Tables[0].Rows[0]["ValueType"].ToString();
                    if (ds.Tables[0].Rows[0]["SortNumber"].ToString() != "")
                    {
                        model.SortNumber = int.Parse(ds.Tables[0].Rows[0]["SortNumber"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsDefault"].ToString() != "")
                    {
                        // A bit column arrives as a bool whose ToString gives "True", hence the
                        // lower-case comparison; "1" accepts a numeric or string representation.
                        // Any other non-empty text sets false.
                        if ((ds.Tables[0].Rows[0]["IsDefault"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsDefault"].ToString().ToLower() == "true"))
                        {
                            model.IsDefault = true;
                        }
                        else
                        {
                            model.IsDefault = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["State"].ToString() != "")
                    {
                        model.State = int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    model.Creater = ds.Tables[0].Rows[0]["Creater"].ToString();
                    if (ds.Tables[0].Rows[0]["CreatedDate"].ToString() != "")
                    {
                        // Dates go through ToString and DateTime.Parse, both using the current
                        // culture, so the round trip depends on that culture staying the same
                        // between the two calls.
                        model.CreatedDate = DateTime.Parse(ds.Tables[0].Rows[0]["CreatedDate"].ToString());
                    }
                    model.Modifier = ds.Tables[0].Rows[0]["Modifier"].ToString();
                    if (ds.Tables[0].Rows[0]["ModifierDate"].ToString() != "")
                    {
                        model.ModifierDate = DateTime.Parse(ds.Tables[0].Rows[0]["ModifierDate"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
                    }

                    model.Value3 = ds.Tables[0].Rows[0]["Value3"].ToString();
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a Parse error on a malformed column, returns null, the
                // same result as a missing row.
                ExceptionHandler.HandleException(ex); return null;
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
                // Returns every column of the table; a null strWhere throws on Trim and the method
                // returns null.
                strSql.Append("select * ");
                strSql.Append(" FROM SystemSetting ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Query returns a DataSet; only its first table is handed back.
                return  Query(strSql.ToString()).Tables[0];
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
		public virtual DataTable GetList(int top,string fileNames,string strWhere, string orderBy)
		{

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of zero or below omits TOP, returning all matching rows.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is used as the column list verbatim, e.g. top 10, "Id,Name",
                // "State=1", "SortNumber" give "select  top 10 Id,Name FROM  SystemSetting  where
                // State=1 order by SortNumber".
                strSql.Append(" " + fileNames + " FROM  SystemSetting ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always appended, so orderBy must be non-empty; an empty value leaves
                // a dangling clause, the query fails and null is returned.
                strSql.Append(" order by " + orderBy);
                return  Query(strSql.ToString()).Tables[0];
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
                // Paging and the total row count come from the base GetListByPager, given the
                // table name and all columns.
                return GetListByPager("SystemSetting", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // The out parameter must be assigned before returning, so a failure reports zero
                // rows alongside the null table.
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
                // Same paging as above but with a caller-chosen column list in fldName.
                return GetListByPager("SystemSetting", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
