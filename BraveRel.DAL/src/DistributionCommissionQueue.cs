/*
 * Reads and writes rows of the DistributionCommissionQueue table with the same set of methods as
 * the grant log access class. Every statement goes through a new BaseDal bound to a fixed database
 * name instead of through the inherited instance. Single-row methods use typed SqlParameters, and
 * DeleteList also turns each id into a parameter. Exists, the fragment-based Update, DeleteByWhere
 * and the GetList overloads splice caller SQL into the text. Each method reports exceptions
 * through ExceptionHandler.HandleException and returns false, 0 or null instead of throwing, and a
 * transaction passed in is handed unchanged to that new BaseDal instance.
 */
using System; 
using System.Data;
using System.Data.SqlClient;
using System.Text;
using BraveRel.Model;
namespace BraveRel.DAL
{
    /// <summary>
    /// Derives from BaseDal, but none of the methods below send SQL through this base instance; all
    /// of them go through NewBaseDal.
    /// </summary>
    public class DistributionCommissionQueue : BaseDal
    {
        /// <summary>
        /// Passes null to BaseDal; the methods of this class route their statements through
        /// NewBaseDal instead.
        /// </summary>
        public DistributionCommissionQueue():base(null){ }
        #region 新增或修改数据访问
        /// <summary>
        /// Returns a fresh BaseDal on every read, so each method call gets its own instance and
        /// nothing is cached between calls.
        /// </summary>
        protected BaseDal NewBaseDal
        {
            get
            {
                return new BaseDal("WelleLixDB_Sys");
            }
        }
        #endregion 新增或修改数据访问
	

        #region  BasicMethod

