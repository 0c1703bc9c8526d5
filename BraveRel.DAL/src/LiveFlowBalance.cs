/*
 * Manages LiveFlowBalance rows. Each row holds a Guid Id, manufacturer, customer and
 * invoice-record Guids, total and remaining flow amounts, creator and modifier audit fields, and a
 * Release flag. Unlike the other data classes it does not inherit BaseDal. Every call goes through
 * NewBaseDal, which builds a new BaseDal bound to one fixed database name, so the class keeps no
 * state between calls. Each method builds one SQL statement and runs it with an optional
 * SqlTransaction. Any exception goes to ExceptionHandler.HandleException, and the method then
 * returns false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:LiveFlowBalance
	/// </summary>
	public class LiveFlowBalance
	{
		public LiveFlowBalance()
		{}
        BaseDal NewBaseDal
        {
            // A new BaseDal is created on every access, so separate calls share nothing through
            // this property. The only shared context between statements is the tran argument
            // passed along.
            get { return new BaseDal("WelleLixDB_Sys"); }
        }

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
            try
            {
                // The key is a Guid, so it is bound as a 16-byte uniqueidentifier parameter before
                // the inherited Exists runs the count.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from LiveFlowBalance");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                return NewBaseDal.Exists(tran, strSql.ToString(), parameters);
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
                strSql.Append("select count(1) from LiveFlowBalance");
                // The predicate is appended as written. A blank string counts the whole table, and
                // a null string throws on Trim and returns false.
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
		public virtual bool Add(Model.LiveFlowBalance model)
		{
            return Add(model, null);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(Model.LiveFlowBalance model, SqlTransaction tran)
        {
            try
            {
                // Id is inserted from the model, not generated here, so the caller must set
                // model.Id. Column names and placeholders match the eleven-entry parameter array
                // one to one by position.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into LiveFlowBalance(");
                strSql.Append("Id,ManufacturersId,CustomerId,InvoiceRecordId,TotalFlow,SurplusFlow,Creater,CreatedDate,Modifier,ModifierDate,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@CustomerId,@InvoiceRecordId,@TotalFlow,@SurplusFlow,@Creater,@CreatedDate,@Modifier,@ModifierDate,@Release");
                strSql.Append(") ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@InvoiceRecordId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@TotalFlow", SqlDbType.Decimal,9),
					new SqlParameter("@SurplusFlow", SqlDbType.Decimal,9),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@CreatedDate", SqlDbType.DateTime),
					new SqlParameter("@Modifier", SqlDbType.VarChar,50),
					new SqlParameter("@ModifierDate", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.InvoiceRecordId;
                parameters[4].Value = model.TotalFlow;
                parameters[5].Value = model.SurplusFlow;
                parameters[6].Value = model.Creater;
                // CreatedDate and ModifierDate are sent without a DateTime.MinValue check. A
                // default value is below the SQL Server datetime range of 1753 onward, so the call
                // fails and returns false.
                parameters[7].Value = model.CreatedDate;
                parameters[8].Value = model.Modifier;
                parameters[9].Value = model.ModifierDate;
                parameters[10].Value = model.Release;
                // Returns true only when ExecuteSqlTran reports a positive value.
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
		public virtual bool Update(Model.LiveFlowBalance model)
		{
            return Update(model, null);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(Model.LiveFlowBalance model, SqlTransaction tran)
        {
            try
            {
                // The SET list includes Id = @Id with the same value used in WHERE, so the key
                // never changes. The other ten columns, including Creater and CreatedDate, are all
                // overwritten from the model. A model whose Id matches no row returns false.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update LiveFlowBalance set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" InvoiceRecordId = @InvoiceRecordId , ");
                strSql.Append(" TotalFlow = @TotalFlow , ");
                strSql.Append(" SurplusFlow = @SurplusFlow , ");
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
					new SqlParameter("@InvoiceRecordId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@TotalFlow", SqlDbType.Decimal,9),
					new SqlParameter("@SurplusFlow", SqlDbType.Decimal,9),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@CreatedDate", SqlDbType.DateTime),
					new SqlParameter("@Modifier", SqlDbType.VarChar,50),
					new SqlParameter("@ModifierDate", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.InvoiceRecordId;
                parameters[4].Value = model.TotalFlow;
                parameters[5].Value = model.SurplusFlow;
                parameters[6].Value = model.Creater;
                parameters[7].Value = model.CreatedDate;
                parameters[8].Value = model.Modifier;
                parameters[9].Value = model.ModifierDate;
                parameters[10].Value = model.Release;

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
		/// 更新数据表中的对应字段
		/// </summary>
		public virtual bool Update(string setAttSql,string where)
		{
            return Update(setAttSql, where, null);
		}
         /// <summary>
		/// 更新数据表中的对应字段
		/// </summary>
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments are spliced in as written. For example, setAttSql "Release = 1"
                // and where "CustomerId = @x" would leave @x unbound, because an empty parameter
                // array is passed. Conditions must therefore use literals only.
                string strSql = string.Format(@"UPDATE LiveFlowBalance  SET {0} WHERE {1}",
                    setAttSql, where);
                if (NewBaseDal.ExecuteSqlTran(tran, strSql, new SqlParameter[0]) > 0)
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
		    return Delete(Id, null);
		}
		public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Deletes the single row whose uniqueidentifier Id matches. No match returns
                // false.
                strSql.Append("delete from LiveFlowBalance ");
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
		    return DeleteList( ids, null);
		}
		public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from LiveFlowBalance ");
                // Id is a uniqueidentifier, so each entry in ids must be a quoted literal, with
                // entries separated by commas. Unquoted or empty input fails in the database and
                // returns false.
                strSql.Append(" where ID in (" + ids + ")  ");
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]) > 0)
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
        /// 根据条件批量删除数据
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
                strSql.Append("delete from LiveFlowBalance ");
                // The outer Format call reads braces in where as format items. A condition
                // containing a single "{" or "}" throws FormatException and returns 0, unless each
                // brace is doubled, as in "{{".
                strSql.Append(string.Format(string.Format(@" where {0} ", where), new object[0]));
                return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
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
		public virtual Model.LiveFlowBalance GetModel(Guid Id)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                // The columns are listed by name, and each one read from the row below must appear
                // here, or the indexer throws and the method returns null.
                strSql.Append("select Id, ManufacturersId, CustomerId, InvoiceRecordId, TotalFlow, SurplusFlow, Creater, CreatedDate, Modifier, ModifierDate, Release  ");
                strSql.Append("  from LiveFlowBalance ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                // The model is built before the query but returned only when a row comes back.
                // With no rows the result is null.
                Model.LiveFlowBalance model = new Model.LiveFlowBalance();
                DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A DBNull column prints as "" and is skipped, which leaves Guid.Empty. new
                    // Guid throws on malformed text, and the catch then returns null.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = new Guid(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = new Guid(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = new Guid(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["InvoiceRecordId"].ToString() != "")
                    {
                        model.InvoiceRecordId = new Guid(ds.Tables[0].Rows[0]["InvoiceRecordId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["TotalFlow"].ToString() != "")
                    {
                        // decimal.Parse reads the value printed by ToString. A NULL amount is
                        // skipped and stays 0.
                        model.TotalFlow = decimal.Parse(ds.Tables[0].Rows[0]["TotalFlow"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SurplusFlow"].ToString() != "")
                    {
                        model.SurplusFlow = decimal.Parse(ds.Tables[0].Rows[0]["SurplusFlow"].ToString());
                    }
                    // Creater and Modifier have no empty check, so a NULL value becomes "" rather
                    // than null.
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
                        // A bit value prints as "True" or "False". "True", lowercased, and "1" set
                        // true. Any other non-empty text sets false, and NULL leaves the default.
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
                strSql.Append("select * ");
                strSql.Append(" FROM LiveFlowBalance ");
                // A null strWhere throws on Trim and the method returns null. A blank one returns
                // every row.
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
		public virtual DataTable GetList(int top,string fileNames, string strWhere,string orderBy)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of zero or less leaves out TOP. orderBy is always appended and must not be
                // empty. Example: top 3, fileNames "Id,SurplusFlow", strWhere "Release = 1" and
                // orderBy "SurplusFlow" produce "select  top 3 Id,SurplusFlow FROM
                // LiveFlowBalance  where Release = 1 order by SurplusFlow".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  LiveFlowBalance ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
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
                // Paging and the total count are delegated to GetListByPager on a fresh BaseDal,
                // over all columns.
                return NewBaseDal.GetListByPager("LiveFlowBalance", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // The out parameter must be set on every path, so a failed query reports 0 beside
                // the null table.
                Counts = 0;
                return null;
            }
        }
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Works like the overload above, but returns only the columns named in fldName.
                return NewBaseDal.GetListByPager("LiveFlowBalance", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
	}
}
