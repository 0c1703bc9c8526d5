/*
 * Reads and writes rows of the LiveFlowPackage table and maps them to and from
 * BraveRel.Model.LiveFlowPackage. Most methods build a SQL string, bind parameters for key and
 * model values, and run it through a BaseDal taken from the NewBaseDal property for the
 * WelleLixDB_Sys connection name. The paged reads pass their arguments to BaseDal.GetListByPager
 * instead of building SQL here. Each write comes as a pair, where the short overload forwards to
 * the one taking a SqlTransaction with null, so callers that need several statements to commit
 * together pass their own transaction. Exceptions raised inside the query methods are caught,
 * handed to ExceptionHandler.HandleException and turned into false, 0 or null, so those results
 * also stand for a failed call.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
namespace BraveRel.DAL
{
    /// <summary>
	/// 数据访问类:LiveFlowPackage
	/// </summary>
	public class LiveFlowPackage
	{   
        /// <summary>
        /// Holds no state of its own; every query gets its BaseDal from NewBaseDal.
        /// </summary>
        public LiveFlowPackage()
		{}

        /// <summary>
        /// Each read of this property builds a new BaseDal for the WelleLixDB_Sys connection name,
        /// and nothing is cached in a field, so every method call works on its own instance.
        /// </summary>
        private BaseDal NewBaseDal
        {
            get {
                return new BaseDal("WelleLixDB_Sys");
            }
        }

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
        {
        // Counts rows whose Id matches the bound @Id; tran defaults to null and is passed to
        // BaseDal.Exists as given, with the Guid sent as a parameter rather than written into the
        // SQL text.
        try{
            StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from LiveFlowPackage");
			strSql.Append(" where ");
			strSql.Append(" Id = @Id  ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
		parameters[0].Value = Id;

		return NewBaseDal.Exists(tran, strSql.ToString(),parameters);
          }
          catch(Exception ex)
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
                // where is raw SQL appended after " where "; a blank or whitespace-only string
                // counts the whole table, and a null string throws inside Trim, which the catch
                // turns into false.
                StringBuilder strSql=new StringBuilder();
                strSql.Append("select count(1) from LiveFlowPackage");
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                return NewBaseDal.Exists(strSql.ToString(), null);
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
        public virtual bool Add(BraveRel.Model.LiveFlowPackage model)
        {
            // Forwards with a null transaction.
            return Add(model, null);
        }
        /// <summary>
        /// 增加一条数据(有事物)
        /// </summary>
        public virtual bool Add(BraveRel.Model.LiveFlowPackage model, SqlTransaction tran)
        {
            try
            {
                // The column list and the values list must stay in the same order, and each name
                // in the values list must match a parameter declared in the array below.
                StringBuilder strSql=new StringBuilder();
                strSql.Append("insert into LiveFlowPackage(");
                strSql.Append("Id,ManufacturersId,CustomerId,PackageName,PackageContent,LiveFlowMoney,LiveFlow,SortNumber,Creater,CreatedDate,Modifier,ModifierDate,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@CustomerId,@PackageName,@PackageContent,@LiveFlowMoney,@LiveFlow,@SortNumber,@Creater,@CreatedDate,@Modifier,@ModifierDate,@Release");
                strSql.Append(") ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@PackageName", SqlDbType.VarChar,50),
					new SqlParameter("@PackageContent", SqlDbType.VarChar,100),
					new SqlParameter("@LiveFlowMoney", SqlDbType.Decimal,9),
					new SqlParameter("@LiveFlow", SqlDbType.Int,4),
					new SqlParameter("@SortNumber", SqlDbType.Int,4),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@CreatedDate", SqlDbType.DateTime),
					new SqlParameter("@Modifier", SqlDbType.VarChar,50),
					new SqlParameter("@ModifierDate", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                // Values are assigned by array index, so this order must follow the declaration
                // order of the parameters array, ending with index 12 for @Release; model values
                // are passed as they are, with no DBNull substitution.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.PackageName;
                parameters[4].Value = model.PackageContent;
                parameters[5].Value = model.LiveFlowMoney;
                parameters[6].Value = model.LiveFlow;
                parameters[7].Value = model.SortNumber;
                parameters[8].Value = model.Creater;
                parameters[9].Value = model.CreatedDate;
                parameters[10].Value = model.Modifier;
                parameters[11].Value = model.ModifierDate;
                parameters[12].Value = model.Release;

                // True only when the insert reports at least one affected row; zero rows gives
                // false.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
        public virtual bool Update(BraveRel.Model.LiveFlowPackage model)
        {
            // Forwards with a null transaction.
            return Update(model, null);
        }

        /// <summary>
        /// 更新一条数据(有事物)
        /// </summary>
        public virtual bool Update(BraveRel.Model.LiveFlowPackage model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql=new StringBuilder();
                strSql.Append("update LiveFlowPackage set ");
                // Id is both set and matched by the same @Id parameter, so the key is written back
                // unchanged and only the row holding model.Id changes; every other column,
                // including the creation fields, is overwritten with the model's current value.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" PackageName = @PackageName , ");
                strSql.Append(" PackageContent = @PackageContent , ");
                strSql.Append(" LiveFlowMoney = @LiveFlowMoney , ");
                strSql.Append(" LiveFlow = @LiveFlow , ");
                strSql.Append(" SortNumber = @SortNumber , ");
                strSql.Append(" Creater = @Creater , ");
                strSql.Append(" CreatedDate = @CreatedDate , ");
                strSql.Append(" Modifier = @Modifier , ");
                strSql.Append(" ModifierDate = @ModifierDate , ");
                strSql.Append(" Release = @Release  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@PackageName", SqlDbType.VarChar,50),
					new SqlParameter("@PackageContent", SqlDbType.VarChar,100),
					new SqlParameter("@LiveFlowMoney", SqlDbType.Decimal,9),
					new SqlParameter("@LiveFlow", SqlDbType.Int,4),
					new SqlParameter("@SortNumber", SqlDbType.Int,4),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@CreatedDate", SqlDbType.DateTime),
					new SqlParameter("@Modifier", SqlDbType.VarChar,50),
					new SqlParameter("@ModifierDate", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                // Same index-to-parameter order as in Add; reordering the array above means
                // reordering these lines.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.PackageName;
                parameters[4].Value = model.PackageContent;
                parameters[5].Value = model.LiveFlowMoney;
                parameters[6].Value = model.LiveFlow;
                parameters[7].Value = model.SortNumber;
                parameters[8].Value = model.Creater;
                parameters[9].Value = model.CreatedDate;
                parameters[10].Value = model.Modifier;
                parameters[11].Value = model.ModifierDate;
                parameters[12].Value = model.Release;

                // False both when no row has model.Id and when the statement throws.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
        /// 更新一条数据(有事物)
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both arguments are raw SQL fragments inserted as they are, for example setAttSql
                // SortNumber = 2 and where Release = 1 give UPDATE LiveFlowPackage  SET SortNumber
                // = 2 WHERE Release = 1; an empty where leaves a bare WHERE that fails to parse,
                // which the catch reports as false.
                string strSql = string.Format("UPDATE LiveFlowPackage  SET {0} WHERE {1}", setAttSql, where);
                // True when one or more rows were updated, so a condition matching many rows still
                // yields true.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql) > 0)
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
        /// 删除一条数据(有事物)
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            try
            {
                // Deletes by key through a bound @Id; false when no row matched.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LiveFlowPackage ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
        /// 批量删除数据(有事物)
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {

                // ids is placed inside the IN list as given, so each Guid must already be quoted
                // and comma-separated: ids 'a','b' yields where ID in ('a','b'), while an empty
                // string yields IN () and a syntax error, reported as false.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LiveFlowPackage ");
                strSql.Append(" where ID in (" + ids + ")  ");
                // True if at least one listed row was removed, even when some ids matched nothing.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString()) > 0)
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
		/// 根据条件批量删除
		/// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Forwards with a null transaction.
            return DeleteByWhere(where, null);
        }
        /// <summary>
		/// 根据条件(有事物)批量删除
		/// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                // Unlike the bool methods this returns the affected-row count from ExecuteSqlTran;
                // 0 stands both for no matching row and for a caught exception.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LiveFlowPackage ");
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
                return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

    #endregion  BasicMethod
    #region  ExtensionMethod

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.LiveFlowPackage GetModel(Guid Id)
        {
            try
            {
                // Columns are listed by name so the row reads below can index each one.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ManufacturersId, CustomerId, PackageName, PackageContent, LiveFlowMoney, LiveFlow, SortNumber, Creater, CreatedDate, Modifier, ModifierDate, Release  ");
                strSql.Append("  from LiveFlowPackage ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                BraveRel.Model.LiveFlowPackage model = new BraveRel.Model.LiveFlowPackage();
                DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
                // No row gives null; otherwise the model is filled field by field from the first
                // row of the first table.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A NULL column comes back as DBNull, whose ToString is empty, so these checks
                    // keep the model's default for NULL values and parse only real ones.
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
                    // String columns are copied without a check, so a NULL value becomes an empty
                    // string rather than null.
                    model.PackageName = ds.Tables[0].Rows[0]["PackageName"].ToString();
                    model.PackageContent = ds.Tables[0].Rows[0]["PackageContent"].ToString();
                    if (ds.Tables[0].Rows[0]["LiveFlowMoney"].ToString() != "")
                    {
                        model.LiveFlowMoney = decimal.Parse(ds.Tables[0].Rows[0]["LiveFlowMoney"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["LiveFlow"].ToString() != "")
                    {
                        model.LiveFlow = int.Parse(ds.Tables[0].Rows[0]["LiveFlow"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SortNumber"].ToString() != "")
                    {
                        model.SortNumber = int.Parse(ds.Tables[0].Rows[0]["SortNumber"].ToString());
                    }
                    model.Creater = ds.Tables[0].Rows[0]["Creater"].ToString();
                    if (ds.Tables[0].Rows[0]["CreatedDate"].ToString() != "")
                    {
                        model.CreatedDate = DateTime.Parse(ds.Tables[0].Rows[0]["CreatedDate"].ToString());
                    }
                    model.Modifier = ds.Tables[0].Rows[0]["Modifier"].ToString();
                    if (ds.Tables[0].Rows[0]["ModifierDate"].ToString() != "")
                    {
                        model.ModifierDate = DateTime.Parse(ds.Tables[0].Rows[0]["ModifierDate"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // A bit column renders as True or False, which the lowercase compare with
                        // true matches; the 1 test covers values that render as digits, and any
                        // other text sets false.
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
                // A blank or whitespace-only strWhere returns every row; a null strWhere throws in
                // Trim and the method returns null.
                strSql.Append("select * ");
                strSql.Append(" FROM LiveFlowPackage ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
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
                // A top of 0 or below leaves out TOP, so all matching rows come back.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is the select list as raw SQL, for example Id,PackageName.
                strSql.Append(" " + fileNames + " FROM  LiveFlowPackage ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always added, so orderBy must be a non-empty sort expression: top 5,
                // fileNames Id, blank strWhere and orderBy SortNumber give select  top 5 Id FROM
                // LiveFlowPackage  order by SortNumber.
                strSql.Append(" order by " + orderBy);
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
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
                // Paging, the total count and the query text are left to BaseDal.GetListByPager,
                // given this table name and every column; Counts is filled by that call.
                return NewBaseDal.GetListByPager("LiveFlowPackage", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned on every path, so the failure path sets Counts
                // to 0 next to the null table.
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
                // Same as the overload above, but with a caller-chosen column list in place of *.
                return NewBaseDal.GetListByPager("LiveFlowPackage", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

#endregion  ExtensionMethod
	}
} 
