/*
 * Service methods here read catalogue data through business-layer classes bound to a database key,
 * and most return the result serialized to JSON. GetShopCategoryList builds a flat category table
 * into a three-level tree. GetMaterialLibraryList pages approved materials and builds their image
 * paths. GetSpecProductId and GetSpecProductId2 map a spec selection string to a concrete product
 * id: they parse it with GetSepcList, can probe for a presale strategy through
 * CheckProductSalePress, and then run a final lookup. GetSpeNameList uses CkSpecValueIsExists to
 * reduce spec rows to a distinct list of spec names, sorted by NameOrderIndex.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Services;
using BraveRel.BLL;
using BraveRel.Model;
using BraveRel.Comm;
using BraveRel.Model.Enum;
using System.Web.UI.WebControls;
using Newtonsoft.Json;
using ProductSpecData = BraveRel.Model.ProductSpecData;
using SalesPresell = BraveRel.Model.SalesPresell;


namespace BraveRel.WebService
{
    public partial class ProductService : IProduct
    {

        /// <summary>
        /// 根据厂家ID，下级代理商Id 获取产品分类
        /// </summary>
        public string GetShopCategoryList(string manufacturersId, string shopAffidataId, string customerId)
        {
            // rd starts as a failure with Result unset, so every path reports failure unless the
            // success block at the end is reached.
            ReturnData rd = new ReturnData() { Message = "失败" };
            try
            {

                // The manufacturer id selects which database is read. An empty key makes the
                // method answer "mId无效" without querying.
                string dbkey = new AccountBll().GetDB(Transform.TransGuid(manufacturersId));
                if (string.IsNullOrEmpty(dbkey))
                {
                    rd.Message = "mId无效";
                    return JsonConvert.SerializeObject(rd);
                   
                }
                ProductCategoryShopDataBll productCategoryShopDataBll = new ProductCategoryShopDataBll(dbkey);


                List<productCategoryObj> returnlist = new List<productCategoryObj>();

                // All categories of the shop's customer id are loaded once. The tree is then built
                // in memory by filtering this one list on Parent, so each level rescans the whole
                // list.
                List<BraveRel.Model.ProductCategoryShopData> sourcelist = productCategoryShopDataBll.GetModelList(string.Format("CustomerId='{0}'", Transform.TransGuid(shopAffidataId)));
                // Root categories are those with Parent 0. Roots and both child levels are ordered
                // by OrderIndex.
                var moudel1 = sourcelist.Where(t => t.Parent == 0).OrderBy(t => t.OrderIndex);

                foreach (var item1 in moudel1)
                {
                    // isChild becomes true only when a third-level category exists under one of
                    // this root's second-level children. A root whose children have no children of
                    // their own reports "False".
                    bool isChild = false;
                    productCategoryObj m_lv1 = new productCategoryObj();
                    List<productCategoryObj> m_lv1menus = new List<productCategoryObj>();

                    m_lv1.id = item1.IdStr;
                    m_lv1.name = item1.Name;
                    m_lv1.levelNum = "" + item1.LevelNum;
                    // The root's release copies the stored Release flag. The lower levels instead
                    // set release to whether any category names them as parent, giving "True" or
                    // "False".
                    m_lv1.release = item1.Release + "";
                    m_lv1.categoryImg = item1.CategoryImg;
                    m_lv1.categoryPosterImg = "";
                    m_lv1.originalCategoryImg = item1.OriginalCategoryImg;
                    m_lv1.customerId = item1.CustomerId + "";



                    var moudel2 = sourcelist.Where(t => t.Parent == item1.Id).OrderBy(t => t.OrderIndex);
                    foreach (var item2 in moudel2)
                    {
                        productCategoryObj m_lv2 = new productCategoryObj();
                        List<productCategoryObj> m_lv2menus = new List<productCategoryObj>();

                        m_lv2.id = item2.IdStr;
                        m_lv2.name = item2.Name;
                        m_lv2.levelNum = "" + item2.LevelNum;
                        m_lv2.release = sourcelist.Exists(t => t.Parent == item2.Id) + "";
                        m_lv2.categoryImg = item2.CategoryImg;
                        m_lv2.categoryPosterImg = "";
                        m_lv2.originalCategoryImg = item2.OriginalCategoryImg;
                        m_lv2.customerId = item2.CustomerId + "";

                        // Third level is the deepest built, and m_lv3.menus is never assigned.
                        // Deeper categories show only through their parent's release flag.
                        var moudel3 = sourcelist.Where(t => t.Parent == item2.Id).OrderBy(t => t.OrderIndex);
                        foreach (var item3 in moudel3)
                        {
                            isChild = true;
                            productCategoryObj m_lv3 = new productCategoryObj();


                            m_lv3.id = item3.IdStr;
                            m_lv3.name = item3.Name;
                            m_lv3.levelNum = "" + item3.LevelNum;
                            m_lv3.release = sourcelist.Exists(t => t.Parent == item3.Id) + "";
                            m_lv3.categoryImg = item3.CategoryImg;
                            m_lv3.categoryPosterImg = "";
                            m_lv3.originalCategoryImg = item3.OriginalCategoryImg;
                            m_lv3.customerId = item3.CustomerId + "";


                            m_lv2menus.Add(m_lv3);
                        }

                        m_lv2.menus = m_lv2menus;
                        m_lv1menus.Add(m_lv2);
                    }

                    // Booleans and numbers are concatenated with "", so they travel as strings in
                    // the JSON.
                    m_lv1.isChild = isChild + "";
                    m_lv1.menus = m_lv1menus;
                    returnlist.Add(m_lv1);
                }
                rd.Result = true;
                rd.Message = "成功";
                rd.ReturnObj = returnlist;

            }
            catch (Exception ex)
            {
                // On an exception Result stays unset and ReturnObj stays empty, but a JSON body is
                // still returned.
                rd.Message = "调用异常";
                ExceptionHandler.HandleException(ex);
            }

            return JsonConvert.SerializeObject(rd);

        }


        /// <summary>
        /// 根据条件获取素材库Json
        /// </summary>
        /// <param name="mid">厂家Id 作为访问库的Key</param>
        /// <param name="cid">客户Id</param>
        /// <param name="pagesize">每页显示记录数</param>
        /// <param name="pageindex">当前页码</param>
        /// <returns>返回Json</returns>
 
        public string GetMaterialLibraryList(string mid, string cid, int pagesize, int pageindex)
        {
            // This uses GetDbName rather than GetDB. This call and the id conversions sit outside
            // the try block, so any exception they raise reaches the caller.
            var dbKey = new AccountBll().GetDbName(Transform.TransGuid(mid));
            Guid customerId = Transform.TransGuid(cid);
            MaterialLibraryBll materialLibraryBll = new MaterialLibraryBll(dbKey);
            string Order = "[UpdateTime] DESC";
            // Only released materials of this customer whose State equals the integer of
            // MaterialStateEnum.passCheck match.
            string where = string.Format(" CustomerId='{0}' and State='{1}' and Release=1", customerId, (int)MaterialStateEnum.passCheck);
            List<Model.MaterialLibrary> Materials = new List<Model.MaterialLibrary>();
            int totalcount = 0;
            try
            {
                // The query is paged with the newest UpdateTime first. totalcount receives the
                // match count across all pages.
                Materials = materialLibraryBll.GetModelList(where, Order, pagesize, pageindex, out totalcount);
                // The folder prefix uses the raw mid and cid strings, followed by the
                // AttachmentCategory.FlashUpLoad value.
                string path = string.Format(@"{0}/{1}/{2}", mid, cid, AttachmentCategory.FlashUpLoad);
                foreach (var mode in Materials)
                {
                    var filepath = mode.CompositePath;
                    if (!string.IsNullOrEmpty(filepath))
                    {
                        // Example: with prefix P, material Id 7 and CompositePath "a.png",
                        // ImagePath becomes "P/7/a.png". Materials without a CompositePath keep
                        // the ImagePath they were loaded with.
                        string fpath = string.Format(@"{0}/{1}/{2}", path, mode.Id, filepath);
                        mode.ImagePath = fpath;
                    }
                    // The total is copied onto every row so the client can read it from any item.
                    // An empty page therefore carries no total.
                    mode.RecordCount = totalcount;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed. If the query threw, the caller gets an empty
                // JSON array with no error indication.
                ExceptionHandler.HandleException(ex.Message + ex.StackTrace.ToString());
            }
            return JsonConvert.SerializeObject(Materials);
        }

        /// <summary>
        /// 获取是否前端使用代理价
        /// </summary>
        public string GetSystemIsAllowPriceName(string dbkey, string ManufacturersId)
        {
            // This fixes the setting code to "AllowPriceName".
            return GetSystemSettingBll(dbkey, "AllowPriceName", ManufacturersId);
        }

        /// <summary>
        /// 获取full数据
        /// </summary>
        public string GetSystemSettingBll(string dbkey, string code, string ManufacturersId)
        {
            SystemSettingBll settingBll = new SystemSettingBll(dbkey);
            Model.SystemSetting systemSetting = new Model.SystemSetting();
            ReturnData rd = new ReturnData();

            // Only "AllowPriceName" and "AllowReceiveTime" are recognised; any other code returns
            // an unpopulated SystemSetting. Guid.Parse throws FormatException on a malformed
            // ManufacturersId, and nothing here catches it.
            if (code == "AllowPriceName")
            {
                systemSetting = settingBll.GetSettingByCode("AllowPriceName", Guid.Parse(ManufacturersId));
                // Value2 is overwritten with PriceName's result, so one object carries both the
                // switch and the price name.
                systemSetting.Value2 = settingBll.PriceName(Guid.Parse(ManufacturersId));
            }

            if (code == "AllowReceiveTime")
            {
                systemSetting = settingBll.GetSettingByCode("AllowReceiveTime", Guid.Parse(ManufacturersId));
            }
            // Only ReturnObj is set. Result and Message keep their ReturnData defaults.
            rd.ReturnObj = systemSetting;
            return JsonConvert.SerializeObject(rd);
        }


        /// <summary>
        /// This finds the product id that matches a spec selection among products sharing an
        /// affiliation id. On the way it can find a presale strategy, which is returned through
        /// salesPresell (or null). The where text built here is raw SQL handed to
        /// GetProductIdBySpec. SpeData and affid must not be null because Trim is called on them.
        /// </summary>
        private string GetSpecProductId(string dbkey, string SpeData, String affid, string Pid, bool IsAgencyCustomer, Guid parentId, Guid ManuId, Guid customerId, bool isSupplier, bool IsManufactor, bool IsMulite, bool isSelectSalePress, bool IsSeachNoStartSalesPresell, out SalesPresell salesPresell)
        {
            StringBuilder reWhere = new StringBuilder();
            SalesPresell rsalesPresell = null;
            if (string.IsNullOrEmpty(SpeData.Trim()))
            {
                // A blank SpeData means no spec was chosen. Pid is returned unchanged, and when
                // parentId is empty the manufacturer owns the presale.
                if (parentId == Guid.Empty)
                    parentId = ManuId;
                if (isSelectSalePress)
                {
                    // Example: when IsSeachNoStartSalesPresell is false, both lists hold only ing.
                    // When it is true, both lists hold ing and noStart.
                    List<int> counttype = !IsSeachNoStartSalesPresell ? new List<int>() { (int)(TimeStatusEnum.ing) } : new List<int>() { (int)(TimeStatusEnum.ing), (int)(TimeStatusEnum.noStart) };
                    List<int> listsytemtype = !IsSeachNoStartSalesPresell ? new List<int>() { (int)(SalesPresellTypeEnum.ing) } : new List<int>() { (int)(SalesPresellTypeEnum.ing), (int)(SalesPresellTypeEnum.noStart) };
                    rsalesPresell = new SalesPresellBll(dbkey).GetStartSalesPresell(parentId, customerId, Transform.TransInt64(Pid), counttype, ApplyToEnum.red, listsytemtype, IsManufactor);
                }
                salesPresell = rsalesPresell;
                return Pid;
            }

            if (string.IsNullOrEmpty(affid.Trim()))
            {
                // Without an affiliation id, the id is read from product Pid. The lookups below
                // search the products sharing that AffiliationId.
                affid = new ProductDataBll(dbkey).GetModel(Transform.TransInt64(Pid)).AffiliationId;
            }
            // Quotes are doubled because affid sits inside a quoted SQL literal in every where
            // clause below.
            affid = (affid ?? "").Replace("'", "''");
            List<ProductSpecData> specdata = new List<ProductSpecData>();
            // Only a spec string containing a comma is parsed. Without one, specdata stays empty.
            if (SpeData.Contains(','))
            {
                specdata = GetSepcList(SpeData);
            }
            // Non-supplier path: an agency customer is limited to rows whose CustomerId is
            // parentId. Every clause checks dbo.fun_isCanSee for the manufacturer, product and
            // customer.
            if (!isSupplier)
            {
                if (isSelectSalePress)
                {
                    if (IsAgencyCustomer)
                    {
                        reWhere.Append(string.Format(" affiliationId='{0}' AND [CustomerId]='{1}'   AND dbo.fun_isCanSee('{2}',[ProductId],'{3}')=1 and   [Release]=1 ", affid, parentId, ManuId, customerId));
                    }
                    else
                    {
                        reWhere.Append(string.Format(" affiliationId='{0}' and  [Release]=1 AND dbo.fun_isCanSee('{1}',[ProductId],'{2}')=1 ", affid, ManuId, customerId));
                    }
                    rsalesPresell = CheckProductSalePress(dbkey, specdata, IsAgencyCustomer, parentId, customerId, reWhere.ToString(), false, IsSeachNoStartSalesPresell);
                }
                // The presale probe leaves out [IsPutaway]=1, so a variant not on shelf can match
                // through its presale. Without a presale, the clause is rebuilt to require
                // IsPutaway.
                if (rsalesPresell == null)
                {
                    reWhere.Remove(0, reWhere.Length);
                    if (IsAgencyCustomer)
                    {
                        reWhere.Append(string.Format(" affiliationId='{0}' AND [CustomerId]='{1}' and  [IsPutaway]=1  AND [Release]=1 AND dbo.fun_isCanSee('{2}',[ProductId],'{3}')=1 ", affid, parentId, ManuId, customerId));
                    }
                    else
                    {
                        reWhere.Append(string.Format(" affiliationId='{0}' and  [IsPutaway]=1  AND [Release]=1 AND dbo.fun_isCanSee('{1}',[ProductId],'{2}')=1 ", affid, ManuId, customerId));
                    }

                }
            }
            else
            {
                // Manufacturer with IsMulite: ManuId owns the presale, the clause never gains
                // [IsPutaway]=1, and the final lookup runs as non-agency. Supplier clauses never
                // use fun_isCanSee.
                if (IsManufactor && IsMulite)
                {
                    reWhere.Append(string.Format("   affiliationId='{0}' and  [Release]=1  ", affid));
                    if (isSelectSalePress)
                    {
                        rsalesPresell = CheckProductSalePress(dbkey, specdata, IsAgencyCustomer, ManuId, customerId, reWhere.ToString(), true, IsSeachNoStartSalesPresell);

                    }
                    IsAgencyCustomer = false;
                }
                else
                {
                    // Other suppliers probe under parentId. Without a hit, the clause requires
                    // [IsPutaway]=1, and the final lookup runs in agency mode.
                    if (isSelectSalePress)
                    {
                        reWhere.Append(string.Format("   affiliationId='{0}'   AND [Release]=1  ", affid));
                        rsalesPresell = CheckProductSalePress(dbkey, specdata, IsAgencyCustomer, parentId, customerId, reWhere.ToString(), true, IsSeachNoStartSalesPresell);
                    }
                    if (rsalesPresell == null)
                    {
                        reWhere.Remove(0, reWhere.Length);
                        reWhere.Append(string.Format("   affiliationId='{0}' and  [IsPutaway]=1  AND [Release]=1  ", affid));
                    }
                    IsAgencyCustomer = true;
                }
            }
            salesPresell = rsalesPresell;
            // The final lookup uses whichever where text survived the branches above. When a
            // presale was found, that is the presale probe's clause.
            return new ProductDataBll(dbkey).GetProductIdBySpec(specdata, IsAgencyCustomer, reWhere.ToString());
        }


        /// <summary>
        /// This follows the same flow as GetSpecProductId, but no clause here uses dbo.fun_isCanSee
        /// or [IsPutaway]=1. Visibility and shelf state therefore do not restrict the match.
        /// string.Format ignores the extra arguments because the formats reference only {0} and
        /// {1}.
        /// </summary>
        private string GetSpecProductId2(string dbkey, string SpeData, String affid, string Pid, bool IsAgencyCustomer, Guid parentId, Guid ManuId, Guid customerId, bool isSupplier, bool IsManufactor, bool IsMulite, bool isSelectSalePress, bool IsSeachNoStartSalesPresell, out SalesPresell salesPresell)
        {
            StringBuilder reWhere = new StringBuilder();
            SalesPresell rsalesPresell = null;
            if (string.IsNullOrEmpty(SpeData.Trim()))
            {
                if (parentId == Guid.Empty)
                    parentId = ManuId;
                if (isSelectSalePress)
                {

                    var counttype = new List<int> { (int)(TimeStatusEnum.ing) };
                    var listsytemtype = new List<int> { (int)(SalesPresellTypeEnum.ing) };
                    // The status lists match GetSpecProductId's, built by replacement instead of a
                    // conditional expression.
                    if (IsSeachNoStartSalesPresell)
                    {
                        counttype = new List<int> { (int)(TimeStatusEnum.ing), (int)(TimeStatusEnum.noStart) };
                        listsytemtype = new List<int> { (int)(SalesPresellTypeEnum.ing), (int)(SalesPresellTypeEnum.noStart) };
                    }
                    rsalesPresell = new SalesPresellBll(dbkey).GetStartSalesPresell(parentId, customerId, Transform.TransInt64(Pid), counttype, ApplyToEnum.red, listsytemtype, IsManufactor);
                }
                salesPresell = rsalesPresell;
                return Pid;
            }

            if (string.IsNullOrEmpty(affid.Trim()))
            {
                affid = new ProductDataBll(dbkey).GetModel(Transform.TransInt64(Pid)).AffiliationId;
            }
            affid = (affid ?? "").Replace("'", "''");
            List<ProductSpecData> specdata = new List<ProductSpecData>();
            if (SpeData.Contains(','))
            {
                specdata = GetSepcList(SpeData);
            }
            if (!isSupplier)
            {
                if (isSelectSalePress)
                {
                    if (IsAgencyCustomer)
                    {
                        reWhere.Append(string.Format(" affiliationId='{0}' AND [CustomerId]='{1}' and [Release]=1 ", affid, parentId, ManuId, customerId));
                    }
                    else
                    {
                        reWhere.Append(string.Format(" affiliationId='{0}' and [Release]=1 ", affid, ManuId, customerId));
                    }
                    rsalesPresell = CheckProductSalePress(dbkey, specdata, IsAgencyCustomer, parentId, customerId, reWhere.ToString(), false, IsSeachNoStartSalesPresell);
                }

                // The fallback clause is identical to the presale probe's clause. It mainly
                // matters when isSelectSalePress was false and nothing had been built.
                if (rsalesPresell == null)
                {
                    reWhere.Remove(0, reWhere.Length);
                    if (IsAgencyCustomer)
                    {
                        reWhere.Append(string.Format(" affiliationId='{0}' AND [CustomerId]='{1}' AND [Release]=1 ", affid, parentId, ManuId, customerId));
                    }
                    else
                    {
                        reWhere.Append(string.Format(" affiliationId='{0}' AND [Release]=1 ", affid, ManuId, customerId));
                    }
                }

            }
            else
            {
                if (IsManufactor && IsMulite)
                {
                    reWhere.Append(string.Format("   affiliationId='{0}' and  [Release]=1  ", affid));
                    if (isSelectSalePress)
                    {
                        rsalesPresell = CheckProductSalePress(dbkey, specdata, IsAgencyCustomer, ManuId, customerId, reWhere.ToString(), true, IsSeachNoStartSalesPresell);

                    }
                    IsAgencyCustomer = false;
                }
                else
                {
                    if (isSelectSalePress)
                    {
                        reWhere.Append(string.Format("  affiliationId='{0}' AND [Release]=1  ", affid));
                        rsalesPresell = CheckProductSalePress(dbkey, specdata, IsAgencyCustomer, parentId, customerId, reWhere.ToString(), true, IsSeachNoStartSalesPresell);
                    }
                    if (rsalesPresell == null)
                    {
                        reWhere.Remove(0, reWhere.Length);
                        reWhere.Append(string.Format("  affiliationId='{0}' AND [Release]=1  ", affid));
                    }
                    // Without a presale hit, the supplier clause is the same text either way, and
                    // the final lookup runs in agency mode.
                    IsAgencyCustomer = true;

                }
            }
            salesPresell = rsalesPresell;
            return new ProductDataBll(dbkey).GetProductIdBySpec(specdata, IsAgencyCustomer, reWhere.ToString());
        }

        /// <summary>
        /// Example: "3-17,4-22," gives items {3,17} and {4,22}, and the empty segment after the
        /// trailing comma is skipped. A segment with no dash sets only SpecNameId, and anything
        /// after a second dash is ignored.
        /// </summary>
        public List<ProductSpecData> GetSepcList(string SpeData)
        {
            List<ProductSpecData> specdata = new List<ProductSpecData>();

            string[] strsplit = SpeData.Split(',');
            for (int n = 0; n < strsplit.Length; n++)
            {
                if (strsplit[n] != "")
                {
                    string[] value = strsplit[n].Split('-');
                    if (value != null && value.Length > 0)
                    {
                        var model = new ProductSpecData();
                        if (!string.IsNullOrEmpty(value[0].ToString()))
                            model.SpecNameId = Transform.TransInt64(value[0].ToString());
                        if (value.Length > 1 && !string.IsNullOrEmpty(value[1].ToString()))
                            model.SpecValueId = Transform.TransInt64(value[1].ToString());
                        specdata.Add(model);
                    }
                }
            }
            return specdata;
        }

        /// <summary>
        /// 查询预售策略
        /// </summary>
        public SalesPresell CheckProductSalePress(string dbkey, List<ProductSpecData> specdata, bool IsAgencyCustomer, Guid parentId, Guid cid, string where, bool isSullper, bool IsSeachNoStartSalesPresell)
        {
            SalesPresell rsalesPresell = null;
            // A blank product id means no variant matched the spec selection and where text. The
            // method then returns null without querying presales.
            string productId = new ProductDataBll(dbkey).GetProductIdBySpec(specdata, IsAgencyCustomer, where);
            if (!string.IsNullOrWhiteSpace(productId))
            {
                // The status lists mirror GetSpecProductId: running presales only, or running plus
                // not-started when IsSeachNoStartSalesPresell is true. isSullper is passed through
                // as the final argument.
                rsalesPresell = IsSeachNoStartSalesPresell ? new SalesPresellBll(dbkey).GetStartSalesPresell(parentId, cid, Transform.TransInt64(productId), new List<int>() { (int)(TimeStatusEnum.ing), (int)(TimeStatusEnum.noStart) }, ApplyToEnum.red, new List<int>() { (int)(SalesPresellTypeEnum.ing), (int)(SalesPresellTypeEnum.noStart) }, isSullper) : new SalesPresellBll(dbkey).GetStartSalesPresell(parentId, cid, Transform.TransInt64(productId), new List<int>() { (int)(TimeStatusEnum.ing) }, ApplyToEnum.red, new List<int>() { (int)(SalesPresellTypeEnum.ing) }, isSullper);
            }
            return rsalesPresell;
        }

        /// <summary>
        /// 返回规值种类
        /// </summary>
        private List<object> GetSpeNameList(DataTable dt, bool isMovePutaway, string affiliationId = "", bool isAgency = false, string customerId = "", string dbkey = "")
        {
            List<object> list = new List<object>();
            Dictionary<string, string> dic = null;
            // The allowed-spec dictionary is loaded only when an affiliation id is given.
            // Otherwise dic is still null when passed to checkSpecValue.
            if (!string.IsNullOrEmpty(affiliationId))
            {
                dic = new ProductSpecDataBll(dbkey).GetCheckSpecDataList(affiliationId, customerId, isAgency, 1, isMovePutaway);///获取要商品功能的规格
            }
            if (dt != null && dt.Rows.Count > 0)
            {
                // DefaultView.ToTable yields a new table ordered by NameOrderIndex, so specs come
                // out in that order. The table must have a NameOrderIndex column.
                dt.DefaultView.Sort = "NameOrderIndex ASC";
                dt = dt.DefaultView.ToTable();
                foreach (DataRow dr in dt.Rows)
                {
                    string speValue = dr["SpecName"].ToString();
                    string specNameId = dr["specNameId"].ToString();
                    bool isAllowCustom= Transform.TransBool( dr["IsAllowCustom"].ToString());
                    // Each value row repeats its spec name, so only the first row per specNameId
                    // is kept after sorting. Rows with a blank name or id, or rejected by
                    // checkSpecValue, are skipped.
                    if (!string.IsNullOrEmpty(speValue) && !string.IsNullOrEmpty(specNameId) && CkSpecValueIsExists(list, specNameId) && checkSpecValue(dic, specNameId))
                    {
                        Spec spec = new Spec();
                        spec.id = specNameId;
                        spec.value = speValue;
                        spec.isallowcustom = isAllowCustom;
                        list.Add(spec);
                    }
                }
            }

            return list;
        }
        /// <summary>
        /// 检查规格维度值是否存在
        /// </summary>
        public bool CkSpecValueIsExists(List<object> list, string id)
        {
            // The method returns false on the first entry with the same id and true when the id is
            // absent, so true means "may add". Each element is cast to Spec, so the list may hold
            // only Spec objects.
            for (int i = 0; i < list.Count; i++)
            {
                if (((Spec)list[i]).id == id)
                {
                    return false;
                }
            }
            return true;
        }

        public string GetProductSpecDataAjax(string mid, string affidataId, string customerId, string pid, string SpecData, string affiliationproJson)
        {
            // Only Id is set before SetProductSpecData receives pm. Whatever that call sets on pm
            // is what gets serialized.
            var pm = new Model.ProductData();
            pm.Id = Transform.TransInt64(pid);
            Guid manufacturerId = Transform.TransGuid(mid);
            Guid affId= Transform.TransGuid(affidataId);
            Guid cusId= Transform.TransGuid(customerId);
            // A non-empty affiliationproJson is deserialized as a ProductData list and passed on;
            // otherwise null is passed.
            if (!string.IsNullOrEmpty(affiliationproJson))
            {
                List<Model.ProductData> list = JsonConvert.DeserializeObject<List<Model.ProductData>>(affiliationproJson);
                 SetProductSpecData(manufacturerId,affId, cusId, pm, SpecData, true, list);
            }else SetProductSpecData(manufacturerId, affId, cusId, pm, SpecData, true, null);
            return JsonConvert.SerializeObject(pm);
        }
    }
}
