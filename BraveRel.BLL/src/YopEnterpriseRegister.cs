/*
 * Handles enterprise registration records keyed by a Guid YopId. It forwards writes, deletes and
 * queries to one data-access object and parses the returned DataTables into models with more than
 * thirty text fields plus a few Guid, date, number and flag columns. Reads flow through a GetList
 * overload and DataTableToList. The single-record GetModel overloads substitute EmptyModel for a
 * missing row instead of returning null. Save picks its order of Update and Add by whether a
 * SqlTransaction is supplied, and the data-access object chosen in the constructor is the only
 * state.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
using System.Collections.Generic;
namespace BraveRel.BLL
{
	/// <summary>
	///YopEnterpriseRegister
	/// </summary>
	public class YopEnterpriseRegister
	{
        /// <summary>
        /// Fixed at construction; every database call in this class goes through it.
        /// </summary>
        private readonly BraveRel.DAL.YopEnterpriseRegister dal;
        #region  BasicMethod

        public YopEnterpriseRegister()
        {    dal = new BraveRel.DAL.YopEnterpriseRegister();    }
        /// <summary>
        /// dbName is forwarded to the data-access constructor and kept nowhere else here.
        /// </summary>
        public YopEnterpriseRegister(string dbName)
        {   dal = new BraveRel.DAL.YopEnterpriseRegister(dbName);    }

        /// <summary>
        /// Takes no transaction; Save calls it only on its path without one.
        /// </summary>
        public virtual bool Exists(Guid YopId)
        {
            return dal.Exists(YopId);
        }

        /// <summary>
        /// The where string is passed on as raw SQL text, so building it correctly, values
        /// included, is the caller's job.
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

        public virtual bool Save(BraveRel.Model.YopEnterpriseRegister model)
        {
            // Passing null sends the call down Save's Exists-then-write path rather than the
            // update-first one.
            return Save(model, null);
        }
        public virtual bool Save(BraveRel.Model.YopEnterpriseRegister model, SqlTransaction tran)
        {
            // YopId alone decides insert versus update. Inside a transaction the update is tried
            // first on tran, and the row is added on tran when no row was updated.
            if (tran != null)
            {
                return Update(model, tran) || Add(model, tran);
            }
            // Here tran is null, so the existence check runs outside any transaction, and the null
            // tran then goes to the two-argument Update or Add.
            if (Exists(model.YopId))
            {
                return Update(model, tran);
            }
            else
            {
                return Add(model, tran);
            }
        }		
        public virtual bool Add(BraveRel.Model.YopEnterpriseRegister model)
        {
            return dal.Add(model);
        }
        public virtual bool Add(BraveRel.Model.YopEnterpriseRegister model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        public virtual bool Update(BraveRel.Model.YopEnterpriseRegister model)
        {
            return dal.Update(model);
        }
        public virtual bool Update(BraveRel.Model.YopEnterpriseRegister model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// Deletion is by YopId, the same Guid key that Exists and GetModel use.
        /// </summary>
        public virtual bool Delete(Guid YopId)
        {
            return dal.Delete(YopId);
        }
        public virtual bool Delete(Guid YopId, SqlTransaction tran)
        {
            return dal.Delete(YopId, tran);
        }

        /// <summary>
        /// ids is forwarded as one string; any splitting or format rules belong to the data layer.
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            return dal.DeleteList(ids);
        }
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

		/// <summary>
		/// Returns the data layer's int instead of the bool that the key-based deletes return.
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{    return dal.DeleteByWhere(where);      }
        
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{    return dal.DeleteByWhere(where, tran);      }

        public virtual BraveRel.Model.YopEnterpriseRegister GetModel(Guid YopId)
        {
            BraveRel.Model.YopEnterpriseRegister model = dal.GetModel(YopId);
            // A missing row yields EmptyModel, so this result is not null. Its YopId is freshly
            // generated, so for an unstored x, GetModel(x).YopId differs from x, which lets a
            // caller tell a placeholder from a stored row.
            if (model == null)
            {
                model = EmptyModel();
            }
            return model;
        }
        
        public virtual BraveRel.Model.YopEnterpriseRegister GetModel(string strWhere)
        {
            List<BraveRel.Model.YopEnterpriseRegister> modelList = GetModelList(strWhere);
            // Either a null list or no matching rows gives EmptyModel, where the print-record and
            // print-setting classes return null instead.
            if (modelList == null || modelList.Count == 0)
            {
                return EmptyModel();
            }
            // With several matches only the first is kept, in the order the data layer returned
            // them.
            return modelList[0];
        }

        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        public virtual List<BraveRel.Model.YopEnterpriseRegister> GetModelList()
        {
            DataTable DT = dal.GetList("");
            return DataTableToList(DT);
        }
        public virtual List<BraveRel.Model.YopEnterpriseRegister> GetModelList(string strWhere)
        {
            DataTable DT = dal.GetList(strWhere);
            return DataTableToList(DT);
        }
        public virtual List<BraveRel.Model.YopEnterpriseRegister> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // Because the result is parsed by DataTableToList, fileNames must keep every column
            // that method reads.
            DataTable DT = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(DT);
        }

        public virtual List<BraveRel.Model.YopEnterpriseRegister> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is set by the data layer through out, and the list holds only the requested
            // page.
            DataTable DT = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(DT);
        }

        /// <summary>
        /// Reads each column by name. A missing column throws ArgumentException, a null dt throws
        /// NullReferenceException, and an empty table gives an empty list.
        /// </summary>
        public virtual List<BraveRel.Model.YopEnterpriseRegister> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.YopEnterpriseRegister> modelList = new List<BraveRel.Model.YopEnterpriseRegister>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.YopEnterpriseRegister model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.YopEnterpriseRegister();
                    // NULL Guid columns arrive as an empty string through DBNull.ToString, so
                    // YopId and ManufacturesId are then left as the model constructs them.
                    // Malformed text throws FormatException.
                    if (dt.Rows[n]["YopId"].ToString() != "")
                    {
                        model.YopId = new Guid(dt.Rows[n]["YopId"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturesId"].ToString() != "")
                    {
                        model.ManufacturesId = new Guid(dt.Rows[n]["ManufacturesId"].ToString());
                    }
                    // Text columns are copied directly, and NULL becomes an empty string, which
                    // matches the empty strings EmptyModel uses.
                    model.RequestNo = dt.Rows[n]["RequestNo"].ToString();
                    model.ParentMerchantNo = dt.Rows[n]["ParentMerchantNo"].ToString();
                    model.MerFullName = dt.Rows[n]["MerFullName"].ToString();
                    model.MerShortName = dt.Rows[n]["MerShortName"].ToString();
                    model.MerCertType = dt.Rows[n]["MerCertType"].ToString();
                    model.MerCertNo = dt.Rows[n]["MerCertNo"].ToString();
                    model.LegalName = dt.Rows[n]["LegalName"].ToString();
                    model.LegalIdCard = dt.Rows[n]["LegalIdCard"].ToString();
                    model.MerLegalPhone = dt.Rows[n]["MerLegalPhone"].ToString();
                    model.MerLegalEmail = dt.Rows[n]["MerLegalEmail"].ToString();
                    model.MerLevel1No = dt.Rows[n]["MerLevel1No"].ToString();
                    model.MerLevel2No = dt.Rows[n]["MerLevel2No"].ToString();
                    model.MerProvince = dt.Rows[n]["MerProvince"].ToString();
                    model.MerCity = dt.Rows[n]["MerCity"].ToString();
                    model.MerDistrict = dt.Rows[n]["MerDistrict"].ToString();
                    model.MerAddress = dt.Rows[n]["MerAddress"].ToString();
                    model.MerContactName = dt.Rows[n]["MerContactName"].ToString();
                    model.MerContactPhone = dt.Rows[n]["MerContactPhone"].ToString();
                    model.MerContactEmail = dt.Rows[n]["MerContactEmail"].ToString();
                    model.TaxRegistCert = dt.Rows[n]["TaxRegistCert"].ToString();
                    model.AccountLicense = dt.Rows[n]["AccountLicense"].ToString();
                    model.OrgCode = dt.Rows[n]["OrgCode"].ToString();
                    // IsOrgCodeLong stays text and does not go through the bool mapping used for
                    // the Sf_ flags.
                    model.IsOrgCodeLong = dt.Rows[n]["IsOrgCodeLong"].ToString();
                    if (dt.Rows[n]["OrgCodeExpiry"].ToString() != "")
                    {
                        // DateTime.Parse reads the ToString output under the current culture.
                        model.OrgCodeExpiry = DateTime.Parse(dt.Rows[n]["OrgCodeExpiry"].ToString());
                    }
                    model.MerScope = dt.Rows[n]["MerScope"].ToString();
                    model.CardNo = dt.Rows[n]["CardNo"].ToString();
                    model.HeadBankCode = dt.Rows[n]["HeadBankCode"].ToString();
                    model.BankCode = dt.Rows[n]["BankCode"].ToString();
                    model.BankProvince = dt.Rows[n]["BankProvince"].ToString();
                    model.BankCity = dt.Rows[n]["BankCity"].ToString();
                    model.ProductInfo = dt.Rows[n]["ProductInfo"].ToString();
                    model.FileInfo = dt.Rows[n]["FileInfo"].ToString();
                    model.BusinessFunction = dt.Rows[n]["BusinessFunction"].ToString();
                    model.NotifyUrl = dt.Rows[n]["NotifyUrl"].ToString();
                    model.MerAuthorizeType = dt.Rows[n]["MerAuthorizeType"].ToString();
                    if (dt.Rows[n]["RegisterType"].ToString() != "")
                    {
                        // long.Parse throws on non-numeric text, which ends the whole conversion.
                        model.RegisterType = long.Parse(dt.Rows[n]["RegisterType"].ToString());
                    }
                    if (dt.Rows[n]["Sf_OneKeyPay"].ToString() != "")
                    {
                        // "1" or "true" in any casing gives true, so an int 1 or a bit column with
                        // text "True" both count. "0", "False" or other text give false, and NULL
                        // leaves the flag unset.
                        if ((dt.Rows[n]["Sf_OneKeyPay"].ToString() == "1") || (dt.Rows[n]["Sf_OneKeyPay"].ToString().ToLower() == "true"))
                        {
                            model.Sf_OneKeyPay = true;
                        }
                        else
                        {
                            model.Sf_OneKeyPay = false;
                        }
                    }
                    if (dt.Rows[n]["Sf_BankPay"].ToString() != "")
                    {
                        // Same mapping as Sf_OneKeyPay.
                        if ((dt.Rows[n]["Sf_BankPay"].ToString() == "1") || (dt.Rows[n]["Sf_BankPay"].ToString().ToLower() == "true"))
                        {
                            model.Sf_BankPay = true;
                        }
                        else
                        {
                            model.Sf_BankPay = false;
                        }
                    }

                    modelList.Add(model);
                }
            }
            // An empty or all-NULL-free table alike yield a list here; the list itself is never
            // null.
            return modelList;
        }

        public virtual DataTable GetAllList()
        {
            return GetList("");
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
		}
		/// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual PageData<BraveRel.Model.YopEnterpriseRegister> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.YopEnterpriseRegister> listData = new PageData<BraveRel.Model.YopEnterpriseRegister>();
            int Counts = 0;
            // Counts receives the total across all pages, while list holds only the current page.
            DataTable list = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.YopEnterpriseRegister> modelList = DataTableToList(list);
            foreach (var model in modelList)
            {
                // Relies on the PageData constructor having created Items; models are added in row
                // order.
                listData.Items.Add(model);
            }
            listData.RecordCount = Counts;
            return listData;
        }

        public virtual BraveRel.Model.YopConfigModel GetYopConfigModel(Guid ManufacturesId)
        {
            // Forwards ManufacturesId and returns the data layer's result as is, with no
            // EmptyModel fallback as GetModel has.
            return dal.GetYopConfigModel(ManufacturesId);
        }
        #endregion  BasicMethod

        /// <summary>
        /// Builds a placeholder with a new random YopId, empty strings for every text field and
        /// OrgCodeExpiry set to the local current time. ManufacturesId, RegisterType and both Sf_
        /// flags are not set here and keep whatever the model constructor gives them. Each call
        /// yields a different YopId, so two placeholders differ by key.
        /// </summary>
        public BraveRel.Model.YopEnterpriseRegister EmptyModel()
        {
            return new Model.YopEnterpriseRegister()
            {
                YopId = Guid.NewGuid(),
                RequestNo = "",
                ParentMerchantNo = "",
                MerFullName = "",
                MerShortName = "",
                MerCertType = "",
                MerCertNo = "",
                LegalName = "",
                LegalIdCard = "",
                MerLegalPhone = "",
                MerLegalEmail = "",
                MerLevel1No = "",
                MerLevel2No = "",
                MerProvince = "",
                MerCity = "",
                MerDistrict = "",
                MerAddress = "",
                MerContactName = "",
                MerContactPhone = "",
                MerContactEmail = "",
                TaxRegistCert = "",
                AccountLicense = "",
                OrgCode = "",
                IsOrgCodeLong = "",
                OrgCodeExpiry = DateTime.Now,
                MerScope = "",
                CardNo = "",
                HeadBankCode = "",
                BankCode = "",
                BankProvince = "",
                BankCity = "",
                ProductInfo = "",
                FileInfo = "",
                BusinessFunction = "",
                NotifyUrl = "",
                MerAuthorizeType = "",
            };
        }
    }
}
