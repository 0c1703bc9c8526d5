/*
 * Looks up company records by manufacturer id and works out the relative path of a company's app
 * logo. GetAppLogoImgUrl tries the affiliate's own record first. If that has no logo and the
 * manufacturer is listed in the "LogoMid" config setting, it climbs the customer parent chain for
 * up to five levels. Otherwise it falls back to the manufacturer's own record. Every path has the
 * form mid/ManufacturersId/CompanyLogo/Id/file, and an empty string means no logo was found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.DAL;
using BraveRel.Model;
using System.Data;
using BraveRel.Comm;
using System.Web;

namespace BraveRel.BLL
{
    public class CompanyDataBll : CompanyData
    {
        private string _dbName;
        private CompanyDataDal companyDal;

        public CompanyDataBll()
        {
            this._dbName = "";
            this.companyDal = new CompanyDataDal();
        }
        /// <summary>
        /// The same dbName goes to the base class and the DAL so both use one database; it is also
        /// kept for the CustomerData lookups in GetAppLogoImgUrl.
        /// </summary>
        public CompanyDataBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            companyDal = new CompanyDataDal(dbName);
        }

        /// <summary>
        /// Runs strWhere against the given connection string and maps only the first matching row;
        /// returns null when the table is null or empty.
        /// </summary>
        public BraveRel.Model.CompanyData GetModelWithConn(string strWhere, string strConn)
        {
            DataTable dt = companyDal.GetListWithConn(strWhere, strConn);

            if (dt != null && dt.Rows.Count > 0)
            {
                return DataTableToList(dt)[0];
            }
            return null;
        }

        public bool InserOrUpdate(BraveRel.Model.CompanyData item)
        {            
            return Save(item);            
        }

        /// <summary>
        /// Returns true only when a record with this ManufacturersId exists and has a positive Id.
        /// </summary>
        public bool IsExists(Guid QuarazoDataId)
        {
            var dtCompany = GetModel(string.Format("ManufacturersId='{0}'", QuarazoDataId));
            if (dtCompany != null && dtCompany.Id > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 首先读取当前欢迎页对应公司数据，若当前公司数据未设定Logo则往父级推(当前分公司在前端不显示Logo请配置config后台管理配置“系统开关->Logo路径Mid”)
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        public string GetAppLogoImgUrl(Guid mid,Guid affidataId)
        {
            // The affiliate path runs only when an affiliate is given and differs from mid;
            // otherwise only mid's own record is checked.
            if (affidataId != Guid.Empty && affidataId != mid)
            {
                var dtCopy = GetModel(string.Format("[ManufacturersId]='{0}'", affidataId));
                if (dtCopy != null && !string.IsNullOrEmpty(dtCopy.AppLogoImg))
                {
                    return mid + "/" + dtCopy.ManufacturersId + "/CompanyLogo/" + dtCopy.Id + "/" + dtCopy.AppLogoImg;
                }
                else
                {
                    string strLogoPath = string.Empty;
                    List<Guid> mids = new List<Guid>();
                    // The setting is a comma-separated list; entries that convert to Guid.Empty
                    // are skipped.
                    string strMids = ConfigHelper.GetConfig("utility", "SystemOpen", "LogoMid");
                    if (!string.IsNullOrEmpty(strMids))
                    {
                        string[] earr = strMids.Split(',');
                        foreach (string str in earr)
                        {
                            var m = Transform.TransGuid(str);
                            if (m != Guid.Empty)
                            {
                                mids.Add(m);
                            }
                        }
                    }
                    // Only manufacturers named in the setting get the parent-chain walk; others
                    // fall back to their own record.
                    if (mids.Count > 0 && mids.Contains(mid))
                    {
                        var CustomerDataBll = new CustomerData(_dbName);
                        Guid CustomerParentId = Guid.Empty;
                        Guid BMid = affidataId;//关注页面所属经销商的Mid                        
                        Guid tmpMid = Guid.Empty;
                        // Walks at most five levels. Example: affiliate A has parent B, and B's
                        // parent is mid. Pass 1 checks A's record and moves to B. Pass 2 checks B
                        // and moves to mid. Pass 3 takes mid directly, checks it, and stops
                        // because tmpMid equals mid.
                        for (int i = 0; i < 5; i++)
                        {
                            // Reaching mid needs no customer lookup; the loop always ends after
                            // mid's record is checked.
                            if (BMid == mid)
                            {
                                tmpMid = BMid;
                            }
                            else
                            {
                                var dtBMid = CustomerDataBll.GetModel(BMid);
                                if (dtBMid != null)
                                {
                                    tmpMid = dtBMid.Id;
                                    CustomerParentId = dtBMid.ParentId;
                                }
                                else
                                {
                                    tmpMid = Guid.Empty;
                                    CustomerParentId = Guid.Empty;
                                }
                            }
                            if (tmpMid != Guid.Empty)
                            {
                                dtCopy = GetModel(string.Format("[ManufacturersId]='{0}'", tmpMid));
                                if (dtCopy != null && !string.IsNullOrEmpty(dtCopy.AppLogoImg))
                                {
                                    strLogoPath = mid + "/" + dtCopy.ManufacturersId + "/CompanyLogo/" + dtCopy.Id + "/" + dtCopy.AppLogoImg;
                                }
                                // Moves to the parent before the exit test, so a later pass checks
                                // the next ancestor.
                                BMid = CustomerParentId;
                                if (!string.IsNullOrEmpty(strLogoPath) || tmpMid == mid)
                                {
                                    break;
                                }
                            }
                            else
                            {
                                // An unknown customer id ends the walk, leaving the path empty if
                                // no logo was found yet.
                                break;
                            }
                        }
                    }
                    else
                    {
                        dtCopy = GetModel(string.Format("[ManufacturersId]='{0}'", mid));
                        if (dtCopy != null && !string.IsNullOrEmpty(dtCopy.AppLogoImg))
                        {
                            strLogoPath = mid + "/" + dtCopy.ManufacturersId + "/CompanyLogo/" + dtCopy.Id + "/" + dtCopy.AppLogoImg;
                        }
                    }
                    return strLogoPath;
                }
            }
            else
            {
                // No affiliate, or the affiliate is the manufacturer itself, so only mid's own
                // logo is used.
                var dtCopy = GetModel(string.Format("[ManufacturersId]='{0}'", mid));
                if (dtCopy != null && !string.IsNullOrEmpty(dtCopy.AppLogoImg))
                {
                    return mid + "/" + dtCopy.ManufacturersId + "/CompanyLogo/" + dtCopy.Id + "/" + dtCopy.AppLogoImg;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// 条件Upload文件夹
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        public string GetAppLogoImgUrlUpload(Guid mid, Guid affidataId)
        {
            string strLogoImg = GetAppLogoImgUrl(mid, affidataId);
            if (!string.IsNullOrEmpty(strLogoImg))
            {
                // The prefix is added only to a non-empty result, so "no logo" stays an empty
                // string.
                strLogoImg = "/Upload/" + strLogoImg;
            }
            return strLogoImg;
        }
    }
}
