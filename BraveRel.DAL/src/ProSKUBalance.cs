/*
 * Reads and writes rows of the ProSKUBalance table for the BraveRel.Model.ProSKUBalance entity.
 * Each row holds a Guid key, customer and invoice references, total and surplus quantities, audit
 * fields and three bit flags. The class derives from BaseDal and calls base(null), yet every
 * database call goes through NewBaseDal, a fresh BaseDal built with one fixed database name on
 * each access. Key-based methods bind typed SqlParameters, while the string overloads paste
 * caller-written SQL fragments into the text. Every method catches exceptions, passes them to
 * ExceptionHandler.HandleException and returns false, 0 or null instead of throwing.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.DAL;
using BraveRel.Comm;
using System.Data.Common;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:ProSKUBalance
	/// </summary>
	public class ProSKUBalance:BaseDal
	{
        /// <summary>
        /// Passes null to BaseDal, but none of the methods below run their queries through this
        /// base instance.
        /// </summary>
        public ProSKUBalance()
            : base(null)
		{}
        /// <summary>
        /// Constructs a new BaseDal with a fixed database name on every read of this property, so
        /// no object is shared between calls. Each method reads it once for its single statement.
        /// </summary>
        private BaseDal NewBaseDal
        {
            get
            {
                return new BaseDal("WelleLixDB_Sys");
            }
        }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
				// Counts the rows with this Guid Id through NewBaseDal. False comes back both when
				// no row matches and when the query throws.
				try
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("select count(1) from ProSKUBalance");
                    strSql.Append(" where ");
                    strSql.Append(" Id = @Id  ");
                    SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                    parameters[0].Value = Id;

                    return NewBaseDal.Exists(tran, strSql.ToString(), parameters);
				}
			catch(System.Exception ex)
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
                strSql.Append("select count(1) from ProSKUBalance");
                // An empty or whitespace-only where counts the whole table. A null where throws in
                // Trim, and the catch returns false.
                if (where.Trim() != "")
                { 
                    strSql.Append(" where " + where); 
                }

                return NewBaseDal.Exists(strSql.ToString(), null);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ProSKUBalance model)
		{
			// Forwards a null transaction to the overload that builds the insert.
			return this.Add(model,null);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProSKUBalance model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ProSKUBalance(");
                // Lists thirteen columns in a fixed order. The placeholder list, the parameter
                // array and the indexes 0 to 12 assigned below follow the same order, so a new
                // column has to be added in all four places at once.
                strSql.Append("Id,ManufacturersId,CustomerId,InvoiceRecordId,TotalQty,SurplusQty,Creater,CreatedDate,Modifier,ModifierDate,Release,IsAllowSelfPurchase,IsAllowUploadPro");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@CustomerId,@InvoiceRecordId,@TotalQty,@SurplusQty,@Creater,@CreatedDate,@Modifier,@ModifierDate,@Release,@IsAllowSelfPurchase,@IsAllowUploadPro");
                strSql.Append(") ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@InvoiceRecordId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@TotalQty", SqlDbType.Int,4),
					new SqlParameter("@SurplusQty", SqlDbType.Int,4),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@CreatedDate", SqlDbType.DateTime),
					new SqlParameter("@Modifier", SqlDbType.VarChar,50),
					new SqlParameter("@ModifierDate", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@IsAllowSelfPurchase", SqlDbType.Bit,1),
					new SqlParameter("@IsAllowUploadPro", SqlDbType.Bit,1)};
                // Model values are copied by index, so parameters[4] must remain TotalQty and
                // parameters[5] SurplusQty. Swapping them would store each quantity in the other's
                // column without raising any error.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.InvoiceRecordId;
                parameters[4].Value = model.TotalQty;
                parameters[5].Value = model.SurplusQty;
                parameters[6].Value = model.Creater;
                parameters[7].Value = model.CreatedDate;
                parameters[8].Value = model.Modifier;
                parameters[9].Value = model.ModifierDate;
                parameters[10].Value = model.Release;
                parameters[11].Value = model.IsAllowSelfPurchase;
                parameters[12].Value = model.IsAllowUploadPro;

                // Returns true only when the insert affects at least one row.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProSKUBalance model)
		{
			return this.Update(model,null);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProSKUBalance model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update ProSKUBalance set ");
                // Rewrites every column from the model, including Creater and CreatedDate. A model
                // loaded with GetModel and then edited keeps those values, while a freshly built
                // model overwrites them with whatever it holds. Id is set to the same @Id it is
                // matched on, so the key never changes.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" InvoiceRecordId = @InvoiceRecordId , ");
                strSql.Append(" TotalQty = @TotalQty , ");
                strSql.Append(" SurplusQty = @SurplusQty , ");
                strSql.Append(" Creater = @Creater , ");
                strSql.Append(" CreatedDate = @CreatedDate , ");
                strSql.Append(" Modifier = @Modifier , ");
                strSql.Append(" ModifierDate = @ModifierDate , ");
                strSql.Append(" Release = @Release , ");
                strSql.Append(" IsAllowSelfPurchase = @IsAllowSelfPurchase , ");
                strSql.Append(" IsAllowUploadPro = @IsAllowUploadPro  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@InvoiceRecordId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@TotalQty", SqlDbType.Int,4),
					new SqlParameter("@SurplusQty", SqlDbType.Int,4),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@CreatedDate", SqlDbType.DateTime),
					new SqlParameter("@Modifier", SqlDbType.VarChar,50),
					new SqlParameter("@ModifierDate", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@IsAllowSelfPurchase", SqlDbType.Bit,1),
					new SqlParameter("@IsAllowUploadPro", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.InvoiceRecordId;
                parameters[4].Value = model.TotalQty;
                parameters[5].Value = model.SurplusQty;
                parameters[6].Value = model.Creater;
                parameters[7].Value = model.CreatedDate;
                parameters[8].Value = model.Modifier;
                parameters[9].Value = model.ModifierDate;
                parameters[10].Value = model.Release;
                parameters[11].Value = model.IsAllowSelfPurchase;
                parameters[12].Value = model.IsAllowUploadPro;

                // A model whose Id matches no row affects nothing and gives false.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                // setAttSql and where are inserted exactly as written. For example, setAttSql
                // "SurplusQty = 0" and where "TotalQty = 0" give UPDATE ProSKUBalance  SET
                // SurplusQty = 0 WHERE TotalQty = 0, which can change many rows at once.
                string sql = string.Format("UPDATE ProSKUBalance  SET {0} WHERE {1}", setAttSql, where);
                // Nothing is bound, so any values must already be written into the two fragments.
                SqlParameter[] parameters = {};
                // Returns true when one or more rows change; a condition that matches nothing
                // reports false, just as a failure does.
                if (NewBaseDal.ExecuteSqlTran(tran, sql, parameters) > 0)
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
		public virtual bool Delete(Guid Id)
		{
			// Forwards a null transaction to the overload that runs the delete.
			return Delete(Id,null);
		}
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            try
            {
                // Deletes the single row with this Guid Id; returns false when that row is missing
                // or the command fails.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProSKUBalance ");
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
			return this.DeleteList(ids,null);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProSKUBalance ");
                // ids is inserted inside IN as written. Because Id holds Guids, each entry has to
                // be a quoted Guid literal separated by commas. An empty ids string gives IN ()
                // and a false result.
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
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Forwards a null transaction and passes the deleted row count straight back.
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProSKUBalance ");
                // Appends " where <where> " with no fallback condition, so an empty where gives an
                // incomplete statement and a result of 0.
                strSql.Append(string.Format(" where {0} ", where));
                // Returns the number of rows deleted. The catch also returns 0, so this value
                // cannot be told apart from a failure.
                return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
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
		public virtual BraveRel.Model.ProSKUBalance GetModel(Guid Id)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ManufacturersId, CustomerId, InvoiceRecordId, TotalQty, SurplusQty, Creater, CreatedDate, Modifier, ModifierDate, Release, IsAllowSelfPurchase, IsAllowUploadPro  ");
                strSql.Append("  from ProSKUBalance ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                // The model is created before the query but returned only when a row is found.
                BraveRel.Model.ProSKUBalance model = new BraveRel.Model.ProSKUBalance();
                // The query goes through a new BaseDal, like every other call here; when no row
                // comes back, the method returns null.
                DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // NULL columns read as "" through ToString, so each check leaves that property
                    // at its default. Guid, int and DateTime fields are parsed from text; DateTime
                    // values are turned into text and parsed back using the current culture.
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
                    if (ds.Tables[0].Rows[0]["InvoiceRecordId"].ToString() != "")
                    {
                        model.InvoiceRecordId = Guid.Parse(ds.Tables[0].Rows[0]["InvoiceRecordId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["TotalQty"].ToString() != "")
                    {
                        model.TotalQty = int.Parse(ds.Tables[0].Rows[0]["TotalQty"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["SurplusQty"].ToString() != "")
                    {
                        model.SurplusQty = int.Parse(ds.Tables[0].Rows[0]["SurplusQty"].ToString());
                    }
                    // Creater has no check and becomes "" when NULL, and Modifier below is handled
                    // the same way.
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
                        // Each of the three bit flags treats "1" or a case-insensitive "true" as
                        // true and any other non-empty text as false. A NULL flag keeps the
                        // model's default.
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["IsAllowSelfPurchase"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsAllowSelfPurchase"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsAllowSelfPurchase"].ToString().ToLower() == "true"))
                        {
                            model.IsAllowSelfPurchase = true;
                        }
                        else
                        {
                            model.IsAllowSelfPurchase = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["IsAllowUploadPro"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsAllowUploadPro"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsAllowUploadPro"].ToString().ToLower() == "true"))
                        {
                            model.IsAllowUploadPro = true;
                        }
                        else
                        {
                            model.IsAllowUploadPro = false;
                        }
                    }

                    return model;
                }
                else
                {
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
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM ProSKUBalance ");
                // A blank strWhere selects the whole table; a null one throws in Trim, and the
                // catch returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Returns only the first table of the DataSet, or null on any exception.
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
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
		public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of 0 or less omits TOP. For example, top 5, fileNames "Id,SurplusQty",
                // strWhere "SurplusQty > 0" and orderBy "CreatedDate desc" build select  top 5
                // Id,SurplusQty FROM  ProSKUBalance  where SurplusQty > 0 order by CreatedDate
                // desc.
                if (top > 0)
                {
                    strSql.Append(" top " + top.ToString());
                }
                strSql.Append(" " + fileNames + " FROM  ProSKUBalance ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always added, so an empty orderBy makes the query fail, and the
                // method returns null.
                strSql.Append(" order by " + orderBy);
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (System.Exception ex)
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
                // Paging and the total row count come from GetListByPager on a new BaseDal, with
                // every column selected.
                return NewBaseDal.GetListByPager("ProSKUBalance",
                   "*", strWhere, orderBy, pageSize,
                   pageIndex, out Counts);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // The out parameter has to be set on the failure path too, so it reports zero
                // rows.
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
                // Works like the overload above, but fldName chooses which columns each page
                // returns.
                return NewBaseDal.GetListByPager("ProSKUBalance",
                   fldName, strWhere, orderBy, pageSize,
                   pageIndex, out Counts);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Setting Counts to zero here lets a caller treat a failed page read like an empty
                // result, apart from the null table.
                Counts = 0;
                return null;
            }
        }
		#endregion  BasicMethod
	}
}
