/*
 * Reads and writes rows of the AttachmentOtherData table through methods inherited from BaseDal,
 * mapping them to and from the BraveRel.Model.AttachmentOtherData entity. Single-row operations
 * bind the Id and column values as typed SqlParameters. The where, ids, field-list and order-by
 * overloads place caller text straight into the statement. Each write method comes in a pair: the
 * short form forwards to the long form with a null SqlTransaction. Every method that runs a
 * statement catches exceptions, passes them to Comm.ExceptionHandler.HandleException, and returns
 * false, 0 or null instead of throwing.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:AttachmentOtherData
	/// </summary>
	public class AttachmentOtherData:BaseDal
	{
        #region constructor
        /// <summary>
        /// Passes null as the database name to BaseDal; the second constructor forwards the given
        /// name instead.
        /// </summary>
        public AttachmentOtherData() : base(null) { }
        public AttachmentOtherData(string dbname) : base(dbname) { }
        #endregion
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Int64 Id)
		{
            // Counts rows matching Id with count(1) and lets the inherited Exists(string,
            // SqlParameter[]) turn that into the result; any exception yields false, so false does
            // not tell a missing row from a failed query.
            try
            {
			    StringBuilder strSql=new StringBuilder();
			    strSql.Append("select count(1) from AttachmentOtherData");
			    strSql.Append(" where ");
			    strSql.Append(" Id = @Id  ");
			    SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			    parameters[0].Value = Id;

			    return Exists(strSql.ToString(),parameters);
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
			    StringBuilder strSql=new StringBuilder();
			    strSql.Append("select count(1) from AttachmentOtherData");
			    // An empty or whitespace-only where leaves no filter, so the whole table is
			    // counted; a null where throws inside Trim and returns false through the catch.
			    if(where.Trim()!="")
			    {
				    strSql.Append(" where " + where);
			    }
			    return Exists(strSql.ToString(),null);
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
		public virtual bool Add(BraveRel.Model.AttachmentOtherData model)
		{
            // Forwards with a null transaction; the two-argument overload builds and runs the
            // insert.
            return Add(model, null);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.AttachmentOtherData model,SqlTransaction tran)
		{
            try
            {
			    StringBuilder strSql=new StringBuilder();
			    strSql.Append("insert into AttachmentOtherData(");
			    // The column list and the values list must stay in the same order, and each @name
			    // needs a matching entry in the parameters array below.
			    strSql.Append("Id,CreateTime,SaveName,OldName,Size,Category,ItemId,OrderIndex,ManufacturersId,IsDefault");
			    strSql.Append(") values (");
			    strSql.Append("@Id,@CreateTime,@SaveName,@OldName,@Size,@Category,@ItemId,@OrderIndex,@ManufacturersId,@IsDefault");
			    strSql.Append(") ");

			    SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@SaveName", SqlDbType.NVarChar,50),
					new SqlParameter("@OldName", SqlDbType.NVarChar,50),
					new SqlParameter("@Size", SqlDbType.BigInt,8),
					new SqlParameter("@Category", SqlDbType.Int,4),
					new SqlParameter("@ItemId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsDefault", SqlDbType.Bit,1)};
			    // Id is taken from the model and not generated here, so the model must carry its
			    // key before Add is called.
			    parameters[0].Value = model.Id;
			    // An unset CreateTime (DateTime.MinValue, the default for a new model) is replaced
			    // by the local current time; a model built without CreateTime is stored with the
			    // moment Add runs, while one with a set time keeps it.
			    parameters[1].Value = (model.CreateTime == DateTime.MinValue) ? DateTime.Now : model.CreateTime;
			    parameters[2].Value = model.SaveName;
			    parameters[3].Value = model.OldName;
			    parameters[4].Value = model.Size;
			    parameters[5].Value = model.Category;
			    parameters[6].Value = model.ItemId;
			    parameters[7].Value = model.OrderIndex;
			    parameters[8].Value = model.ManufacturersId;
			    parameters[9].Value = model.IsDefault;

			    // Success means the insert reported at least one affected row; a failing statement
			    // goes to the catch and also returns false.
			    if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
			    {
				    return true;
			    }
			    return false;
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
		public virtual bool Update(BraveRel.Model.AttachmentOtherData model)
		{
			return Update(model, null);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.AttachmentOtherData model,SqlTransaction tran)
		{
            try
            {
			    StringBuilder strSql=new StringBuilder();
			    // CreateTime is not in the SET list, so an update never changes the stored
			    // creation time; Id is set to the same value it is matched on, so the key stays as
			    // it was.
			    strSql.Append("update AttachmentOtherData set ");
			    strSql.Append(" Id = @Id , ");
			    strSql.Append(" SaveName = @SaveName , ");
			    strSql.Append(" OldName = @OldName , ");
			    strSql.Append(" Size = @Size , ");
			    strSql.Append(" Category = @Category , ");
			    strSql.Append(" ItemId = @ItemId , ");
			    strSql.Append(" OrderIndex = @OrderIndex , ");
			    strSql.Append(" ManufacturersId = @ManufacturersId , ");
			    strSql.Append(" IsDefault = @IsDefault  ");
			    strSql.Append(" where ");
			    strSql.Append(" Id = @Id  ");

			    // Indexes here are one lower than in the Add array because CreateTime is absent;
			    // keep the Value assignments below aligned with this order.
			    SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@SaveName", SqlDbType.NVarChar,50),
					new SqlParameter("@OldName", SqlDbType.NVarChar,50),
					new SqlParameter("@Size", SqlDbType.BigInt,8),
					new SqlParameter("@Category", SqlDbType.Int,4),
					new SqlParameter("@ItemId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsDefault", SqlDbType.Bit,1)
            };
			    parameters[0].Value = model.Id;
			    parameters[1].Value = model.SaveName;
			    parameters[2].Value = model.OldName;
			    parameters[3].Value = model.Size;
			    parameters[4].Value = model.Category;
			    parameters[5].Value = model.ItemId;
			    parameters[6].Value = model.OrderIndex;
			    parameters[7].Value = model.ManufacturersId;
			    parameters[8].Value = model.IsDefault;

			    // Returns false both when no row has this Id and when the statement fails.
			    if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
			    {
				    return true;
			    }
			    return false;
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
                // Both fragments go into the statement as written: setAttSql "OrderIndex = 2" with
                // where "Id = 5" gives UPDATE AttachmentOtherData  SET OrderIndex = 2 WHERE Id =
                // 5. An empty where leaves WHERE with nothing after it, so the statement fails and
                // false is returned.
                string strSql = string.Format("UPDATE AttachmentOtherData  SET {0} WHERE {1}", setAttSql, where);
                if (ExecuteSqlTran(tran, strSql) > 0)
                {
                    return true;
                }
                return false;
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
		public virtual bool Delete(Int64 Id)
		{
            // Forwards with a null transaction.
            return Delete(Id, null);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Int64 Id,SqlTransaction tran)
		{
            try
            {
			    StringBuilder strSql=new StringBuilder();
			    strSql.Append("delete from AttachmentOtherData ");
			    strSql.Append(" where Id=@Id ");
			    SqlParameter[] parameters = {
					    new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			    parameters[0].Value = Id;

			    // True only if a row with this Id was removed.
			    if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
			    {
				    return true;
			    }
			    return false;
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
            return DeleteList(ids, null);
		}

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
            try
            {
			    StringBuilder strSql=new StringBuilder();
			    strSql.Append("delete from AttachmentOtherData ");
			    // ids is a comma-separated list placed inside IN (...) as written; "3,7,9"
			    // produces where ID in (3,7,9), and the result is true when at least one of those
			    // rows was deleted, even if others did not exist.
			    strSql.Append(" where ID in ("+ids+")  ");
			
			    if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
			    {
				    return true;
			    }
			    return false;
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
		}


        /// <summary>
		/// 根据条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
            return DeleteByWhere(where, null);
		}

        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
            try
            {
			    StringBuilder strSql=new StringBuilder();
			    strSql.Append("delete from AttachmentOtherData ");
			    // Unlike the where-based Exists and GetList, there is no empty check here, so an
			    // empty where leaves a bare WHERE and the statement fails.
			    strSql.Append(string.Format(" where {0} ", where));

                // Returns the affected-row count rather than a bool so callers can see how many
                // rows matched; 0 covers both no match and a caught exception.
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
		public virtual BraveRel.Model.AttachmentOtherData GetModel(Int64 Id)
		{
            try
            {
			    StringBuilder strSql=new StringBuilder();
			    strSql.Append("select Id, CreateTime, SaveName, OldName, Size, Category, ItemId, OrderIndex, ManufacturersId, IsDefault  ");
			    strSql.Append("  from AttachmentOtherData ");
			    strSql.Append(" where Id=@Id ");
			    SqlParameter[] parameters = {
					    new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			    parameters[0].Value = Id;

			    // The model is created before the query but returned only when a row is found;
			    // with no row the method returns null.
			    BraveRel.Model.AttachmentOtherData model=new BraveRel.Model.AttachmentOtherData();
			    DataSet ds=Query(strSql.ToString(),parameters);
			    if(ds.Tables[0].Rows.Count>0)
			    {
				    // A database NULL arrives as DBNull, whose ToString is empty, so each checked
				    // column is skipped when its text is empty and keeps the model's default
				    // value.
				    if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				    {
					    model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				    }
				    if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
				    {
					    model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
				    }
				    // SaveName and OldName skip the empty check, so a NULL becomes an empty string
				    // instead of staying at the property default.
				    model.SaveName=ds.Tables[0].Rows[0]["SaveName"].ToString();
				    model.OldName=ds.Tables[0].Rows[0]["OldName"].ToString();
				    if(ds.Tables[0].Rows[0]["Size"].ToString()!="")
				    {
					    model.Size=long.Parse(ds.Tables[0].Rows[0]["Size"].ToString());
				    }
				    if(ds.Tables[0].Rows[0]["Category"].ToString()!="")
				    {
					    model.Category=int.Parse(ds.Tables[0].Rows[0]["Category"].ToString());
				    }
				    if(ds.Tables[0].Rows[0]["ItemId"].ToString()!="")
				    {
					    model.ItemId=new Guid(ds.Tables[0].Rows[0]["ItemId"].ToString());
				    }
				    if(ds.Tables[0].Rows[0]["OrderIndex"].ToString()!="")
				    {
					    model.OrderIndex=int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
				    }
				    if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
				    {
					    model.ManufacturersId=new Guid(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
				    }
				    if(ds.Tables[0].Rows[0]["IsDefault"].ToString()!="")
				    {
					    // A bit column normally arrives as a bool whose text is True, which the
					    // lower-case comparison accepts; text "1" also counts as true, and any
					    // other non-empty value as false.
					    if((ds.Tables[0].Rows[0]["IsDefault"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsDefault"].ToString().ToLower()=="true"))
					    {
						    model.IsDefault=true;
					    }
					    else
					    {
						    model.IsDefault=false;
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
			    StringBuilder strSql=new StringBuilder();
			    strSql.Append("select * ");
			    strSql.Append(" FROM AttachmentOtherData ");
			    // An empty filter returns every row; a null filter throws in Trim and the catch
			    // returns null, so callers must check the result for null.
			    if(strWhere.Trim()!="")
			    {
				    strSql.Append(" where "+strWhere);
			    }
			    return Query(strSql.ToString()).Tables[0];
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
			    StringBuilder strSql=new StringBuilder();
			    strSql.Append("select ");
			    // A top of zero or less omits TOP and returns all matching rows; top 5 with
			    // fileNames "Id, SaveName" gives select  top 5 Id, SaveName FROM
			    // AttachmentOtherData.
			    if(top>0)
			    {
				    strSql.Append(" top "+top.ToString());
			    }
			    strSql.Append(" "+ fileNames+" FROM  AttachmentOtherData ");
			    if(strWhere.Trim()!="")
			    {
				    strSql.Append(" where "+strWhere);
			    }
			    // The order by clause is always appended, so orderBy must name at least one
			    // column, or the statement fails and null is returned.
			    strSql.Append(" order by " + orderBy);
			    return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
		}

        /// <summary>
        /// Pages through the table with all columns by forwarding to the inherited GetListByPager,
        /// which also fills Counts.
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                return GetListByPager("AttachmentOtherData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch(Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // Counts is an out parameter, so it must be assigned on the failure path too; 0
                // together with a null table marks the failure.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// Works like the previous overload but uses the caller's column list in fldName instead of
        /// all columns.
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                return GetListByPager("AttachmentOtherData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch(Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

		#endregion  BasicMethod
	}
}
