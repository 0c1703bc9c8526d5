/*
 * Reads and writes rows of the WXComponentSmallPublish table, a 33-column record keyed by an int
 * Id that inserts leave to the database. The class derives from BaseDal with a null argument, but
 * every statement runs through NewBaseDal, a BaseDal built on each access with a fixed database
 * name, rather than through the inherited members. Id-keyed and full-model operations bind typed
 * SqlParameters, while where, set, id-list and column strings are pasted into the SQL text.
 * Overloads without a transaction forward null. Failures raised inside each try go to
 * ExceptionHandler.HandleException and come back as false, 0 or null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Redis;
using BraveRel.Model;
using Newtonsoft.Json;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:WXComponentSmallPublish
	/// </summary>
	public class WXComponentSmallPublish:BaseDal
	{
        /// <summary>
        /// Each get constructs a new BaseDal with the same fixed name and caches nothing. A
        /// caller's SqlTransaction is passed through explicitly on each call.
        /// </summary>
        private BaseDal NewBaseDal
        {
            get
            {
                return new BaseDal("WelleLixDB_Sys");
            }
        }
		/// <summary>
		/// Gives the base a null argument; every statement in this class goes through NewBaseDal,
		/// not the inherited helpers.
		/// </summary>
		public WXComponentSmallPublish() : base(null)
        { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(int Id, SqlTransaction tran = null)
		{
            // The SQL and the Int parameter are built before the try, and only the call through
            // NewBaseDal is guarded.
            System.Text.StringBuilder strSql=new System.Text.StringBuilder();
            strSql.Append("select count(1) from WXComponentSmallPublish");
            strSql.Append(" where ");
                        strSql.Append(" Id = @Id  ");
#pragma warning disable 0618
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
			parameters[0].Value = Id;
            
            try
            {
                // Returns false both when no row has the Id and when the lookup fails.
                return NewBaseDal.Exists(tran, strSql.ToString(),parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
#pragma warning restore 0618 
		}
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("select count(1) from WXComponentSmallPublish");
            // Trim runs outside the try here, so a null where throws NullReferenceException to the
            // caller instead of returning false. A blank where counts every row.
            if (where.Trim() != "")
            {
                strSql.Append(" where " + where);
            }
            try
            {
                // No parameters are bound, so any values must already be written into the where
                // text.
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
        public virtual bool Add(BraveRel.Model.WXComponentSmallPublish model)
		{
            // Runs without a transaction by forwarding null.
            return this.Add(model, null);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.WXComponentSmallPublish model, SqlTransaction tran)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("insert into WXComponentSmallPublish(");
            // Id is absent from the column list, so the database supplies it. CreateTime is
            // written from the model.
            strSql.Append("ManufacturersId,ManufacturersName,AgentId,AgentName,CompanyName,CreditCode,PersonaName,LegalPersonaWechat,ComponentPhone,PersonaPhone,SmallName,HeadImg,LicenseImg,CreateTime,State,Step,AppId,UserName,Description,PublishLog,ErrorLog,Remark,HeadImgMediaId,LicenseImgMediaId,OtherMediaId,Signature,Domains,Webviewdomain,AuditId,Wording,Ver,VerDesc");
            strSql.Append(") values (");
            strSql.Append("@ManufacturersId,@ManufacturersName,@AgentId,@AgentName,@CompanyName,@CreditCode,@PersonaName,@LegalPersonaWechat,@ComponentPhone,@PersonaPhone,@SmallName,@HeadImg,@LicenseImg,@CreateTime,@State,@Step,@AppId,@UserName,@Description,@PublishLog,@ErrorLog,@Remark,@HeadImgMediaId,@LicenseImgMediaId,@OtherMediaId,@Signature,@Domains,@Webviewdomain,@AuditId,@Wording,@Ver,@VerDesc");
            strSql.Append(") ");
            // The batch ends with select @@IDENTITY, but the method reports only whether the
            // execute result is above zero. The new Id is neither returned nor set on the model.
            strSql.Append(";select @@IDENTITY");
            try
            {
#pragma warning disable 0618
                // Values are assigned by index below, so this declaration order is binding: adding
                // a column in the middle means shifting every later index. A size of -1 marks the
                // varchar(max) parameters PublishLog, Domains and Webviewdomain.
                SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersName", SqlDbType.VarChar,50),
					new SqlParameter("@AgentId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AgentName", SqlDbType.VarChar,50),
					new SqlParameter("@CompanyName", SqlDbType.VarChar,50),
					new SqlParameter("@CreditCode", SqlDbType.VarChar,50),
					new SqlParameter("@PersonaName", SqlDbType.VarChar,50),
					new SqlParameter("@LegalPersonaWechat", SqlDbType.VarChar,50),
					new SqlParameter("@ComponentPhone", SqlDbType.VarChar,50),
					new SqlParameter("@PersonaPhone", SqlDbType.VarChar,50),
					new SqlParameter("@SmallName", SqlDbType.VarChar,50),
					new SqlParameter("@HeadImg", SqlDbType.VarChar,50),
					new SqlParameter("@LicenseImg", SqlDbType.VarChar,100),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Step", SqlDbType.Int,4),
					new SqlParameter("@AppId", SqlDbType.VarChar,50),
					new SqlParameter("@UserName", SqlDbType.VarChar,50),
					new SqlParameter("@Description", SqlDbType.VarChar,50),
					new SqlParameter("@PublishLog", SqlDbType.VarChar,-1),
					new SqlParameter("@ErrorLog", SqlDbType.VarChar,1000),
					new SqlParameter("@Remark", SqlDbType.VarChar,2000),
					new SqlParameter("@HeadImgMediaId", SqlDbType.VarChar,100),
					new SqlParameter("@LicenseImgMediaId", SqlDbType.VarChar,100),
					new SqlParameter("@OtherMediaId", SqlDbType.VarChar,100),
					new SqlParameter("@Signature", SqlDbType.VarChar,200),
					new SqlParameter("@Domains", SqlDbType.VarChar,-1),
					new SqlParameter("@Webviewdomain", SqlDbType.VarChar,-1),
					new SqlParameter("@AuditId", SqlDbType.VarChar,50),
					new SqlParameter("@Wording", SqlDbType.NChar,10),
					new SqlParameter("@Ver", SqlDbType.VarChar,50),
					new SqlParameter("@VerDesc", SqlDbType.VarChar,200)};
				// Each index matches the declaration order above, running from ManufacturersId at
				// 0 to VerDesc at 31.
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.ManufacturersName;
				parameters[2].Value = model.AgentId;
				parameters[3].Value = model.AgentName;
				parameters[4].Value = model.CompanyName;
				parameters[5].Value = model.CreditCode;
				parameters[6].Value = model.PersonaName;
				parameters[7].Value = model.LegalPersonaWechat;
				parameters[8].Value = model.ComponentPhone;
				parameters[9].Value = model.PersonaPhone;
				parameters[10].Value = model.SmallName;
				parameters[11].Value = model.HeadImg;
				parameters[12].Value = model.LicenseImg;
				parameters[13].Value = model.CreateTime;
				parameters[14].Value = model.State;
				parameters[15].Value = model.Step;
				parameters[16].Value = model.AppId;
				parameters[17].Value = model.UserName;
				parameters[18].Value = model.Description;
				parameters[19].Value = model.PublishLog;
				parameters[20].Value = model.ErrorLog;
				parameters[21].Value = model.Remark;
				parameters[22].Value = model.HeadImgMediaId;
				parameters[23].Value = model.LicenseImgMediaId;
				parameters[24].Value = model.OtherMediaId;
				parameters[25].Value = model.Signature;
                parameters[26].Value = model.Domains;
                parameters[27].Value = model.Webviewdomain;
				parameters[28].Value = model.AuditId;
				parameters[29].Value = model.Wording;
				parameters[30].Value = model.Ver;
                parameters[31].Value = model.VerDesc;

                // Returns true when the execute result exceeds zero; a zero result or a caught
                // exception gives false.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
#pragma warning restore 0618 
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
        public virtual bool Update(BraveRel.Model.WXComponentSmallPublish model)
		{
            // Runs without a transaction by forwarding null.
            return this.Update(model, null);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WXComponentSmallPublish model, SqlTransaction tran)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // Every column except Id and CreateTime is overwritten from the model, so fields left
            // empty on the model replace the stored values. CreateTime keeps its stored value.
            strSql.Append("update WXComponentSmallPublish set ");
            strSql.Append(" ManufacturersId = @ManufacturersId , ");
            strSql.Append(" ManufacturersName = @ManufacturersName , ");
            strSql.Append(" AgentId = @AgentId , ");
            strSql.Append(" AgentName = @AgentName , ");
            strSql.Append(" CompanyName = @CompanyName , ");
            strSql.Append(" CreditCode = @CreditCode , ");
            strSql.Append(" PersonaName = @PersonaName , ");
            strSql.Append(" LegalPersonaWechat = @LegalPersonaWechat , ");
            strSql.Append(" ComponentPhone = @ComponentPhone , ");
            strSql.Append(" PersonaPhone = @PersonaPhone , ");
            strSql.Append(" SmallName = @SmallName , ");
            strSql.Append(" HeadImg = @HeadImg , ");
            strSql.Append(" LicenseImg = @LicenseImg , ");
            strSql.Append(" State = @State , ");
            strSql.Append(" Step = @Step , ");
            strSql.Append(" AppId = @AppId , ");
            strSql.Append(" UserName = @UserName , ");
            strSql.Append(" Description = @Description , ");
            strSql.Append(" PublishLog = @PublishLog , ");
            strSql.Append(" ErrorLog = @ErrorLog , ");
            strSql.Append(" Remark = @Remark , ");
            strSql.Append(" HeadImgMediaId = @HeadImgMediaId , ");
            strSql.Append(" LicenseImgMediaId = @LicenseImgMediaId , ");
            strSql.Append(" OtherMediaId = @OtherMediaId , ");
            strSql.Append(" Signature = @Signature , ");
            strSql.Append(" Domains = @Domains , ");
            strSql.Append(" Webviewdomain = @Webviewdomain , ");
            strSql.Append(" AuditId = @AuditId , ");
            strSql.Append(" Wording = @Wording , ");
            strSql.Append(" Ver = @Ver , ");
            strSql.Append(" VerDesc = @VerDesc  ");
            strSql.Append(" where ");
            // Only the row whose Id equals model.Id is changed.
            strSql.Append(" Id = @Id  ");
            try
            {
#pragma warning disable 0618
                // Id takes index 0 and CreateTime is dropped. As a result, ManufacturersId through
                // LicenseImg sit one slot later than in Add (1 to 13), while State through VerDesc
                // keep Add's indexes 14 to 31.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersName", SqlDbType.VarChar,50),
					new SqlParameter("@AgentId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AgentName", SqlDbType.VarChar,50),
					new SqlParameter("@CompanyName", SqlDbType.VarChar,50),
					new SqlParameter("@CreditCode", SqlDbType.VarChar,50),
					new SqlParameter("@PersonaName", SqlDbType.VarChar,50),
					new SqlParameter("@LegalPersonaWechat", SqlDbType.VarChar,50),
					new SqlParameter("@ComponentPhone", SqlDbType.VarChar,50),
					new SqlParameter("@PersonaPhone", SqlDbType.VarChar,50),
					new SqlParameter("@SmallName", SqlDbType.VarChar,50),
					new SqlParameter("@HeadImg", SqlDbType.VarChar,50),
					new SqlParameter("@LicenseImg", SqlDbType.VarChar,100),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Step", SqlDbType.Int,4),
					new SqlParameter("@AppId", SqlDbType.VarChar,50),
					new SqlParameter("@UserName", SqlDbType.VarChar,50),
					new SqlParameter("@Description", SqlDbType.VarChar,50),
					new SqlParameter("@PublishLog", SqlDbType.VarChar,-1),
					new SqlParameter("@ErrorLog", SqlDbType.VarChar,1000),
					new SqlParameter("@Remark", SqlDbType.VarChar,2000),
					new SqlParameter("@HeadImgMediaId", SqlDbType.VarChar,100),
					new SqlParameter("@LicenseImgMediaId", SqlDbType.VarChar,100),
					new SqlParameter("@OtherMediaId", SqlDbType.VarChar,100),
					new SqlParameter("@Signature", SqlDbType.VarChar,200),
					new SqlParameter("@Domains", SqlDbType.VarChar,-1),
					new SqlParameter("@Webviewdomain", SqlDbType.VarChar,-1),
					new SqlParameter("@AuditId", SqlDbType.VarChar,50),
					new SqlParameter("@Wording", SqlDbType.NChar,10),
                    new SqlParameter("@Ver", SqlDbType.VarChar,50),
                    new SqlParameter("@VerDesc", SqlDbType.VarChar,200)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.ManufacturersName;
				parameters[3].Value = model.AgentId;
				parameters[4].Value = model.AgentName;
				parameters[5].Value = model.CompanyName;
				parameters[6].Value = model.CreditCode;
				parameters[7].Value = model.PersonaName;
				parameters[8].Value = model.LegalPersonaWechat;
				parameters[9].Value = model.ComponentPhone;
				parameters[10].Value = model.PersonaPhone;
				parameters[11].Value = model.SmallName;
				parameters[12].Value = model.HeadImg;
				parameters[13].Value = model.LicenseImg;
				parameters[14].Value = model.State;
				parameters[15].Value = model.Step;
				parameters[16].Value = model.AppId;
				parameters[17].Value = model.UserName;
				parameters[18].Value = model.Description;
				parameters[19].Value = model.PublishLog;
				parameters[20].Value = model.ErrorLog;
				parameters[21].Value = model.Remark;
				parameters[22].Value = model.HeadImgMediaId;
				parameters[23].Value = model.LicenseImgMediaId;
				parameters[24].Value = model.OtherMediaId;
				parameters[25].Value = model.Signature;
				parameters[26].Value = model.Domains;
                parameters[27].Value = model.Webviewdomain;
                parameters[28].Value = model.AuditId;
				parameters[29].Value = model.Wording;
				parameters[30].Value = model.Ver;
				parameters[31].Value = model.VerDesc;

                // Returns false when no row has model.Id as well as on failure.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
#pragma warning restore 0618 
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
        /// 根据条件更新数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Runs without a transaction by forwarding null.
            return this.Update(setAttSql, where, null);
        }
        /// <summary>
        /// 根据条件更新数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            // Both strings go in unchanged. For example, setAttSql "State=2" and where "Id=5" give
            // UPDATE WXComponentSmallPublish  SET State=2 WHERE Id=5.
            string sql = string.Format("UPDATE WXComponentSmallPublish " +
                                " SET {0}" +
                                " WHERE {1}", setAttSql, where);

            try
            {
#pragma warning disable 0618
                // An empty parameter array is passed because the statement carries no
                // placeholders. Returns true only when the result is above zero.
                if (NewBaseDal.ExecuteSqlTran(tran, sql, new SqlParameter[0]) > 0)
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
#pragma warning restore 0618 
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
        public virtual bool Delete(int Id)
		{
            // Runs without a transaction by forwarding null.
            return this.Delete(Id, null);
		}
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(int Id, SqlTransaction tran)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("delete from WXComponentSmallPublish ");
            // The statement is built before the try, and only the bound Int Id selects the row.
            strSql.Append(" where Id=@Id "); try
            {
#pragma warning disable 0618
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
                parameters[0].Value = Id;

                // Returns false for an Id with no row as well as on failure.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
#pragma warning restore 0618 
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
            // Runs without a transaction by forwarding null.
            return this.DeleteList(ids, null);
		}
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("delete from WXComponentSmallPublish ");
            // ids is pasted inside IN: "4,8" gives where ID in (4,8). An empty ids makes in (),
            // and that statement's failure is caught as false.
            strSql.Append(" where ID in (" + ids + ")  ");
            try
            {
#pragma warning disable 0618
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]) > 0)
                {
#pragma warning restore 0618 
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
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return this.DeleteByWhere(where, null);
        }
        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("delete from WXComponentSmallPublish ");
            // string.Format turns a null where into nothing, which leaves a bare where and a
            // failing statement.
            strSql.Append(string.Format(" where {0} ", where));
            try
            {
#pragma warning disable 0618
                // The result is returned as is, so 0 stands for both "no match" and a caught
                // failure.
                return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
#pragma warning restore 0618 
        }

		
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public virtual BraveRel.Model.WXComponentSmallPublish GetModel(int Id)
		{
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // Columns are listed by name, so a column added to the table must also be added here
            // and to the reads below.
            strSql.Append("select Id, ManufacturersId, ManufacturersName, AgentId, AgentName, CompanyName, CreditCode, PersonaName, LegalPersonaWechat, ComponentPhone, PersonaPhone, SmallName, HeadImg, LicenseImg, CreateTime, State, Step, AppId, UserName, Description, PublishLog, ErrorLog, Remark, HeadImgMediaId, LicenseImgMediaId, OtherMediaId, Signature, Domains, Webviewdomain, AuditId, Wording, Ver, VerDesc  ");
            strSql.Append("  from WXComponentSmallPublish ");
            strSql.Append(" where Id=@Id ");
            try
            {
#pragma warning disable 0618
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
                parameters[0].Value = Id;

                BraveRel.Model.WXComponentSmallPublish model = new BraveRel.Model.WXComponentSmallPublish();
                // Only the first row of the first returned table is read.
                DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
			
                if(ds.Tables[0].Rows.Count>0)
                {
                    
					// Id, ManufacturersId, AgentId, CreateTime, State and Step are parsed only
					// when non-empty, because a DBNull converts to an empty string and would fail
					// in Parse. Those properties keep their defaults instead.
					if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
					{
						model.Id=int.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
					}
					if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId= Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
					}
					// String columns are copied straight from ToString, so a DBNull becomes an
					// empty string rather than null.
					model.ManufacturersName=ds.Tables[0].Rows[0]["ManufacturersName"].ToString();
					if(ds.Tables[0].Rows[0]["AgentId"].ToString()!="")
					{
                        model.AgentId = Guid.Parse(ds.Tables[0].Rows[0]["AgentId"].ToString());
					}
					model.AgentName=ds.Tables[0].Rows[0]["AgentName"].ToString();
					model.CompanyName=ds.Tables[0].Rows[0]["CompanyName"].ToString();
					model.CreditCode=ds.Tables[0].Rows[0]["CreditCode"].ToString();
					model.PersonaName=ds.Tables[0].Rows[0]["PersonaName"].ToString();
					model.LegalPersonaWechat=ds.Tables[0].Rows[0]["LegalPersonaWechat"].ToString();
					model.ComponentPhone=ds.Tables[0].Rows[0]["ComponentPhone"].ToString();
					model.PersonaPhone=ds.Tables[0].Rows[0]["PersonaPhone"].ToString();
					model.SmallName=ds.Tables[0].Rows[0]["SmallName"].ToString();
					model.HeadImg=ds.Tables[0].Rows[0]["HeadImg"].ToString();
					model.LicenseImg=ds.Tables[0].Rows[0]["LicenseImg"].ToString();
					if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
					{
						model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
					}
					if(ds.Tables[0].Rows[0]["State"].ToString()!="")
					{
						model.State=int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
					}
					if(ds.Tables[0].Rows[0]["Step"].ToString()!="")
					{
						model.Step=int.Parse(ds.Tables[0].Rows[0]["Step"].ToString());
					}
					model.AppId=ds.Tables[0].Rows[0]["AppId"].ToString();
					model.UserName=ds.Tables[0].Rows[0]["UserName"].ToString();
					model.Description=ds.Tables[0].Rows[0]["Description"].ToString();
					model.PublishLog=ds.Tables[0].Rows[0]["PublishLog"].ToString();
					model.ErrorLog=ds.Tables[0].Rows[0]["ErrorLog"].ToString();
					model.Remark=ds.Tables[0].Rows[0]["Remark"].ToString();
					model.HeadImgMediaId=ds.Tables[0].Rows[0]["HeadImgMediaId"].ToString();
					model.LicenseImgMediaId=ds.Tables[0].Rows[0]["LicenseImgMediaId"].ToString();
					model.OtherMediaId=ds.Tables[0].Rows[0]["OtherMediaId"].ToString();
					model.Signature=ds.Tables[0].Rows[0]["Signature"].ToString();
					model.Domains=ds.Tables[0].Rows[0]["Domains"].ToString();
                    model.Webviewdomain = ds.Tables[0].Rows[0]["Webviewdomain"].ToString();
					model.AuditId=ds.Tables[0].Rows[0]["AuditId"].ToString();
					model.Wording=ds.Tables[0].Rows[0]["Wording"].ToString();
					model.Ver=ds.Tables[0].Rows[0]["Ver"].ToString();
					model.VerDesc=ds.Tables[0].Rows[0]["VerDesc"].ToString();

                    return model;
				}
				else
				{
					// Returns null when no row has the Id; a caught exception also yields null.
					return null;
				}
#pragma warning restore 0618 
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
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
			strSql.Append("select * ");
			strSql.Append(" FROM WXComponentSmallPublish ");
			// Trim is outside the try, so a null strWhere throws to the caller; a blank one
			// returns every row.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
            try
            {
                // Only the first table of the DataSet is returned.
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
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
        public virtual DataTable GetList(int top,string fileNames, string strWhere,string orderBy)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("select ");
            // A top at or below zero puts no limit on the rows. For example, top 5 with fileNames
            // "Id,State" begins select  top 5 Id,State FROM  WXComponentSmallPublish.
            if (top > 0)
            {
                strSql.Append(" top "+top);
            }
            strSql.Append(" " + fileNames + " FROM  WXComponentSmallPublish ");
            // Trim runs outside the try, so a null strWhere throws to the caller instead of
            // returning null.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // order by is always written, so orderBy must name something. An empty value leaves a
            // bare order by, and the failed query comes back as null.
            strSql.Append(" order by " + orderBy);
            try
            {
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

		/// <summary>
		/// 分页获得数据列表
		/// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
            try
            {
                // The page and the total row count come from GetListByPager on NewBaseDal, with
                // all columns selected.
                return NewBaseDal.GetListByPager("WXComponentSmallPublish", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts must be assigned before the out parameter leaves the method, so a failure
                // reports zero.
                Counts = 0;
                return null;
            }
		}

        /// <summary>
        /// 分页获得数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // fldName picks the columns; otherwise this works the same as the overload above.
                return NewBaseDal.GetListByPager("WXComponentSmallPublish", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
