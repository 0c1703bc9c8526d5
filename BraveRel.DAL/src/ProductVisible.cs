//产品可见范围
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;
using Newtonsoft.Json;
using BraveRel.Redis;
namespace BraveRel.DAL
{
    /// <summary>
    /// Data access for the ProductVisible table, with the same method set and error handling as
    /// ProductSpecValue. Each write has an overload without a transaction that forwards a null
    /// SqlTransaction. Record methods bind typed parameters for the nine columns, string-based
    /// methods splice caller SQL into the statement, and failures go to ExceptionHandler and come
    /// back as false, 0 or null.
    /// </summary>
    public class ProductVisible : BaseDal
    {
        ///<summary>
        ///构造函数
        ///</summary>
        public ProductVisible() : base(null)
        {

        }
        /// <summary>
        /// 根据配置文件中指定的数据库链接名称来生成对象
        /// </summary>
        /// <param name="dbname">配置文件中指定的对应链接名称</param>
        public ProductVisible(string dbname) : base(dbname) { }
        

        #region  BasicMethod

        /// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Counts the rows with this Id through a BigInt parameter, inside tran when one is
			// given. Any exception yields false, which looks the same as a missing row.
			try {
            StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from ProductVisible");
			strSql.Append(" where ");
						strSql.Append(" Id = @Id  ");
						SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			return Exists(tran, strSql.ToString(),parameters);
			} catch (Exception ex) {
				Comm.ExceptionHandler.HandleException(ex);
				return false;
			}
		}
        		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			try {
            StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from ProductVisible");
            			// A blank where counts the whole table, and a null where throws on Trim
            			// and ends as false. This overload calls the base Exists without a
            			// transaction, so where must carry its values inline.
            			if (where.Trim() != "")
			{
				strSql.Append(" where "+where);
			}
						return Exists(strSql.ToString());
			} catch (Exception ex) {
                Comm.ExceptionHandler.HandleException(ex);
				return false;
			}
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ProductVisible model)
		{
            // Forwards a null transaction to the two-argument overload, which does the insert.
            return Add(model, null);
        }

        /// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ProductVisible model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ProductVisible(");
                // Id is inserted from model.Id, so the caller sets it and this statement does not
                // produce it.
                strSql.Append("Id,ManufacturersId,CustomerId,LevelId,AreaId,Type,ItemId,VisibleType,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@CustomerId,@LevelId,@AreaId,@Type,@ItemId,@VisibleType,@Release");
                strSql.Append(") ");

                // ManufacturersId and CustomerId go as UniqueIdentifier, LevelId, AreaId and
                // ItemId as BigInt, and Type and VisibleType as Int. The Value assignments below
                // use indexes 0 to 8, so they must follow this order.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),							
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),							
					new SqlParameter("@LevelId", SqlDbType.BigInt,8),							
					new SqlParameter("@AreaId", SqlDbType.BigInt,8),							
					new SqlParameter("@Type", SqlDbType.Int,4),							
					new SqlParameter("@ItemId", SqlDbType.BigInt,8),							
					new SqlParameter("@VisibleType", SqlDbType.Int,4),							
					new SqlParameter("@Release", SqlDbType.Bit,1)};
					parameters[0].Value = model.Id;
					parameters[1].Value = model.ManufacturersId;
					parameters[2].Value = model.CustomerId;
					parameters[3].Value = model.LevelId;
					parameters[4].Value = model.AreaId;
					parameters[5].Value = model.Type;
					parameters[6].Value = model.ItemId;
					parameters[7].Value = model.VisibleType;
					parameters[8].Value = model.Release;

                // The result is true only when the insert affected at least one row; an exception
                // gives false.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
		public virtual bool Update(BraveRel.Model.ProductVisible model)
		{
            return Update(model, null);
        }
        /// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProductVisible model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Locates the row by model.Id and overwrites all nine columns, so every model
                // field, even one left at its default, replaces the stored value.
                strSql.Append("update ProductVisible set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" LevelId = @LevelId , ");
                strSql.Append(" AreaId = @AreaId , ");
                strSql.Append(" Type = @Type , ");
                strSql.Append(" ItemId = @ItemId , ");
                strSql.Append(" VisibleType = @VisibleType , ");
                strSql.Append(" Release = @Release  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@LevelId", SqlDbType.BigInt,8),
					new SqlParameter("@AreaId", SqlDbType.BigInt,8),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@ItemId", SqlDbType.BigInt,8),
					new SqlParameter("@VisibleType", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
					parameters[0].Value = model.Id;
					parameters[1].Value = model.ManufacturersId;
					parameters[2].Value = model.CustomerId;
					parameters[3].Value = model.LevelId;
					parameters[4].Value = model.AreaId;
					parameters[5].Value = model.Type;
					parameters[6].Value = model.ItemId;
					parameters[7].Value = model.VisibleType;
					parameters[8].Value = model.Release;

                // Returns false both when no row has that Id and when the statement throws.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
		public virtual bool Update(string setAttSql, string where,SqlTransaction tran)
        {
            try
            {
                // Raw text goes into both slots. For example, setAttSql "VisibleType=2" and where
                // "ItemId=7" give "UPDATE ProductVisible  SET VisibleType=2 WHERE ItemId=7". The
                // result is true when at least one row changed.
                string sql = string.Format("UPDATE ProductVisible  SET {0} WHERE {1}", setAttSql, where);

                if (ExecuteSqlTran(tran, sql) > 0)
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
                // Removes the rows whose Id matches; false means none matched or an exception was
                // caught.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProductVisible ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
            return DeleteList(ids, null);
        }
        /// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids,SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProductVisible ");
                // The ids text goes in unchanged, so "4,9" gives "where ID in (4,9)". The result
                // is true when at least one row was deleted, even if some ids matched nothing.
                strSql.Append(" where ID in (" + ids + ")  ");
                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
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
		/// 根据条件删除数据，返回删除的记录数
		/// </summary>
		/// <param name="where"></param>
		/// <returns></returns>
		public virtual int DeleteByWhere(string where)
		{
            return DeleteByWhere(where, null);
        }
        public virtual int DeleteByWhere(string where,SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProductVisible ");
                // The where text is not checked for blank, so it must be a full condition. The
                // affected-row count is returned, and 0 means either no match or a caught failure.
                strSql.Append(string.Format(" where {0} ", where));

                return ExecuteSqlTran(tran, strSql.ToString());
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
		public virtual BraveRel.Model.ProductVisible GetModel(long Id)
		{
			try {
            // Returns null when no row has the Id and also when an exception is caught, so callers
            // cannot use null alone to conclude the row is missing.
            StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id, ManufacturersId, CustomerId, LevelId, AreaId, Type, ItemId, VisibleType, Release  ");
			strSql.Append("  from ProductVisible ");
			strSql.Append(" where Id=@Id ");
						SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;


			BraveRel.Model.ProductVisible model=new BraveRel.Model.ProductVisible();
			DataSet ds=Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
							// DBNull reads as an empty string, so each column is parsed only when
							// its text is non-empty and otherwise keeps the new model's default.
							if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
																if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
				{
					// Guid.Parse reads the text form of the UniqueIdentifier column. Text that is
					// not a GUID throws, and the whole method then returns null.
					model.ManufacturersId= Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
				}
																if(ds.Tables[0].Rows[0]["CustomerId"].ToString()!="")
				{
					model.CustomerId= Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
				}
																if(ds.Tables[0].Rows[0]["LevelId"].ToString()!="")
				{
					model.LevelId=long.Parse(ds.Tables[0].Rows[0]["LevelId"].ToString());
				}
																if(ds.Tables[0].Rows[0]["AreaId"].ToString()!="")
				{
					model.AreaId=long.Parse(ds.Tables[0].Rows[0]["AreaId"].ToString());
				}
																if(ds.Tables[0].Rows[0]["Type"].ToString()!="")
				{
					model.Type=int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
				}
																if(ds.Tables[0].Rows[0]["ItemId"].ToString()!="")
				{
					model.ItemId=long.Parse(ds.Tables[0].Rows[0]["ItemId"].ToString());
				}
																if(ds.Tables[0].Rows[0]["VisibleType"].ToString()!="")
				{
					model.VisibleType=int.Parse(ds.Tables[0].Rows[0]["VisibleType"].ToString());
				}
																if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
				{
					// Release comes from a bit column as "True" or "False", so the lowercase test
					// decides. For example, "False" gives false, while an empty value leaves the
					// default.
					if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
					{
						model.Release= true;
					}
					else
					{
						model.Release= false;
					}
				}
																
						return model;
			}
			else
			{
				return null;
			}
			} catch (Exception ex) {
                ExceptionHandler.HandleException(ex);
				return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			try {
            StringBuilder strSql=new StringBuilder();
			strSql.Append("select * ");
			strSql.Append(" FROM ProductVisible ");
			// A blank strWhere returns every row with all columns, and a null strWhere throws on
			// Trim so the result is null.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return Query(strSql.ToString()).Tables[0];
			} catch (Exception ex) {
                ExceptionHandler.HandleException(ex);
				return null;
			}
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
			try {
            StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// A top of zero or less omits TOP. For example, top 5, fileNames "Id", strWhere "" and
			// orderBy "Id" give "select  top 5 Id FROM  ProductVisible  order by Id".
			if(top>0)
			{
				strSql.Append(" top "+top.ToString());
			}
			strSql.Append(" "+fileNames+" FROM  ProductVisible ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
            // The order by clause is always appended, so orderBy must not be empty.
            strSql.Append(" order by " + orderBy);
			return Query(strSql.ToString()).Tables[0];
			} catch (Exception ex) {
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
                // Paging is done by GetListByPager on this table with all columns. Counts is set
                // to 0 when an exception is caught, so it is defined next to the null result.
                return GetListByPager("ProductVisible", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the overload above, except that fldName selects which columns each page
                // returns.
                return GetListByPager("ProductVisible", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

		#endregion
		
	}
}