        #region Exists
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
            // Counts rows with this Id through NewBaseDal. tran defaults to null for a call
            // outside any transaction, and an exception is reported and read as false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from DistributionCommissionQueue");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return this.NewBaseDal.Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception exp)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(exp);
				return false;
            }
		}

        /// <summary>
        /// 查询指定条件是否存在
        /// </summary>
        /// <param name="where">要查询的条件</param>
        public virtual bool Exists(string where)
        {
            // A blank condition counts the whole table, so the result is true whenever any row
            // exists. A null where throws at Trim and is caught as false. The two-argument Exists
            // receives no parameters and no transaction.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from DistributionCommissionQueue");
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }

                return this.NewBaseDal.Exists(strSql.ToString(), null);
            }
            catch (Exception exp)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(exp);
                return false;
            }

        }
		#endregion  Exists
		
		#region  Add
		/// <summary>
		/// 增加一条记录
		/// </summary>
		public virtual bool Add(BraveRel.Model.DistributionCommissionQueue model)
        {
			// Delegates with no transaction.
			return Add(model, null);
		}
		/// <summary>
		/// 增加一条记录
		/// </summary>
        public virtual bool Add(BraveRel.Model.DistributionCommissionQueue model, SqlTransaction tran)
        {
            // Inserts all 25 columns, including Id, which the caller must set. The column list,
            // the 25 parameters and the 25 assignments below must stay aligned by position.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into DistributionCommissionQueue(");
                strSql.Append("Id,Amount,PrePaymentTime,ActualPaymentTime,State,Release,Remark,DistributorOpenId,TraceNo,APPID,MCHID,ManufacturersId,WxKey,WxDescription,Creater,CreateTime,Modifier,ModifyTime,CustomerId,OrderId,CommissionGrantId,GrantLogId,DistributorId,DistributorLevel,IsTiming");
                strSql.Append(") values (");
                strSql.Append("@Id,@Amount,@PrePaymentTime,@ActualPaymentTime,@State,@Release,@Remark,@DistributorOpenId,@TraceNo,@APPID,@MCHID,@ManufacturersId,@WxKey,@WxDescription,@Creater,@CreateTime,@Modifier,@ModifyTime,@CustomerId,@OrderId,@CommissionGrantId,@GrantLogId,@DistributorId,@DistributorLevel,@IsTiming");
                strSql.Append(") ");

                // Text parameters here are VarChar rather than the NVarChar used for the grant log
                // table, with declared lengths from 50 to 200.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@Amount", SqlDbType.Money,8),
					new SqlParameter("@PrePaymentTime", SqlDbType.DateTime),
					new SqlParameter("@ActualPaymentTime", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,100),
					new SqlParameter("@DistributorOpenId", SqlDbType.VarChar,200),
					new SqlParameter("@TraceNo", SqlDbType.VarChar,100),
					new SqlParameter("@APPID", SqlDbType.VarChar,100),
					new SqlParameter("@MCHID", SqlDbType.VarChar,100),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@WxKey", SqlDbType.VarChar,100),
					new SqlParameter("@WxDescription", SqlDbType.VarChar,100),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Modifier", SqlDbType.VarChar,50),
					new SqlParameter("@ModifyTime", SqlDbType.DateTime),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@CommissionGrantId", SqlDbType.BigInt,8),
					new SqlParameter("@GrantLogId", SqlDbType.BigInt,8),
					new SqlParameter("@DistributorId", SqlDbType.BigInt,8),
					new SqlParameter("@DistributorLevel", SqlDbType.Int,4),
					new SqlParameter("@IsTiming", SqlDbType.Bit,1)};
                // Index i must match the i-th column and the i-th parameter above; for example,
                // GrantLogId sits at index 21 in all three lists.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.Amount;
                parameters[2].Value = model.PrePaymentTime;
                parameters[3].Value = model.ActualPaymentTime;
                parameters[4].Value = model.State;
                parameters[5].Value = model.Release;
                parameters[6].Value = model.Remark;
                parameters[7].Value = model.DistributorOpenId;
                parameters[8].Value = model.TraceNo;
                parameters[9].Value = model.APPID;
                parameters[10].Value = model.MCHID;
                parameters[11].Value = model.ManufacturersId;
                parameters[12].Value = model.WxKey;
                parameters[13].Value = model.WxDescription;
                parameters[14].Value = model.Creater;
                parameters[15].Value = model.CreateTime;
                parameters[16].Value = model.Modifier;
                parameters[17].Value = model.ModifyTime;
                parameters[18].Value = model.CustomerId;
                parameters[19].Value = model.OrderId;
                parameters[20].Value = model.CommissionGrantId;
                parameters[21].Value = model.GrantLogId;
                parameters[22].Value = model.DistributorId;
                parameters[23].Value = model.DistributorLevel;
                parameters[24].Value = model.IsTiming;

                // Success means NewBaseDal.ExecuteSqlTran reported more than zero affected rows;
                // tran, possibly null, is passed through to that new instance.
                if (this.NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(exp);
                return false;
            }
        }
		#endregion  Add
		
		#region  Update
		/// <summary>
		/// 更新一条记录
		/// </summary>
		public virtual bool Update(BraveRel.Model.DistributionCommissionQueue model)
        {
            // Delegates with no transaction.
            return Update(model, null);
        }
		/// <summary>
		/// 更新一条记录
		/// </summary>
        public virtual bool Update(BraveRel.Model.DistributionCommissionQueue model, SqlTransaction tran)
        {
            // Rewrites every column except CreateTime for the row with model.Id, so the creation
            // time is kept, and assigning Id its own value changes nothing. When no row matches,
            // zero rows are affected and the method returns false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update DistributionCommissionQueue set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" Amount = @Amount , ");
                strSql.Append(" PrePaymentTime = @PrePaymentTime , ");
                strSql.Append(" ActualPaymentTime = @ActualPaymentTime , ");
                strSql.Append(" State = @State , ");
                strSql.Append(" Release = @Release , ");
                strSql.Append(" Remark = @Remark , ");
                strSql.Append(" DistributorOpenId = @DistributorOpenId , ");
                strSql.Append(" TraceNo = @TraceNo , ");
                strSql.Append(" APPID = @APPID , ");
                strSql.Append(" MCHID = @MCHID , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" WxKey = @WxKey , ");
                strSql.Append(" WxDescription = @WxDescription , ");
                strSql.Append(" Creater = @Creater , ");
                strSql.Append(" Modifier = @Modifier , ");
                strSql.Append(" ModifyTime = @ModifyTime , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" OrderId = @OrderId , ");
                strSql.Append(" CommissionGrantId = @CommissionGrantId , ");
                strSql.Append(" GrantLogId = @GrantLogId , ");
                strSql.Append(" DistributorId = @DistributorId , ");
                strSql.Append(" DistributorLevel = @DistributorLevel , ");
                strSql.Append(" IsTiming = @IsTiming  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

                // 24 parameters against Add's 25: from Modifier onwards each index is one lower
                // than in Add, for example IsTiming is 23 here and 24 there.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@Amount", SqlDbType.Money,8),
					new SqlParameter("@PrePaymentTime", SqlDbType.DateTime),
					new SqlParameter("@ActualPaymentTime", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,100),
					new SqlParameter("@DistributorOpenId", SqlDbType.VarChar,200),
					new SqlParameter("@TraceNo", SqlDbType.VarChar,100),
					new SqlParameter("@APPID", SqlDbType.VarChar,100),
					new SqlParameter("@MCHID", SqlDbType.VarChar,100),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@WxKey", SqlDbType.VarChar,100),
					new SqlParameter("@WxDescription", SqlDbType.VarChar,100),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@Modifier", SqlDbType.VarChar,50),
					new SqlParameter("@ModifyTime", SqlDbType.DateTime),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@CommissionGrantId", SqlDbType.BigInt,8),
					new SqlParameter("@GrantLogId", SqlDbType.BigInt,8),
					new SqlParameter("@DistributorId", SqlDbType.BigInt,8),
					new SqlParameter("@DistributorLevel", SqlDbType.Int,4),
					new SqlParameter("@IsTiming", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.Amount;
                parameters[2].Value = model.PrePaymentTime;
                parameters[3].Value = model.ActualPaymentTime;
                parameters[4].Value = model.State;
                parameters[5].Value = model.Release;
                parameters[6].Value = model.Remark;
                parameters[7].Value = model.DistributorOpenId;
                parameters[8].Value = model.TraceNo;
                parameters[9].Value = model.APPID;
                parameters[10].Value = model.MCHID;
                parameters[11].Value = model.ManufacturersId;
                parameters[12].Value = model.WxKey;
                parameters[13].Value = model.WxDescription;
                parameters[14].Value = model.Creater;
                parameters[15].Value = model.Modifier;
                parameters[16].Value = model.ModifyTime;
                parameters[17].Value = model.CustomerId;
                parameters[18].Value = model.OrderId;
                parameters[19].Value = model.CommissionGrantId;
                parameters[20].Value = model.GrantLogId;
                parameters[21].Value = model.DistributorId;
                parameters[22].Value = model.DistributorLevel;
                parameters[23].Value = model.IsTiming;

                if (this.NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(exp);
                return false;
            }
        }
        /// <summary>
        /// 更新指定字段
        /// </summary>
        /// <param name="setAttSql">要修改的字段及要修改的值</param>
        public virtual bool Update( string setAttSql, string where )
        {
            // Delegates with no transaction.
            return Update(setAttSql, where, null);
        }

        /// <summary>
        /// Splices setAttSql and where into UPDATE ... SET {0} WHERE {1}; with "State=2" and "Id=5"
        /// the text is "UPDATE DistributionCommissionQueue  SET State=2 WHERE Id=5". Values must be
        /// written as SQL literals, and true means at least one row changed.
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran )
        {
             try
            {
                string strSql = string.Format("UPDATE DistributionCommissionQueue "
                        + " SET {0} WHERE {1}", setAttSql, where);

                if (this.NewBaseDal.ExecuteSqlTran(tran, strSql) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(exp);
                return false;
            }
        }

		#endregion  Update

		#region  Delete

        /// <summary>
        /// Deletes by Id without a transaction.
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
            // Returns false both when no row had the Id and when the delete throws.
            try
            {
                
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from DistributionCommissionQueue ");
                strSql.Append(" where Id=@Id ");

                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                if (this.NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(exp);
                return false;
            }
		}

        /// <summary>
        /// Delegates with no transaction.
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            return DeleteList(ids, null);
        }
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
            // Unlike the grant log version, this method turns the id list into one BigInt
            // parameter per entry instead of pasting it into the SQL.
            try
            {
                // Empty entries are dropped, so "5,,7," yields two ids. A null ids throws here and
                // is caught as false.
                string[] idItems = ids.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                SqlParameter[] parameters = new SqlParameter[idItems.Length];
                StringBuilder idNames = new StringBuilder();
                for (int i = 0; i < idItems.Length; i++)
                {
                    // Example: "5, 7" produces @Id0 = 5 and @Id1 = 7 and the list text
                    // "@Id0,@Id1". Trim allows spaces around each id, while a non-numeric entry
                    // makes long.Parse throw, which ends the whole call with false before any SQL
                    // runs.
                    string name = "@Id" + i;
                    parameters[i] = new SqlParameter(name, SqlDbType.BigInt, 8);
                    parameters[i].Value = long.Parse(idItems[i].Trim());
                    // The comma goes before every name except the first, so the list has no
                    // trailing separator.
                    if (i > 0)
                    {
                        idNames.Append(",");
                    }
                    idNames.Append(name);
                }

                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from DistributionCommissionQueue ");
                strSql.Append(" where ID in (" + idNames.ToString() + ")  ");

                // True if at least one listed row was deleted, not only when all were.
                if (this.NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(exp);
                return false;
            }
		}
		/// <summary>
		/// 删除指定条件的记录
		/// </summary>
        /// <param name="where">条件</param>
        public virtual int DeleteByWhere( string where)
        {
            // Delegates with no transaction.
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// Returns the affected row count from NewBaseDal, or 0 after a caught exception. The
        /// condition has no blank check, so an empty one is not treated as match-all.
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from DistributionCommissionQueue ");
                strSql.Append(string.Format(" where {0} ", where));

                return this.NewBaseDal.ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception exp)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(exp);
                return 0;
            }
        }
		#endregion  Delete

		#region  GetModel
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public virtual BraveRel.Model.DistributionCommissionQueue GetModel(long Id)
        {
            // Returns null when no row has the Id or when the query throws; otherwise it returns a
            // model filled column by column.
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, Amount, PrePaymentTime, ActualPaymentTime, State, Release, Remark, DistributorOpenId, TraceNo, APPID, MCHID, ManufacturersId, WxKey, WxDescription, Creater, CreateTime, Modifier, ModifyTime, CustomerId, OrderId, CommissionGrantId, GrantLogId, DistributorId, DistributorLevel, IsTiming  ");
                strSql.Append("  from DistributionCommissionQueue ");
                strSql.Append(" where Id=@Id ");

                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // Fields whose column is NULL are skipped and keep whatever the model's
                // constructor set.
                BraveRel.Model.DistributionCommissionQueue model = new BraveRel.Model.DistributionCommissionQueue();
                DataSet ds = this.NewBaseDal.Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A NULL column arrives as DBNull, whose ToString is empty, so each empty
                    // check acts as a NULL test; non-empty text is parsed back into the field's
                    // type.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Amount"].ToString() != "")
                    {
                        model.Amount = decimal.Parse(ds.Tables[0].Rows[0]["Amount"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["PrePaymentTime"].ToString() != "")
                    {
                        model.PrePaymentTime = DateTime.Parse(ds.Tables[0].Rows[0]["PrePaymentTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ActualPaymentTime"].ToString() != "")
                    {
                        model.ActualPaymentTime = DateTime.Parse(ds.Tables[0].Rows[0]["ActualPaymentTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["State"].ToString() != "")
                    {
                        model.State = int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // Release and IsTiming accept "1" or any casing of "true". A bit column
                        // read into a DataRow gives "True" here, which the lowercase comparison
                        // matches, and anything else yields false.
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    // The text columns from Remark to MCHID are assigned without a check, so NULL
                    // becomes an empty string, never null; WxKey, WxDescription, Creater and
                    // Modifier below behave the same.
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    model.DistributorOpenId = ds.Tables[0].Rows[0]["DistributorOpenId"].ToString();
                    model.TraceNo = ds.Tables[0].Rows[0]["TraceNo"].ToString();
                    model.APPID = ds.Tables[0].Rows[0]["APPID"].ToString();
                    model.MCHID = ds.Tables[0].Rows[0]["MCHID"].ToString();
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        // new Guid(string) parses the GUID text, and malformed text throws, which
                        // the catch turns into a null result.
                        model.ManufacturersId = new Guid(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    model.WxKey = ds.Tables[0].Rows[0]["WxKey"].ToString();
                    model.WxDescription = ds.Tables[0].Rows[0]["WxDescription"].ToString();
                    model.Creater = ds.Tables[0].Rows[0]["Creater"].ToString();
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    model.Modifier = ds.Tables[0].Rows[0]["Modifier"].ToString();
                    if (ds.Tables[0].Rows[0]["ModifyTime"].ToString() != "")
                    {
                        model.ModifyTime = DateTime.Parse(ds.Tables[0].Rows[0]["ModifyTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = new Guid(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OrderId"].ToString() != "")
                    {
                        model.OrderId = long.Parse(ds.Tables[0].Rows[0]["OrderId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CommissionGrantId"].ToString() != "")
                    {
                        model.CommissionGrantId = long.Parse(ds.Tables[0].Rows[0]["CommissionGrantId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["GrantLogId"].ToString() != "")
                    {
                        model.GrantLogId = long.Parse(ds.Tables[0].Rows[0]["GrantLogId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["DistributorId"].ToString() != "")
                    {
                        model.DistributorId = long.Parse(ds.Tables[0].Rows[0]["DistributorId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["DistributorLevel"].ToString() != "")
                    {
                        model.DistributorLevel = int.Parse(ds.Tables[0].Rows[0]["DistributorLevel"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsTiming"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsTiming"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsTiming"].ToString().ToLower() == "true"))
                        {
                            model.IsTiming = true;
                        }
                        else
                        {
                            model.IsTiming = false;
                        }
                    }
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exp)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(exp);
                return null;
            }
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            // A blank condition returns the whole table. The result is the first table of the
            // DataSet from NewBaseDal.Query, or null on exception.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM DistributionCommissionQueue ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return this.NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception exp)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(exp);
                return null;
            }
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            // Example: top 5, fileNames "Id,Amount", strWhere "" and orderBy "Id" give "select
            // top 5 Id,Amount FROM  DistributionCommissionQueue  order by Id". A top of zero or
            // less drops TOP. orderBy is always appended and has no blank check.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  DistributionCommissionQueue ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                strSql.Append(" order by " + orderBy);

                return this.NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception exp)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(exp);
                return null;
            }
		}

        /// <summary>
        /// 得到分页数据
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="Counts">总条数</param>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {

            try
            {
                // Paging and the total count come from GetListByPager on the new BaseDal, with "*"
                // as the column list.
                return this.NewBaseDal.GetListByPager("DistributionCommissionQueue", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception exp)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(exp);
                // The out value must be assigned on every path, so the catch sets it to 0
                // alongside the null table.
                Counts = 0;
                return null;
            }

        
        }

        /// <summary>
        /// 得到分页数据
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="Counts">总条数</param>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the previous overload, but with a caller-chosen column list passed as
                // text.
                return this.NewBaseDal.GetListByPager("DistributionCommissionQueue", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception exp)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(exp);
                Counts = 0;
                return null;
            }
        }

        #endregion  GetModel

        #endregion  BasicMethod
    }
}
