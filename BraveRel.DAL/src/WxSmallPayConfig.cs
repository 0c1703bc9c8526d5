/*
 * Data access for the WxSmallPayConfig table, keyed by the uniqueidentifier WxPayId. Every method
 * calls the Exists, ExecuteSqlTran, Query and GetListByPager members this class inherits from
 * BaseDal. BaseDal is set up with the dbname passed to the constructor. Single-row calls bind
 * typed SqlParameter values, while the string overloads paste caller-supplied SQL fragments into
 * the statement. Overloads without a transaction forward null, and every method that runs SQL
 * catches exceptions, reports them to ExceptionHandler.HandleException and returns false, 0 or
 * null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using BraveRel.Comm;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:WxSmallPayConfig
	/// </summary>
	public class WxSmallPayConfig:BaseDal
	{
		/// <summary>
		/// Both constructors only forward a name to BaseDal; the parameterless one forwards null.
		/// </summary>
		public WxSmallPayConfig():base(null) { }
		public WxSmallPayConfig(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid WxPayId, SqlTransaction tran = null)
		{

			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from WxSmallPayConfig");
				strSql.Append(" where ");
				strSql.Append(" WxPayId = @WxPayId  ");
				// Size 16 is the byte length of a uniqueidentifier, matching the Guid WxPayId.
				SqlParameter[] parameters = {
					new SqlParameter("@WxPayId", SqlDbType.UniqueIdentifier,16)			};
				parameters[0].Value = WxPayId;

				// Calls the inherited Exists with tran. A zero count and a handled exception both
				// come back as false.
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
				strSql.Append("select count(1) from WxSmallPayConfig");
				// A whitespace-only where counts over the whole table. A null where throws on Trim
				// and comes back as false.
				if (where.Trim()!="")
				{
					strSql.Append(" where "+where);
				}
				// The second argument is null, so no parameters are bound and every value must be
				// written into where as a SQL literal.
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
		public virtual bool Add(BraveRel.Model.WxSmallPayConfig model)
		{
			// Forwards null for tran.
			return Add(model, null);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.WxSmallPayConfig model,SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into WxSmallPayConfig(");
				// Sixteen columns, listed in the same order as the values clause, the parameters
				// array and the Value assignments. WxPayId comes from the model, so the caller
				// creates the Guid before calling.
				strSql.Append("WxPayId,CreateDate,Creater,UpdateDate,Updater,State,MchType,Type,ManufacturersId,AppId,MCHID,Appkey,AppSecret,Sub_mch_id,Sub_appid,Sub_appsecret)");
				strSql.Append(" values (");
				strSql.Append("@WxPayId,@CreateDate,@Creater,@UpdateDate,@Updater,@State,@MchType,@Type,@ManufacturersId,@AppId,@MCHID,@Appkey,@AppSecret,@Sub_mch_id,@Sub_appid,@Sub_appsecret) ");
					SqlParameter[] parameters = {
					new SqlParameter("@WxPayId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CreateDate", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.NVarChar,50),
					new SqlParameter("@UpdateDate", SqlDbType.DateTime),
					new SqlParameter("@Updater", SqlDbType.NVarChar,50),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@MchType", SqlDbType.Int,4),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AppId", SqlDbType.NVarChar,50),
					new SqlParameter("@MCHID", SqlDbType.NVarChar,50),
					new SqlParameter("@Appkey", SqlDbType.NVarChar,50),
					new SqlParameter("@AppSecret", SqlDbType.NVarChar,50),
					new SqlParameter("@Sub_mch_id", SqlDbType.NVarChar,50),
					new SqlParameter("@Sub_appid", SqlDbType.NVarChar,50),
					new SqlParameter("@Sub_appsecret", SqlDbType.NVarChar,50)};
				// Assignments are positional: index 8 is ManufacturersId, and indexes 9 to 15 are
				// the text fields from AppId to Sub_appsecret. Any reordering of the array above
				// must be mirrored here.
				parameters[0].Value = model.WxPayId;
				parameters[1].Value = model.CreateDate;
				parameters[2].Value = model.Creater;
				parameters[3].Value = model.UpdateDate;
				parameters[4].Value = model.Updater;
				parameters[5].Value = model.State;
				parameters[6].Value = model.MchType;
				parameters[7].Value = model.Type;
				parameters[8].Value = model.ManufacturersId;
				parameters[9].Value = model.AppId;
				parameters[10].Value = model.MCHID;
				parameters[11].Value = model.Appkey;
				parameters[12].Value = model.AppSecret;
				parameters[13].Value = model.Sub_mch_id;
				parameters[14].Value = model.Sub_appid;
				parameters[15].Value = model.Sub_appsecret;
				// True when at least one row was inserted. Zero affected rows and handled
				// exceptions both give false.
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
		public virtual bool Update(BraveRel.Model.WxSmallPayConfig model)
		{
			// Forwards null for tran.
			return Update(model, null);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.WxSmallPayConfig model,SqlTransaction tran)
		{
            try
            {
				StringBuilder strSql = new StringBuilder();
				// Every column is written, CreateDate and Creater included. A model loaded with
				// GetModel and then changed keeps its creation values, while a newly built model
				// overwrites them with whatever it holds.
				strSql.Append("update WxSmallPayConfig set ");
				strSql.Append(" WxPayId = @WxPayId , ");
				strSql.Append(" CreateDate = @CreateDate , ");
				strSql.Append(" Creater = @Creater , ");
				strSql.Append(" UpdateDate = @UpdateDate , ");
				strSql.Append(" Updater = @Updater , ");
				strSql.Append(" State = @State , ");
				strSql.Append(" MchType = @MchType , ");
				strSql.Append(" Type = @Type , ");
				strSql.Append(" ManufacturersId = @ManufacturersId , ");
				strSql.Append(" AppId = @AppId , ");
				strSql.Append(" MCHID = @MCHID , ");
				strSql.Append(" Appkey = @Appkey , ");
				strSql.Append(" AppSecret = @AppSecret , ");
				strSql.Append(" Sub_mch_id = @Sub_mch_id , ");
				strSql.Append(" Sub_appid = @Sub_appid , ");
				strSql.Append(" Sub_appsecret = @Sub_appsecret  ");
				strSql.Append(" where ");
				strSql.Append(" WxPayId = @WxPayId  ");
				SqlParameter[] parameters = {
					new SqlParameter("@WxPayId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CreateDate", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.NVarChar,50),
					new SqlParameter("@UpdateDate", SqlDbType.DateTime),
					new SqlParameter("@Updater", SqlDbType.NVarChar,50),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@MchType", SqlDbType.Int,4),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AppId", SqlDbType.NVarChar,50),
					new SqlParameter("@MCHID", SqlDbType.NVarChar,50),
					new SqlParameter("@Appkey", SqlDbType.NVarChar,50),
					new SqlParameter("@AppSecret", SqlDbType.NVarChar,50),
					new SqlParameter("@Sub_mch_id", SqlDbType.NVarChar,50),
					new SqlParameter("@Sub_appid", SqlDbType.NVarChar,50),
					new SqlParameter("@Sub_appsecret", SqlDbType.NVarChar,50)};
				// Same indexes as in Add, since both arrays list the same sixteen parameters in
				// the same order.
				parameters[0].Value = model.WxPayId;
				parameters[1].Value = model.CreateDate;
				parameters[2].Value = model.Creater;
				parameters[3].Value = model.UpdateDate;
				parameters[4].Value = model.Updater;
				parameters[5].Value = model.State;
				parameters[6].Value = model.MchType;
				parameters[7].Value = model.Type;
				parameters[8].Value = model.ManufacturersId;
				parameters[9].Value = model.AppId;
				parameters[10].Value = model.MCHID;
				parameters[11].Value = model.Appkey;
				parameters[12].Value = model.AppSecret;
				parameters[13].Value = model.Sub_mch_id;
				parameters[14].Value = model.Sub_appid;
				parameters[15].Value = model.Sub_appsecret;
				// False when no row has the given WxPayId.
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

        public virtual bool Update(string setAttSql, string where)
		{
			// Forwards null for tran.
			return Update(setAttSql, where, null);
		}

        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // setAttSql and where are inserted as raw text. An empty where leaves WHERE with
                // nothing after it, the statement fails and false is returned.
                string strSql = string.Format("UPDATE WxSmallPayConfig  SET {0} WHERE {1}", setAttSql, where);


                if (ExecuteSqlTran(tran, strSql) > 0)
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
		public virtual bool Delete(Guid WxPayId)
		{
			// Forwards null for tran.
			return Delete(WxPayId, null);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Guid WxPayId,SqlTransaction tran)
		{
            try
            {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from WxSmallPayConfig ");
				strSql.Append(" where WxPayId=@WxPayId ");
				SqlParameter[] parameters = {
					new SqlParameter("@WxPayId", SqlDbType.UniqueIdentifier,16)			};
				parameters[0].Value = WxPayId;

				// True only when a row with this WxPayId was removed.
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
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			// Forwards null for tran.
			return DeleteList(ids, null);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids,SqlTransaction tran)
		{
            try
            {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from WxSmallPayConfig ");
				// WxPayId is a uniqueidentifier, so each item in ids must be a quoted GUID string,
				// separated by commas. An empty ids yields "in ()", which fails and returns false.
				strSql.Append(" where WxPayId in ("+ids+")  ");
                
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
		/// 根据条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			// Forwards null for tran.
			return DeleteByWhere(where, null);
		}

		/// <summary>
		/// 根据条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from WxSmallPayConfig ");
				// The outer Format gets no arguments and parses the built text as a format string
				// again. Braces in where must therefore be doubled, and a placeholder throws
				// FormatException, which is caught below and returns 0.
				strSql.Append(string.Format(string.Format(" where {0} ", where)));
				// Returns the affected row count directly, so 0 covers both no match and a handled
				// error.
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
		public virtual BraveRel.Model.WxSmallPayConfig GetModel(Guid WxPayId)
		{
            try
            {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select WxPayId, CreateDate, Creater, UpdateDate, Updater, State, MchType, Type, ManufacturersId, AppId, MCHID, Appkey, AppSecret, Sub_mch_id, Sub_appid, Sub_appsecret  ");
				strSql.Append("  from WxSmallPayConfig ");
				strSql.Append(" where WxPayId=@WxPayId ");
				SqlParameter[] parameters = {
					new SqlParameter("@WxPayId", SqlDbType.UniqueIdentifier,16)			};
				parameters[0].Value = WxPayId;

				// Created up front but returned only when the query finds a row.
				BraveRel.Model.WxSmallPayConfig model=new BraveRel.Model.WxSmallPayConfig();
				DataSet ds=Query(strSql.ToString(),parameters);
				// Only the first row is used, and an unmatched WxPayId gives null.
				if(ds.Tables[0].Rows.Count>0)
				{
					// DBNull turns into an empty string through ToString, so each check leaves the
					// default property value in place for a NULL column.
					if(ds.Tables[0].Rows[0]["WxPayId"].ToString()!="")
					{
						model.WxPayId= new Guid(ds.Tables[0].Rows[0]["WxPayId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["CreateDate"].ToString()!="")
					{
						model.CreateDate=DateTime.Parse(ds.Tables[0].Rows[0]["CreateDate"].ToString());
					}
					model.Creater=ds.Tables[0].Rows[0]["Creater"].ToString();
					if(ds.Tables[0].Rows[0]["UpdateDate"].ToString()!="")
					{
						model.UpdateDate=DateTime.Parse(ds.Tables[0].Rows[0]["UpdateDate"].ToString());
					}
					model.Updater=ds.Tables[0].Rows[0]["Updater"].ToString();
					if(ds.Tables[0].Rows[0]["State"].ToString()!="")
					{
						model.State=int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
					}
					if(ds.Tables[0].Rows[0]["MchType"].ToString()!="")
					{
						model.MchType=int.Parse(ds.Tables[0].Rows[0]["MchType"].ToString());
					}
					if(ds.Tables[0].Rows[0]["Type"].ToString()!="")
					{
						model.Type=int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
					}
					if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId= new Guid(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
					}
					// Text columns are copied without the empty check, so NULL values arrive as ""
					// rather than null.
					model.AppId=ds.Tables[0].Rows[0]["AppId"].ToString();
					model.MCHID=ds.Tables[0].Rows[0]["MCHID"].ToString();
					model.Appkey=ds.Tables[0].Rows[0]["Appkey"].ToString();
					model.AppSecret=ds.Tables[0].Rows[0]["AppSecret"].ToString();
					model.Sub_mch_id=ds.Tables[0].Rows[0]["Sub_mch_id"].ToString();
					model.Sub_appid=ds.Tables[0].Rows[0]["Sub_appid"].ToString();
					model.Sub_appsecret=ds.Tables[0].Rows[0]["Sub_appsecret"].ToString();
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
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM WxSmallPayConfig ");
                // A blank strWhere returns every row. The result is the first table of the
                // DataSet, or null after a handled error.
                if (strWhere.Trim() != "")
				{
					strSql.Append(" where "+strWhere);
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
		public virtual DataTable GetList(int top,string fileNames, string strWhere, string orderBy)
		{
            try
            {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select ");
				// A top of zero or below omits TOP. For example, top 1, fileNames "AppId",
				// strWhere "State=1" and orderBy "UpdateDate desc" build "select  top 1 AppId FROM
				// WxSmallPayConfig  where State=1 order by UpdateDate desc".
				if(top>0)
				{
					strSql.Append(" top "+top.ToString());
				}
				strSql.Append(" "+fileNames+" FROM  WxSmallPayConfig ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where "+strWhere);
				}
				// orderBy is always appended, so a blank value makes the query fail and return
				// null.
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
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out  int Counts)
		{
            try
            {
                // Paging is handed to the inherited GetListByPager with the table name and all
                // columns, and Counts receives the value it assigns.
                return GetListByPager("WxSmallPayConfig", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // The out parameter must be assigned on every path, so a failure reports 0 with a
                // null table.
                Counts = 0;
                return null;
            }
		}



		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out  int Counts)
		{
            try
            {
                // Like the overload above, but with fldName choosing the columns instead of *.
                return GetListByPager("WxSmallPayConfig", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
