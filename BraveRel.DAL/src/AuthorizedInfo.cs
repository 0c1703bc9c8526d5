/*
 * Reads and writes rows of the AuthorizedInfo table and maps them to and from AuthorizedInfo
 * models, through the BaseDal methods this class inherits. The key Id is a BigInt that the caller
 * supplies on insert. Overloads without a SqlTransaction forward null to the transactional
 * versions. Each public method hands exceptions to ExceptionHandler.HandleException and returns
 * false, 0 or null instead of throwing. GetModel maps its row inline, so a column change must be
 * made in the SQL column lists, the parameter arrays and that mapping together.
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
	/// 数据访问类:AuthorizedInfo
	/// </summary>
	public class AuthorizedInfo:BaseDal
	{
        #region constructor
        /// <summary>
        /// The parameterless constructor passes null as the database name to BaseDal; the second
        /// takes the name explicitly.
        /// </summary>
        public AuthorizedInfo() : base(null) { }
        public AuthorizedInfo(string dbname) : base(dbname) { }
        #endregion
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
		{
            try
            {
			    StringBuilder strSql=new StringBuilder();
			    strSql.Append("select count(1) from AuthorizedInfo");
			    strSql.Append(" where ");
			    strSql.Append(" Id = @Id  ");
			    SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			    // The long is bound as BigInt. A caught exception returns false, just like a
			    // missing row.
			    parameters[0].Value = Id;

			    return Exists(tran, strSql.ToString(),parameters);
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
			    strSql.Append("select count(1) from AuthorizedInfo");
			    // A blank where counts the whole table. A null where throws into the catch and
			    // returns false. Non-blank text is pasted in verbatim, so it must be complete SQL.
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
		public virtual bool Add(BraveRel.Model.AuthorizedInfo model)
		{
            // Passing null as the transaction selects the non-transactional path of the overload
            // below.
            return Add(model, null);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.AuthorizedInfo model,SqlTransaction tran)
		{
            try
            {
			    StringBuilder strSql=new StringBuilder();
			    strSql.Append("insert into AuthorizedInfo(");
			    // Id is in the insert list, so the caller must set a unique model.Id; the value in
			    // the model is written as is.
			    strSql.Append("Id,NickName,Mobile,CreateTime,Photo,ManufacturersId,CustomerId,StaffId,Type,OpenId,UnionId,IsWXConcern,WXPubNum,SupplierId");
			    strSql.Append(") values (");
			    // Each column has a matching placeholder. SqlClient binds parameters by name, so
			    // the array order below only has to agree with the index assignments that follow
			    // it.
			    strSql.Append("@Id,@NickName,@Mobile,@CreateTime,@Photo,@ManufacturersId,@CustomerId,@StaffId,@Type,@OpenId,@UnionId,@IsWXConcern,@WXPubNum,@SupplierId");
			    strSql.Append(") ");

			    SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@NickName", SqlDbType.NVarChar,50),
					new SqlParameter("@Mobile", SqlDbType.VarChar,50),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Photo", SqlDbType.NVarChar,100),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@StaffId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@OpenId", SqlDbType.NVarChar,50),
					new SqlParameter("@UnionId", SqlDbType.NVarChar,50),
					new SqlParameter("@IsWXConcern", SqlDbType.BigInt,8),
					new SqlParameter("@WXPubNum", SqlDbType.VarChar,50),
					new SqlParameter("@SupplierId", SqlDbType.UniqueIdentifier,16)};
			    parameters[0].Value = model.Id;
			    parameters[1].Value = model.NickName;
			    parameters[2].Value = model.Mobile;
			    // CreateTime is written only on insert. Update leaves it out, so the creation time
			    // set here survives later updates.
			    parameters[3].Value = model.CreateTime;
			    parameters[4].Value = model.Photo;
			    parameters[5].Value = model.ManufacturersId;
			    parameters[6].Value = model.CustomerId;
			    parameters[7].Value = model.StaffId;
			    parameters[8].Value = model.Type;
			    parameters[9].Value = model.OpenId;
			    parameters[10].Value = model.UnionId;
			    parameters[11].Value = model.IsWXConcern;
			    parameters[12].Value = model.WXPubNum;
			    parameters[13].Value = model.SupplierId;

			    // True when ExecuteSqlTran reports more than zero affected rows. A caught
			    // exception also returns false.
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
		public virtual bool Update(BraveRel.Model.AuthorizedInfo model)
		{
			return Update(model, null);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.AuthorizedInfo model,SqlTransaction tran)
		{
            try
            {
			    StringBuilder strSql=new StringBuilder();
			    strSql.Append("update AuthorizedInfo set ");
			    // Id is both set and matched in the where clause with the same parameter. It
			    // writes back the value it looks up, so the key never changes.
			    strSql.Append(" Id = @Id , ");
			    strSql.Append(" NickName = @NickName , ");
			    strSql.Append(" Mobile = @Mobile , ");
			    strSql.Append(" Photo = @Photo , ");
			    strSql.Append(" ManufacturersId = @ManufacturersId , ");
			    strSql.Append(" CustomerId = @CustomerId , ");
			    strSql.Append(" StaffId = @StaffId , ");
			    strSql.Append(" Type = @Type , ");
			    strSql.Append(" OpenId = @OpenId , ");
			    strSql.Append(" UnionId = @UnionId , ");
			    strSql.Append(" IsWXConcern = @IsWXConcern , ");
			    strSql.Append(" WXPubNum = @WXPubNum ,  ");
			    // CreateTime is not in the SET list, so the stored creation time is left
			    // untouched. The other twelve columns, plus Id, are overwritten from the model.
			    strSql.Append(" SupplierId = @SupplierId  ");
			    strSql.Append(" where ");
			    strSql.Append(" Id = @Id  ");

			    // This array has no CreateTime entry. Its 13 parameters line up with the 13
			    // placeholders of the statement above, against 14 in Add.
			    SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@NickName", SqlDbType.NVarChar,50),
					new SqlParameter("@Mobile", SqlDbType.VarChar,50),
					new SqlParameter("@Photo", SqlDbType.NVarChar,100),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@StaffId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@OpenId", SqlDbType.NVarChar,50),
					new SqlParameter("@UnionId", SqlDbType.NVarChar,50),
					new SqlParameter("@IsWXConcern", SqlDbType.BigInt,8),
					new SqlParameter("@WXPubNum", SqlDbType.VarChar,50),
					new SqlParameter("@SupplierId", SqlDbType.UniqueIdentifier,16)
            };
			    parameters[0].Value = model.Id;
			    parameters[1].Value = model.NickName;
			    parameters[2].Value = model.Mobile;
			    parameters[3].Value = model.Photo;
			    parameters[4].Value = model.ManufacturersId;
			    parameters[5].Value = model.CustomerId;
			    parameters[6].Value = model.StaffId;
			    parameters[7].Value = model.Type;
			    parameters[8].Value = model.OpenId;
			    parameters[9].Value = model.UnionId;
			    parameters[10].Value = model.IsWXConcern;
			    parameters[11].Value = model.WXPubNum;
			    parameters[12].Value = model.SupplierId;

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
                // Both fragments go into the statement verbatim. For example, setAttSql "Type = 2"
                // and where "Id = 10" give UPDATE AuthorizedInfo  SET Type = 2 WHERE Id = 10. An
                // empty where leaves an incomplete statement.
                string strSql = string.Format("UPDATE AuthorizedInfo  SET {0} WHERE {1}", setAttSql, where);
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
			    strSql.Append("delete from AuthorizedInfo ");
			    // The delete is keyed on the BigInt Id. No matching row returns false without an
			    // exception.
			    strSql.Append(" where Id=@Id ");
			    SqlParameter[] parameters = {
					    new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			    parameters[0].Value = Id;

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
			    strSql.Append("delete from AuthorizedInfo ");
			    // ids is pasted inside IN, for example "12,15" gives where ID in (12,15). An empty
			    // string leaves IN (), which is incomplete SQL.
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
			    strSql.Append("delete from AuthorizedInfo ");
			    strSql.Append(string.Format(" where {0} ", where));

                // Returns the affected row count. Zero covers both no match and a caught
                // exception.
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
		public virtual BraveRel.Model.AuthorizedInfo GetModel(Int64 Id)
		{
            try
            {
			    StringBuilder strSql=new StringBuilder();
			    // The columns are named explicitly rather than with *, so the mapping below reads
			    // exactly these 14 columns.
			    strSql.Append("select Id, NickName, Mobile, CreateTime, Photo, ManufacturersId, CustomerId, StaffId, Type, OpenId, UnionId, IsWXConcern, WXPubNum , SupplierId");
			    strSql.Append("  from AuthorizedInfo ");
			    strSql.Append(" where Id=@Id ");
			    SqlParameter[] parameters = {
					    new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			    parameters[0].Value = Id;

			    // The model is created before the query, but it is returned only when a row
			    // exists; otherwise the method returns null.
			    BraveRel.Model.AuthorizedInfo model=new BraveRel.Model.AuthorizedInfo();
			    DataSet ds=Query(strSql.ToString(),parameters);
			    if(ds.Tables[0].Rows.Count>0)
			    {
				    // A NULL cell comes back as DBNull, whose ToString is empty. This test
				    // therefore skips NULL Ids, times, Guids and numbers, leaving the model
				    // defaults in place.
				    if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				    {
					    model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				    }
				    // String columns are not tested, so a database NULL becomes an empty string in
				    // the model.
				    model.NickName=ds.Tables[0].Rows[0]["NickName"].ToString();
				    model.Mobile=ds.Tables[0].Rows[0]["Mobile"].ToString();
				    if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
				    {
					    // The cell is converted to text and parsed back. Both DateTime.ToString
					    // and DateTime.Parse use the current culture, so the text round-trips on
					    // the same thread.
					    model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
				    }
				    model.Photo=ds.Tables[0].Rows[0]["Photo"].ToString();
				    if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
				    {
					    // new Guid(string) throws FormatException on malformed text. The catch
					    // then returns null for the whole model, not a partly filled one.
					    model.ManufacturersId=new Guid(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
				    }
				    if(ds.Tables[0].Rows[0]["CustomerId"].ToString()!="")
				    {
					    model.CustomerId=new Guid(ds.Tables[0].Rows[0]["CustomerId"].ToString());
				    }
				    if(ds.Tables[0].Rows[0]["StaffId"].ToString()!="")
				    {
					    model.StaffId=new Guid(ds.Tables[0].Rows[0]["StaffId"].ToString());
				    }
				    if(ds.Tables[0].Rows[0]["Type"].ToString()!="")
				    {
					    model.Type=int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
				    }
				    model.OpenId=ds.Tables[0].Rows[0]["OpenId"].ToString();
				    model.UnionId=ds.Tables[0].Rows[0]["UnionId"].ToString();
				    if(ds.Tables[0].Rows[0]["IsWXConcern"].ToString()!="")
				    {
					    model.IsWXConcern=long.Parse(ds.Tables[0].Rows[0]["IsWXConcern"].ToString());
				    }
				    model.WXPubNum=ds.Tables[0].Rows[0]["WXPubNum"].ToString();
				    if(ds.Tables[0].Rows[0]["SupplierId"].ToString()!="")
				    {
					    model.SupplierId=new Guid(ds.Tables[0].Rows[0]["SupplierId"].ToString());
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
			    strSql.Append(" FROM AuthorizedInfo ");
			    if(strWhere.Trim()!="")
			    {
				    strSql.Append(" where "+strWhere);
			    }
			    // A blank filter returns every row; a null filter ends in the catch and returns
			    // null.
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
			    // A top of 0 or less omits TOP. For example, top 20 with fileNames "Id,NickName"
			    // and orderBy "CreateTime desc" returns at most 20 rows, newest first.
			    if(top>0)
			    {
				    strSql.Append(" top "+top.ToString());
			    }
			    strSql.Append(" "+ fileNames+" FROM  AuthorizedInfo ");
			    if(strWhere.Trim()!="")
			    {
				    strSql.Append(" where "+strWhere);
			    }
			    // ORDER BY is always added, so an empty orderBy leaves the SQL incomplete.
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
        /// Paged variant over all columns. Counts receives the total row count from GetListByPager,
        /// or 0 when an exception is caught, together with a null table.
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                return GetListByPager("AuthorizedInfo", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch(Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// Same paging as above, with fldName choosing which columns come back.
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                return GetListByPager("AuthorizedInfo", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
