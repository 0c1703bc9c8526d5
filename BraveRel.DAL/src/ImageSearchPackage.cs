/*
 * Reads and writes rows of the ImageSearchPackage table, keyed by a Guid Id. The base is built
 * with a null database name, but every operation goes through the private NewBaseDal property.
 * That property builds a new BaseDal for WelleLixDB_Sys on each read, so these methods never use
 * this object's own inherited connection. Keyed operations use typed SqlParameters, while the
 * where, set, ids, field-list and order-by overloads place caller text directly into the SQL. Each
 * operation catches any exception, reports it to ExceptionHandler.HandleException and returns
 * false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
namespace BraveRel.DAL{	
	/// <summary>
	/// 数据访问类:ImageSearchPackage
	/// </summary>
	public class ImageSearchPackage:BaseDal
	{
		/// <summary>
		/// The base gets null as its database name; the methods below do not depend on it because
		/// they all go through NewBaseDal.
		/// </summary>
		public ImageSearchPackage():base(null){

        }

        /// <summary>
        /// A fresh BaseDal is created on each read, so a method that reads this property twice
        /// works with two separate objects; only a passed SqlTransaction links calls together.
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
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ImageSearchPackage");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                // Passes tran unchanged; the default null means there is no caller transaction.
                return NewBaseDal.Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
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
                strSql.Append("select count(1) from ImageSearchPackage");
                // A blank where counts all rows; a null where throws on Trim and is caught, giving
                // false.
                if (where.Trim() != "")
                    strSql.Append(" where " + where);
                // No parameters go with the text, so any values must be written into where.
                return NewBaseDal.Exists(strSql.ToString(), null);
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
		public virtual bool Add(BraveRel.Model.ImageSearchPackage model)
		{
			// Runs the transactional overload with a null transaction.
			return Add(model,null);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ImageSearchPackage model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ImageSearchPackage(");
                // Id is inserted from the model, so the caller supplies the Guid and this method
                // does not create one.
                strSql.Append("Id,ManufacturersId,CustomerId,PackageName,PackageContent,Money,Qty,SortNumber,Creater,CreatedDate,Modifier,ModifierDate,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@CustomerId,@PackageName,@PackageContent,@Money,@Qty,@SortNumber,@Creater,@CreatedDate,@Modifier,@ModifierDate,@Release");
                strSql.Append(") ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@PackageName", SqlDbType.VarChar,50),
					new SqlParameter("@PackageContent", SqlDbType.VarChar,100),
					new SqlParameter("@Money", SqlDbType.Decimal,9),
					new SqlParameter("@Qty", SqlDbType.Int,4),
					new SqlParameter("@SortNumber", SqlDbType.Int,4),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@CreatedDate", SqlDbType.DateTime),
					new SqlParameter("@Modifier", SqlDbType.VarChar,50),
					new SqlParameter("@ModifierDate", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                // The indices follow the array above: 0 is Id, 5 is Money and 12 is Release.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.PackageName;
                parameters[4].Value = model.PackageContent;
                parameters[5].Value = model.Money;
                parameters[6].Value = model.Qty;
                parameters[7].Value = model.SortNumber;
                parameters[8].Value = model.Creater;
                // Dates are sent unchanged, and no check for an unset date turns them into DBNull
                // here.
                parameters[9].Value = model.CreatedDate;
                parameters[10].Value = model.Modifier;
                parameters[11].Value = model.ModifierDate;
                parameters[12].Value = model.Release;

                // rows counts the inserted rows, so one insert gives 1 and true; any exception
                // gives false in the catch.
                int rows = NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters);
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ImageSearchPackage model)
		{
			return Update(model,null);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ImageSearchPackage model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update ImageSearchPackage set ");
                // Id is set to the value the where clause matches, so the key stays the same.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" PackageName = @PackageName , ");
                strSql.Append(" PackageContent = @PackageContent , ");
                strSql.Append(" Money = @Money , ");
                strSql.Append(" Qty = @Qty , ");
                strSql.Append(" SortNumber = @SortNumber , ");
                // Creater and CreatedDate are rewritten too, so the model must carry the stored
                // creation values when only other fields are meant to change.
                strSql.Append(" Creater = @Creater , ");
                strSql.Append(" CreatedDate = @CreatedDate , ");
                strSql.Append(" Modifier = @Modifier , ");
                strSql.Append(" ModifierDate = @ModifierDate , ");
                strSql.Append(" Release = @Release  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // The same thirteen parameters appear in the same order as in Add, so each index
                // maps to the same field in both methods.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@PackageName", SqlDbType.VarChar,50),
					new SqlParameter("@PackageContent", SqlDbType.VarChar,100),
					new SqlParameter("@Money", SqlDbType.Decimal,9),
					new SqlParameter("@Qty", SqlDbType.Int,4),
					new SqlParameter("@SortNumber", SqlDbType.Int,4),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@CreatedDate", SqlDbType.DateTime),
					new SqlParameter("@Modifier", SqlDbType.VarChar,50),
					new SqlParameter("@ModifierDate", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.PackageName;
                parameters[4].Value = model.PackageContent;
                parameters[5].Value = model.Money;
                parameters[6].Value = model.Qty;
                parameters[7].Value = model.SortNumber;
                parameters[8].Value = model.Creater;
                parameters[9].Value = model.CreatedDate;
                parameters[10].Value = model.Modifier;
                parameters[11].Value = model.ModifierDate;
                parameters[12].Value = model.Release;

                // False when no row has this Id.
                int rows = NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters);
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
                Comm.ExceptionHandler.HandleException(ex);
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
                // Caller text is inserted verbatim; setAttSql "SortNumber = 1" with where "Qty =
                // 0" gives "UPDATE ImageSearchPackage  SET SortNumber = 1 WHERE Qty = 0", which
                // changes every matching row.
                string strSql = string.Format("UPDATE ImageSearchPackage  SET {0} WHERE {1}", setAttSql, where);
                // An empty parameter array goes with it because the text holds all values.
                int rows = NewBaseDal.ExecuteSqlTran(tran, strSql, new SqlParameter[0]);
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Guid Id)
		{
			
			return Delete(Id,null);
		}
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ImageSearchPackage ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                // True only when a row with this Id was removed.
                int rows = NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters);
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			return DeleteList(ids,null);
		}
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ImageSearchPackage ");
                // ids goes into IN exactly as written, so each Guid must be a quoted SQL literal,
                // with the literals separated by commas.
                strSql.Append(" where ID in (" + ids + ")  ");
                // True means at least one listed row was deleted, not necessarily all of them.
                int rows = NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 通过自定义条件删除指定记录
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }
         /// <summary>
        /// 通过自定义条件删除指定记录
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ImageSearchPackage ");
                // With where "Qty = 0" this appends " where Qty = 0 "; no blank check is made, so
                // a condition must be given.
                strSql.Append(string.Format(string.Format(" where {0} ", where)));

                // Returns the number of deleted rows, and a failure also returns 0.
                return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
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
		public virtual BraveRel.Model.ImageSearchPackage GetModel(Guid Id)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				// The thirteen columns are named explicitly and match the fields mapped below.
				strSql.Append("select Id, ManufacturersId, CustomerId, PackageName, PackageContent, Money, Qty, SortNumber, Creater, CreatedDate, Modifier, ModifierDate, Release  ");
				strSql.Append("  from ImageSearchPackage ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
						new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
				parameters[0].Value = Id;

				// Built before the query and returned only when a row comes back.
				BraveRel.Model.ImageSearchPackage model=new BraveRel.Model.ImageSearchPackage();
				DataSet ds=NewBaseDal.Query(strSql.ToString(),parameters);
				if(ds.Tables[0].Rows.Count>0)
				{
					
						// DBNull reads as an empty string, so NULL columns skip the parse and keep
						// the model's defaults.
						if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
					{
						model.Id= Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
					}
						if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId= Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
					}
						if(ds.Tables[0].Rows[0]["CustomerId"].ToString()!="")
					{
						model.CustomerId= Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
					}
					// PackageName, PackageContent, Creater and Modifier are copied directly, so a
					// NULL becomes an empty string.
					model.PackageName=ds.Tables[0].Rows[0]["PackageName"].ToString();
					model.PackageContent=ds.Tables[0].Rows[0]["PackageContent"].ToString();
						if(ds.Tables[0].Rows[0]["Money"].ToString()!="")
					{
						// The value's ToString and decimal.Parse both use the current culture, so
						// the decimal separator round-trips.
						model.Money=decimal.Parse(ds.Tables[0].Rows[0]["Money"].ToString());
					}
						if(ds.Tables[0].Rows[0]["Qty"].ToString()!="")
					{
						model.Qty=int.Parse(ds.Tables[0].Rows[0]["Qty"].ToString());
					}
						if(ds.Tables[0].Rows[0]["SortNumber"].ToString()!="")
					{
						model.SortNumber=int.Parse(ds.Tables[0].Rows[0]["SortNumber"].ToString());
					}
					model.Creater=ds.Tables[0].Rows[0]["Creater"].ToString();
						if(ds.Tables[0].Rows[0]["CreatedDate"].ToString()!="")
					{
						model.CreatedDate=DateTime.Parse(ds.Tables[0].Rows[0]["CreatedDate"].ToString());
					}
					model.Modifier=ds.Tables[0].Rows[0]["Modifier"].ToString();
						if(ds.Tables[0].Rows[0]["ModifierDate"].ToString()!="")
					{
						model.ModifierDate=DateTime.Parse(ds.Tables[0].Rows[0]["ModifierDate"].ToString());
					}
						if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
						{
							// "1" or any casing of "true" gives true; a bit column read back as
							// bool prints "True".
							if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
							{
							model.Release=true;
							}
							else
							{
								model.Release=false;
							}
						}
					return model;
				}
				else
				{
					// No matching row gives null, and so does a failed query.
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
				strSql.Append(" FROM ImageSearchPackage ");
				// A blank strWhere returns the whole table; a null one throws and is caught,
				// giving null.
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				return NewBaseDal.Query(strSql.ToString()).Tables[0];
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
                if (top > 0)
                {
                    // A top of 0 or below adds no TOP; top 3 gives "select  top 3 <fields> FROM
                    // ImageSearchPackage ...".
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  ImageSearchPackage ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always added, so orderBy must name a column, such as "SortNumber";
                // otherwise the SQL is invalid and null is returned.
                strSql.Append(" order by " + orderBy);
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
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
                // Paging and the total count come from BaseDal.GetListByPager over all columns,
                // with pageIndex and pageSize passed unchanged.
                return NewBaseDal.GetListByPager("ImageSearchPackage", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // Counts must be assigned on every path, so a failure reports 0.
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
                // Same paging call, with fldName choosing the columns.
                return NewBaseDal.GetListByPager("ImageSearchPackage", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }


		#endregion  BasicMethod
	}
}
