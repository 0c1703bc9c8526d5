/*
 * Implements the brand, label and unit parts of the product service. Each Edit method deserializes
 * a JSON model and finds the tenant database from its manufacturer id. It treats an unknown id as
 * an insert and a known id as a rename, then checks for a duplicate name with a SQL where
 * fragment. A new item is handed to AddWithMultiLevelBulkCopy with the agency child customers, and
 * an existing one is saved. The Get methods choose a query from the customer record, the supplier
 * flag, a configured multilevel case and isEdit, then sort by OrderIndex. Failures go to
 * ExceptionHandler and are reported in the returned JSON or result instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using BraveRel.Model;
using BraveRel.BLL;
using BraveRel.Comm;
using Newtonsoft.Json;

namespace BraveRel.WebService
{
    using BrandData = BraveRel.Model.BrandData;
    using ProductLabelData = BraveRel.Model.ProductLabelData;
    using UnitData = BraveRel.Model.UnitData;
    using CustomerData = BraveRel.Model.CustomerData;

    public partial class ProductService : IProduct
    {
        #region 制造商编辑经销商品牌

        /// <summary>
        /// Creates or renames a brand and returns a serialized ReturnData. Result says whether the
        /// write succeeded, and ReturnObj holds the model that was written.
        /// </summary>
        string IProduct.EditBrand(string jsonData)
        {
            // If the input is blank or deserializes to null, this untouched ReturnData is what
            // gets serialized and returned.
            ReturnData Data = new ReturnData();
            try
            {
                if (!string.IsNullOrWhiteSpace(jsonData.Trim()))
                {
                    BrandData BD = new BrandData();
                    // Deserialization replaces the instance made on the line above, so BD holds
                    // only the fields present in the JSON.
                    BD = JsonConvert.DeserializeObject<BrandData>(jsonData);
                    // Every BLL used below is opened on the database that belongs to the request's
                    // ManufacturersId.
                    string dbName = new AccountBll().GetDbName(BD.ManufacturersId);
                    BrandDataBll BDDB = new BrandDataBll(dbName);
                    System.Text.StringBuilder where = new System.Text.StringBuilder();
                    if (BD != null)
                    {

                        bool Exist = false;
                        // The lookup by the request's Id decides the path. A missing row,
                        // including an Id that has never been saved, means a new brand. A found
                        // row means a rename.
                        BrandData model = BDDB.GetModel(BD.Id);
                        if (model == null)
                        {
                            model = new BrandData();
                            // A new brand gets a fresh id from GetRandomId, so any Id sent by the
                            // client for a new brand is not kept.
                            model.Id = GetRandomId.CreateModelId();
                            model.Name = BD.Name;
                            model.ManufacturersId = BD.ManufacturersId;
                            model.CustomerId = BD.CustomerId;
                            model.IsAgency = BD.IsAgency;
                            model.Release = true;
                            // The order index is the current maximum plus one within one scope.
                            // The scope is the CustomerId for an agency brand and the
                            // ManufacturersId for a manufacturer brand. For example, if the
                            // largest OrderIndex with that CustomerId is 7, the new brand gets 8.
                            model.OrderIndex = BDDB.GetOrderIndexMax(string.Format(" CustomerId='{0}'", BD.IsAgency ? BD.CustomerId : BD.ManufacturersId)) + 1;
                        }
                        else
                        {
                            // On an update only Name is taken from the request. IsAgency,
                            // CustomerId and the other stored fields stay as they are in the
                            // database.
                            Exist = true;
                            model.Name = BD.Name;
                        }
                        if (Exist == false)
                        {
                            // The permission check runs only when a new agency brand is being
                            // added. If it fails, the method returns at once and nothing is
                            // written.
                            if (BD.IsAgency == true && !new AccountBll().ManufacturerCheckPower(BD.ManufacturersId, 324L, null))
                            {
                                Data.Result = false;
                                Data.Message = "无新增品牌权限";
                                return JsonConvert.SerializeObject(Data);
                            }
                        }
                        where.Append(string.Format(" Name='{0}' and [Release]=1", EscapeSqlValue(BD.Name)));
                        // For an agency brand, the duplicate search covers every manufacturer
                        // brand plus this customer's own brands. For a manufacturer brand, it
                        // covers every released brand with the same name.
                        if (model.IsAgency == true)
                        {
                            where.Append(string.Format(" and ( isNull(IsAgency,0)=0 or CustomerId='{0}')", model.CustomerId));
                        }
                        // The first row that matches the name both decides whether the name is
                        // taken and, further down, chooses the wording of the error.
                        BrandData oldModel = BDDB.GetModel(where.ToString());
                        if (oldModel == null)
                        {
                            // Agency brands and renames go through this branch. Only a new
                            // manufacturer brand takes the else branch below.
                            if (BD.IsAgency == true || Exist)
                            {
                                // ReturnObj is set before the write, so the model comes back even
                                // when Result is false.
                                Data.ReturnObj = model;
                                if (!Exist)//新增经销商品牌
                                {
                                    // A new agency brand is written together with the list of
                                    // agency children found for this customer and manufacturer.
                                    List<CustomerData> custList = new CustomerDataBll(dbName).GetAgencyChild(BD.CustomerId, BD.ManufacturersId);
                                    Data.Result = BDDB.AddWithMultiLevelBulkCopy(model, custList);
                                }
                                else//更新经销商品牌
                                {
                                    Data.Result = BDDB.Save(model);
                                }
                                // A message is set only when a rename fails. A failed insert of a
                                // new agency brand returns Result false with an empty message.
                                Data.Message = Exist == true && (Data.Result == false) ? "修改品牌失败" : "";
                            }
                            else //新增制造商品牌
                            {
                                // A new manufacturer brand is also bulk-written with the child
                                // list, looked up with the request's CustomerId and
                                // ManufacturersId.
                                List<CustomerData> custList = new CustomerDataBll(dbName).GetAgencyChild(BD.CustomerId, BD.ManufacturersId);
                                Data.Result = BDDB.AddWithMultiLevelBulkCopy(model, custList);
                                Data.ReturnObj = model;
                                // On this path Exist is always false, so the message is set
                                // exactly when the insert failed.
                                Data.Message = Data.Result == false && !Exist ? "新增品牌失败" : "";
                            }

                        }
                        else
                        {
                            // The name is already in use, so nothing is written. The message
                            // depends on which kind of brand the request is and which kind already
                            // holds the name.
                            Data.Result = false;
                            string errMsg = string.Empty;
                            // Agency request: if the clashing brand is also an agency brand it is
                            // reported as existing, otherwise as already used by the manufacturer.
                            if (BD.IsAgency)
                            {
                                if (oldModel.IsAgency)
                                {
                                    errMsg = "该品牌已存在";
                                }
                                else
                                {
                                    errMsg = "该品牌名称厂家已使用";
                                }
                            }
                            else
                            {
                                // Manufacturer request: if the clashing brand is a manufacturer
                                // brand it is reported as existing, otherwise as already used by
                                // an agency.
                                if (!oldModel.IsAgency)
                                {
                                    errMsg = "该品牌已存在";
                                }
                                else
                                {
                                    errMsg = "该品牌名称经销商已使用";
                                }
                            }
                            Data.Message = errMsg;
                        }

                    }
                }
            }
            catch (Exception exp)
            {
                // After logging, the exception text becomes the message. Result keeps its default
                // value.
                ExceptionHandler.HandleException(exp);
                Data.Message = exp.Message;
            }
            return JsonConvert.SerializeObject(Data);
        }

        #endregion

        #region 通过客户Id获取品牌列表

        /// <summary>
        /// 通过客户Id获取品牌列表
        /// </summary>
        /// <param name="CustomerId"></param>
        /// <returns></returns>
        string IProduct.GetBrandList(string dbkey, string CustomerId, string manufacturersId, bool isEdit, bool isSupplier)
        {
            // This empty list is replaced by the result of GetBrandData before it is ever read.
            List<BrandData> data = new List<BrandData>();
            // The literal text "undefined" in either id is rejected. A blank CustomerId is
            // accepted only for supplier requests. Rejected input returns an empty string, not an
            // empty JSON array.
            if (string.IsNullOrEmpty(dbkey) || CustomerId == "undefined" || manufacturersId == "undefined" || (string.IsNullOrWhiteSpace(CustomerId) && !isSupplier))
            {
                return string.Empty;
            }
            data = GetBrandData(dbkey, CustomerId, manufacturersId, isEdit, isSupplier);
            // An empty list also yields an empty string, so the caller cannot tell "no brands"
            // apart from rejected input.
            if (data != null && data.Count > 0)
            {
                return JsonConvert.SerializeObject(data);
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns a trimmed copy of each visible brand for a customer, a supplier or a
        /// manufacturer. It never returns null: an empty list is returned for a missing dbkey or
        /// after a caught failure.
        /// </summary>
        public List<BrandData> GetBrandData(string dbkey, string CustomerId, string manufacturersId, bool isEdit, bool isSupplier)
        {
            // result holds the full queried models. returnData holds the projected copies that are
            // handed back to the caller.
            List<BrandData> result = null;
            List<BrandData> returnData = new List<BrandData>();
            if (string.IsNullOrEmpty(dbkey))
            {
                return returnData;
            }
            ProductPermissionBll ppbll = new ProductPermissionBll(dbkey);
            BrandDataBll bll = new BrandDataBll(dbkey);
            try
            {
                string where = string.Empty;
                // A blank CustomerId gives no customer record. An id that is not a valid Guid
                // makes Guid.Parse throw, which the catch below turns into an empty list.
                CustomerData cusData = string.IsNullOrWhiteSpace(CustomerId) ? null : new CustomerDataBll(dbkey).GetModel(System.Guid.Parse(CustomerId));
                // First case: a known customer on a non-supplier request. Brands come from the
                // customer's parent and are then passed through the permission filter.
                if (cusData != null && !isSupplier)
                {
                    // When ParentId differs from ManufacturersId, the customer sits under another
                    // customer, so that parent customer's released brands are read from the view.
                    if (cusData.ManufacturersId != cusData.ParentId)
                    {
                        // Only when the configured setting is on, the manufacturer matches the
                        // configured id, and the parent's multilevel number is 3, the view is
                        // filtered on QuarazoDataId instead of CustomerId.
                        if (SolbeLiaConfig.SolbeLiaSetting_IsSolbeLiaSetting == true
                            && SolbeLiaConfig.SolbeLiaSetting_SolbeLiaMId == cusData.ManufacturersId
                            && new CustomerDataBll(dbkey).GetMultiLevelNum(cusData.ParentId) == 3)
                        {
                            result = bll.GetListFromView(string.Format(" [QuarazoDataId]='{0}' AND [Release]=1 ", cusData.ParentId)).OrderBy(a => a.OrderIndex).ToList();
                        }
                        else
                        {
                            result = bll.GetListFromView(string.Format(" [CustomerId]='{0}' AND [Release]=1 ", cusData.ParentId)).OrderBy(a => a.OrderIndex).ToList();//因为当前客户新增的只在客户自己的产品档案显示，是没有权限的概念在里面，所以需要取上级客户的品牌
                        }
                    }
                    else
                    {
                        // When the parent is the manufacturer itself, only the manufacturer's
                        // released non-agency brands are listed.
                        result = bll.GetModelList(string.Format(" [ManufacturersId]='{0}' AND [Release]=1 and isnull(IsAgency,0)=0 ", cusData.ParentId)).OrderBy(a => a.OrderIndex).ToList();//经销商第一次登录系统
                    }
                    // Whatever list the branches above produced is narrowed by the permission
                    // rules for this customer under its own ManufacturersId.
                    result = ppbll.FilterPermissionBrand(cusData.ManufacturersId, cusData.Id, result);
                }
                else if (cusData == null)
                {
                    where = string.Format(" ManufacturersId='{0}' and Release=1 and isnull(IsAgency,0)=0", EscapeSqlValue(manufacturersId));
                    // With no customer record, the manufacturer's released non-agency brands are
                    // returned without any permission filtering.
                    result = (new BrandDataBll(dbkey)).GetModelList(where).OrderBy(a => a.OrderIndex).ToList();
                }
                else
                {
                    // Last case: a known customer on a supplier request. Here the customer's own
                    // id is used rather than its parent's.
                    if (SolbeLiaConfig.SolbeLiaSetting_IsSolbeLiaSetting == true
                     && SolbeLiaConfig.SolbeLiaSetting_SolbeLiaMId == cusData.ManufacturersId
                     && new CustomerDataBll(dbkey).GetMultiLevelNum(cusData.Id) == 3)
                    {
                        result = bll.GetListFromView(string.Format("[QuarazoDataId]='{0}' AND [Release]=1", cusData.Id)).OrderBy(a => a.OrderIndex).ToList();
                    }
                    else if (isEdit)
                    {
                        where = string.Format("   CustomerId='{0}'  and Release=1", cusData.Id);
                        // In edit mode, rows are read with GetModelList instead of the view, and
                        // no permission filter is applied.
                        result = (new BrandDataBll(dbkey)).GetModelList(where).OrderBy(a => a.OrderIndex).ToList();
                    }
                    else
                    {
                        // Otherwise the customer's released brands come from the view.
                        result = bll.GetListFromView(string.Format("[CustomerId]='{0}' AND [Release]=1", cusData.Id)).OrderBy(a => a.OrderIndex).ToList();
                        // The filter here uses the manufacturersId parameter, converted by
                        // TransGuid, instead of the customer's stored ManufacturersId.
                        result = ppbll.FilterPermissionBrand(Transform.TransGuid(manufacturersId), cusData.Id, result);
                    }
                }
                // If the query produced nothing, the loop is skipped and an empty list is
                // returned.
                if (result != null && result.Count > 0)
                {
                    for (int i = 0; i < result.Count; i++)
                    {
                        // Each copy carries only Id, Name, Release, IsAgency and OrderIndex. Every
                        // other field is left at its default before serialization.
                        BrandData data = new BrandData();
                        data.Id = result[i].Id;
                        data.Name = result[i].Name;
                        data.Release = result[i].Release;
                        data.IsAgency = result[i].IsAgency;
                        data.OrderIndex = result[i].OrderIndex;
                        returnData.Add(data);
                    }
                }
            }
            catch (Exception exp)
            {
                // Any failure is logged and swallowed. If it happens before the copy loop, the
                // caller receives an empty list.
                ExceptionHandler.HandleException(exp);
            }
            return returnData;
        }

        #endregion

        #region 删除标签

        /// <summary>
        /// Resolves the database from the manufacturer id mid and hands the label id, converted
        /// with TransInt64, to CheckAndDelete. The ReturnData that CheckAndDelete returns is
        /// serialized as the response.
        /// </summary>
        string IProduct.DeleteLabel(string mid, string labelId)
        {
            ReturnData Data = new ReturnData();
            try
            {
                // A whitespace-only labelId skips the delete and returns a default ReturnData.
                if (!string.IsNullOrWhiteSpace(labelId.Trim()))
                {
                    string dbName = new AccountBll().GetDbName(Guid.Parse(mid));
                    Data = new ProductLabelDataBll(dbName).CheckAndDelete(Transform.TransInt64(labelId));
                }
            }
            catch (Exception exp)
            {
                // A failure, such as a mid that is not a valid Guid, is logged. The response then
                // carries whatever Data held at that point.
                ExceptionHandler.HandleException(exp);
            }
            return JsonConvert.SerializeObject(Data);
        }

        #endregion

        #region 制造商编辑经销商标签

        /// <summary>
        /// Creates or renames a product label. It follows the same insert, permission, duplicate
        /// and bulk-write path as EditBrand, with the differences noted below.
        /// </summary>
        string IProduct.EditLabel(string jsonData)
        {
            ReturnData Data = new ReturnData();
            // The failure message is preset. It survives only for blank input, a null model or an
            // exception, because every completed path overwrites it.
            Data.Message = "编辑标签失败";
            try
            {
                if (!string.IsNullOrWhiteSpace(jsonData.Trim()))
                {
                    ProductLabelData LD = new ProductLabelData();
                    LD = JsonConvert.DeserializeObject<ProductLabelData>(jsonData);
                    string dbName = new AccountBll().GetDbName(LD.ManufacturersId);
                    ProductLabelDataBll LDDB = new ProductLabelDataBll(dbName);
                    System.Text.StringBuilder where = new System.Text.StringBuilder();
                    if (LD != null)
                    {
                        bool Exist = false;
                        ProductLabelData model = LDDB.GetModel(LD.Id);
                        if (model == null)
                        {
                            model = new ProductLabelData();
                            model.Id = GetRandomId.CreateModelId();
                            model.Release = true;
                            model.Name = LD.Name;
                            model.ManufacturersId = LD.ManufacturersId;
                            model.CustomerId = LD.CustomerId;
                            model.IsAgency = LD.IsAgency;
                            // The order index is the maximum plus one within the CustomerId scope,
                            // as with brands. For example, a maximum of 3 gives the new label 4.
                            model.OrderIndex = LDDB.GetOrderIndexMax(string.Format(" CustomerId='{0}'", LD.IsAgency ? LD.CustomerId : LD.ManufacturersId)) + 1;
                        }
                        else
                        {
                            Exist = true;
                            model.Name = LD.Name;
                        }
                        if (Exist == false)
                        {
                            // A new agency label needs the same manufacturer permission check as a
                            // new agency brand. If it fails, the method returns before any write.
                            if (LD.IsAgency == true && !new AccountBll().ManufacturerCheckPower(LD.ManufacturersId, 324L, null))
                            {
                                Data.Result = false;
                                Data.Message = "无新增标签权限";
                                return JsonConvert.SerializeObject(Data);
                            }
                        }
                        where.Append(string.Format(" Name='{0}' and Release=1 ", EscapeSqlValue(LD.Name)));
                        // The agency scope clause uses the CustomerId sent in the request, not the
                        // one stored on the model.
                        if (model.IsAgency == true)
                        {
                            where.Append(string.Format(" and ( isNull(IsAgency,0)=0 or CustomerId='{0}')", LD.CustomerId));
                        }
                        // oldModel is fetched only to choose the error wording. The same where
                        // text is run again through Exists to decide whether the name is free.
                        ProductLabelData oldModel = LDDB.GetModel(where.ToString());
                        if (LDDB.Exists(where.ToString()) == false)
                        {
                            if (LD.IsAgency == true || Exist)
                            {
                                if (!Exist)//新增经销商标签
                                {
                                    // The child list is looked up from the model's ids. For a new
                                    // label these match the request.
                                    List<CustomerData> custList = new CustomerDataBll(dbName).GetAgencyChild(model.CustomerId, model.ManufacturersId);
                                    Data.Result = LDDB.AddWithMultiLevelBulkCopy(model, custList);
                                }
                                else//更新经销商标签
                                {
                                    Data.Result = LDDB.Save(model);
                                }
                                // Here ReturnObj is set after the write. It is still returned even
                                // when Result is false.
                                Data.ReturnObj = model;
                                Data.Message = Exist == true && (Data.Result == false) ? "修改标签失败" : "";
                            }
                            else //新增制造商标签
                            {
                                Data.ReturnObj = model;
                                List<CustomerData> custList = new CustomerDataBll(dbName).GetAgencyChild(model.CustomerId, model.ManufacturersId);
                                Data.Result = LDDB.AddWithMultiLevelBulkCopy(model, custList);
                                Data.Message = Data.Result == false && !Exist ? "新增标签失败" : "";
                            }

                        }
                        else
                        {
                            Data.Result = false;
                            string errMsg = string.Empty;
                            // The wording depends on the model's IsAgency flag, which for a rename
                            // is the stored value rather than the one in the request.
                            if (model.IsAgency)
                            {
                                if (oldModel.IsAgency)
                                {
                                    errMsg = "该标签已存在";
                                }
                                else
                                {
                                    errMsg = "该标签厂家已使用";
                                }
                            }
                            else
                            {
                                if (!oldModel.IsAgency)
                                {
                                    errMsg = "该标签已存在";
                                }
                                else
                                {
                                    errMsg = "该标签名称经销商已使用";
                                }
                            }
                            Data.Message = errMsg;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Unlike EditBrand, the exception text is not copied into the response, so the
                // preset failure message is returned.
                ExceptionHandler.HandleException(exp);
            }
            return JsonConvert.SerializeObject(Data);
        }
        #endregion

        #region 通过客户Id获取标签列表

        /// <summary>
        /// 通过客户Id获取标签列表
        /// </summary>
        /// <param name="CustomerId"></param>
        /// <returns></returns>
        string IProduct.GetLabelList(string dbkey, string CustomerId, string manufacturersId, bool isEdit, bool isSupplier)
        {
            List<ProductLabelData> data = new List<ProductLabelData>();
            // Unlike the brand list, a manufacturersId of "undefined" is not rejected here. A
            // blank CustomerId is still allowed only for suppliers.
            if (string.IsNullOrEmpty(dbkey) || CustomerId == "undefined" || (string.IsNullOrWhiteSpace(CustomerId) && !isSupplier))
            {
                return string.Empty;
            }
            data = GetProductLabelData(dbkey, CustomerId, manufacturersId, isEdit, isSupplier);
            // An empty result is returned as an empty string, not as "[]".
            if (data != null && data.Count > 0)
            {
                return JsonConvert.SerializeObject(data);
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns a trimmed copy of each label visible to a customer, supplier or manufacturer. It
        /// follows GetBrandData closely, and an empty list stands for both "no labels" and a caught
        /// failure.
        /// </summary>
        public List<ProductLabelData> GetProductLabelData(string dbkey, string CustomerId, string manufacturersId, bool isEdit, bool isSupplier)
        {
            List<ProductLabelData> result = null;
            List<ProductLabelData> returnData = new List<ProductLabelData>();
            if (string.IsNullOrEmpty(dbkey))
            {
                return returnData;
            }
            ProductPermissionBll ppbll = new ProductPermissionBll(dbkey);
            ProductLabelDataBll labelDataBll = new ProductLabelDataBll(dbkey);
            try
            {
                string where = string.Empty;
                // An id that is not a valid Guid throws in Guid.Parse. The catch below then leaves
                // the returned list empty.
                CustomerData cusData = string.IsNullOrWhiteSpace(CustomerId) ? null : (new CustomerDataBll(dbkey)).GetModel(System.Guid.Parse(CustomerId));
                if (cusData != null && !isSupplier)
                {
                    // The parent customer's labels are used only when the customer is under
                    // another customer and no manufacturersId was passed. Otherwise the
                    // manufacturer's non-agency labels are listed.
                    if (cusData.ManufacturersId != cusData.ParentId && string.IsNullOrEmpty(manufacturersId))
                    {

                        // Same configured three-level case as for brands, checked on the parent's
                        // multilevel number.
                        if (SolbeLiaConfig.SolbeLiaSetting_IsSolbeLiaSetting == true
                           && SolbeLiaConfig.SolbeLiaSetting_SolbeLiaMId == cusData.ManufacturersId
                            && new CustomerDataBll(dbkey).GetMultiLevelNum(cusData.ParentId) == 3)
                        {
                            // In that case the view query is also limited to agency labels
                            // (IsAgency=1), which the brand version does not do.
                            result = labelDataBll.GetListFromView(string.Format(" QuarazoDataId='{0}'  and Release=1 and isnull(IsAgency,0)=1", cusData.ParentId)).OrderBy(a => a.OrderIndex).ToList();
                        }
                        else
                        {
                            result = labelDataBll.GetListFromView(string.Format(" CustomerId='{0}'  and Release=1 ", cusData.ParentId)).OrderBy(a => a.OrderIndex).ToList();
                        }
                    }
                    else
                    {
                        result = (new ProductLabelDataBll(dbkey)).GetModelList(string.Format(" [ManufacturersId]='{0}' AND [Release]=1 and isnull(IsAgency,0)=0 ", cusData.ParentId)).OrderBy(a => a.OrderIndex).ToList();//经销商第一次登录系统
                    }
                    // The list from either branch is filtered by the customer's label permissions
                    // under its own ManufacturersId.
                    result = ppbll.FilterPermissionLabel(cusData.ManufacturersId, cusData.Id, result);
                }
                else if (cusData == null)
                {
                    where = string.Format(" ManufacturersId='{0}' and Release=1 and isnull(IsAgency,0)=0", EscapeSqlValue(manufacturersId));
                    // With no customer record, the manufacturer's released non-agency labels are
                    // returned without any permission filter.
                    result = (new ProductLabelDataBll(dbkey)).GetModelList(where).OrderBy(a => a.OrderIndex).ToList();
                }
                else
                {
                    // Supplier request for a known customer: the same three cases as for brands,
                    // keyed on the customer's own id.
                    if (SolbeLiaConfig.SolbeLiaSetting_IsSolbeLiaSetting == true
                      && SolbeLiaConfig.SolbeLiaSetting_SolbeLiaMId == cusData.ManufacturersId
                      && new CustomerDataBll(dbkey).GetMultiLevelNum(cusData.Id) == 3)
                    {
                        result = labelDataBll.GetListFromView(string.Format("[QuarazoDataId]='{0}' AND [Release]=1", cusData.Id)).OrderBy(a => a.OrderIndex).ToList();
                    }
                    else if (isEdit)
                    {
                        where = string.Format("   CustomerId='{0}' and Release=1 ", cusData.Id);
                        // Edit mode reads the table directly and skips the permission filter.
                        result = (new ProductLabelDataBll(dbkey)).GetModelList(where).OrderBy(a => a.OrderIndex).ToList();
                    }
                    else
                    {
                        result = labelDataBll.GetListFromView(string.Format("[CustomerId]='{0}' AND [Release]=1", cusData.Id)).OrderBy(a => a.OrderIndex).ToList();
                        // The permission filter uses the converted manufacturersId parameter
                        // rather than the customer's stored value.
                        result = ppbll.FilterPermissionLabel(Transform.TransGuid(manufacturersId), cusData.Id, result);
                    }
                }
                if (result != null && result.Count > 0)
                {
                    for (int i = 0; i < result.Count; i++)
                    {
                        // Each copy carries Id, IsAgency, Name and Release only. OrderIndex is not
                        // copied, but the list is already in OrderIndex order from the sort above.
                        ProductLabelData data = new ProductLabelData();
                        data.Id = result[i].Id;
                        data.IsAgency = result[i].IsAgency;
                        data.Name = result[i].Name;
                        data.Release = result[i].Release;
                        returnData.Add(data);
                    }
                }
            }
            catch (Exception exp)
            {
                // Exceptions are logged and swallowed. The caller receives whatever labels were
                // copied before the failure, usually none.
                ExceptionHandler.HandleException(exp);
            }
            return returnData;
        }
        #endregion

        #region 删除单位
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="mid">厂家Id</param>
        /// <param name="unitId">单位Id</param>
        /// <returns>返回操作是否成功</returns>
        string IProduct.DeleteUnitData(string mid, string unitId)
        {
            // The default ReturnData is returned when unitId is blank or when an exception is
            // thrown before CheckAndDelete returns.
            ReturnData Data = new ReturnData();
            try
            {
                if (!string.IsNullOrWhiteSpace(unitId.Trim()))
                {
                    string dbName = new AccountBll().GetDbName(Guid.Parse(mid));
                    // Delegates to UnitDataBll.CheckAndDelete with the id converted by TransInt64.
                    // The ReturnData it gives back becomes the whole response.
                    Data = new UnitDataBll(dbName).CheckAndDelete(Transform.TransInt64(unitId));
                }
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
            }
            return JsonConvert.SerializeObject(Data);
        }
        #endregion

        #region 编辑单位数据
        /// <summary>
        /// 编辑单位(制造商->单位不下发)
        /// </summary>
        /// <param name="jsonData"></param>
        /// <returns></returns>
        string IProduct.EditUnitData(string jsonData)
        {
            // Two BLL types are used. BraveRel.BLL.UnitData does the lookup, the Exists check and
            // the Save, while UnitDataBll computes the order index and does the bulk insert.
            ReturnData Data = new ReturnData();
            try
            {
                if (!string.IsNullOrWhiteSpace(jsonData.Trim()))
                {
                    UnitData UD = new UnitData();
                    UD = JsonConvert.DeserializeObject<UnitData>(jsonData);
                    string dbName = new AccountBll().GetDbName(UD.ManufacturersId);
                    BraveRel.BLL.UnitData UDB = new BraveRel.BLL.UnitData(dbName);
                    System.Text.StringBuilder where = new System.Text.StringBuilder();
                    if (UD != null)
                    {
                        bool Exist = false;
                        // As with brands and labels, no stored row for the request's Id means a
                        // new unit. A found row means only its Name is replaced.
                        UnitData model = UDB.GetModel(UD.Id);
                        if (model == null)
                        {
                            model = new UnitData();
                            model.Id = GetRandomId.CreateModelId();
                            model.Release = true;
                            model.Name = UD.Name;
                            model.ManufacturersId = UD.ManufacturersId;
                            model.CustomerId = UD.CustomerId;
                            model.IsAgency = UD.IsAgency;
                            // The order index is the maximum plus one within the CustomerId scope.
                            // For example, a maximum of 10 gives the new unit 11.
                            model.OrderIndex = new UnitDataBll(dbName).GetOrderIndexMax(string.Format(" CustomerId='{0}'", UD.IsAgency ? UD.CustomerId : UD.ManufacturersId)) + 1;
                        }
                        else
                        {
                            Exist = true;
                            model.Name = UD.Name;
                        }
                        if (Exist == false)
                        {
                            // A new agency unit is refused, with an early return, when the
                            // manufacturer permission check fails.
                            if (UD.IsAgency == true && !new AccountBll().ManufacturerCheckPower(UD.ManufacturersId, 324L, null))
                            {
                                Data.Result = false;
                                Data.Message = "无新增单位权限";
                                return JsonConvert.SerializeObject(Data);
                            }
                        }
                        // Unlike brands and labels, the unit duplicate check ignores Release, so
                        // unreleased units with the same name also count as duplicates.
                        if (!Exist)
                        {
                            // A new manufacturer unit must be unique by name across the whole
                            // table. A new agency unit only needs to be unique among that
                            // customer's rows.
                            if (!UD.IsAgency)
                            {
                                where.Append(string.Format(" Name='{0}'", EscapeSqlValue(UD.Name)));
                            }
                            else
                            {
                                where.Append(string.Format(" Name='{0}' and CustomerId='{1}'", EscapeSqlValue(UD.Name), UD.CustomerId));
                            }
                        }
                        else
                        {
                            // On a rename the row's own Id is excluded. Renaming unit 5 to the
                            // name it already has therefore finds no other row and goes ahead with
                            // the save.
                            if (!UD.IsAgency)
                            {
                                where.Append(string.Format(" Name='{0}' and Id <>'{1}'", EscapeSqlValue(UD.Name), UD.Id));
                            }
                            else
                            {
                                where.Append(string.Format(" Name='{0}' and Id <>'{1}' and CustomerId='{2}'", EscapeSqlValue(UD.Name), UD.Id, UD.CustomerId));
                            }
                        }
                        // When the name is free, the write follows the same split as for brands:
                        // agency items and renames here, new manufacturer units in the else
                        // branch.
                        if (UDB.Exists(where.ToString()) == false)
                        {
                            if (UD.IsAgency == true || Exist)
                            {
                                Data.ReturnObj = model;
                                if (!Exist)//新增经销商单位
                                {
                                    List<CustomerData> custList = new CustomerDataBll(dbName).GetAgencyChild(model.CustomerId, model.ManufacturersId);
                                    // New agency units are bulk-written together with the agency
                                    // children of the unit's customer.
                                    Data.Result = new UnitDataBll(dbName).AddWithMultiLevelBulkCopy(model, custList);
                                }
                                else//更新经销商单位
                                {
                                    Data.Result = UDB.Save(model);
                                }
                                // A message is set only when a rename fails. A failed new agency
                                // unit returns Result false with an empty message.
                                Data.Message = Exist == true && (Data.Result == false) ? "修改单位失败" : "";
                            }
                            else //新增制造商单位
                            {
                                Data.ReturnObj = model;
                                List<CustomerData> custList = new CustomerDataBll(dbName).GetAgencyChild(model.CustomerId, model.ManufacturersId);
                                // New manufacturer units are written the same way, using the child
                                // list of the request's CustomerId.
                                Data.Result = new UnitDataBll(dbName).AddWithMultiLevelBulkCopy(model, custList);
                                Data.Message = Data.Result == false && !Exist ? "新增单位失败" : "";
                            }
                        }
                        else
                        {
                            // Every duplicate case shares one message, because the unit check does
                            // not look at the clashing row's IsAgency flag.
                            Data.Result = false;
                            Data.Message = "该单位已存在";
                        }

                    }
                }
            }
            catch (Exception exp)
            {
                // The fixed save-failure message replaces the exception text. The exception itself
                // is logged on the next line.
                Data.Message = "保存失败";
                ExceptionHandler.HandleException(exp);
            }
            return JsonConvert.SerializeObject(Data);
        }
        #endregion

        #region 通过厂家Id和经销商Id获取单位信息
        /// <summary>
        /// 通过厂家键值获取经销商对应单位
        /// </summary>
        /// <param name="manufacturersId">厂家键值</param>
        /// <returns>单位模型列表(Json格式)</returns>
        string IProduct.GetUnitData(string dbkey, string manufacturersId, string quarazoDataId, bool isEdit)
        {
            // Only manufacturersId and dbkey are checked. This method has no try block, so an
            // invalid quarazoDataId or a query error reaches the caller as an exception.
            if (string.IsNullOrEmpty(manufacturersId) || string.IsNullOrEmpty(dbkey))
            {
                return string.Empty;
            }
            List<UnitData> resultData = new List<UnitData>();
            // quarazoDataId is looked up as a customer id. If no record is found, the
            // manufacturer's own units are listed.
            CustomerData cusData = new CustomerDataBll(dbkey).GetModel(System.Guid.Parse(quarazoDataId));
            if (cusData == null)
            {
                // The manufacturer's released non-agency units, sorted by OrderIndex.
                resultData = new UnitDataBll(dbkey).GetModelList(string.Format("   ManufacturersId='{0}' and Release=1 and isnull(IsAgency,0)=0", EscapeSqlValue(manufacturersId))).OrderBy(a => a.OrderIndex).ToList();
                if (resultData != null && resultData.Count > 0)
                {
                    return JsonConvert.SerializeObject(resultData);
                }
            }
            else
            {
                string where = string.Empty;
                // In the configured three-level case for this customer, only its own released
                // agency units are listed.
                if (SolbeLiaConfig.SolbeLiaSetting_IsSolbeLiaSetting == true
                     && SolbeLiaConfig.SolbeLiaSetting_SolbeLiaMId == cusData.ManufacturersId
                     && new CustomerDataBll(dbkey).GetMultiLevelNum(cusData.Id) == 3)
                {
                    where = string.Format("  CustomerId='{0}' and Release=1 and isnull(IsAgency,0)=1 ", cusData.Id);
                }
                else
                {
                    where = string.Format("   (CustomerId='{0}' or  CustomerId='{1}')  and Release=1 ", cusData.Id, cusData.ManufacturersId);
                    // By default the customer's released units are listed together with rows whose
                    // CustomerId equals the manufacturer id. Edit mode replaces this with the
                    // customer's agency units, regardless of Release.
                    if (isEdit)
                    {
                        where = string.Format("   CustomerId='{0}'  and IsAgency=1 ", cusData.Id);
                    }
                }
                // Units are not passed through any permission filter, and the full models are
                // serialized without trimming fields.
                resultData = new UnitDataBll(dbkey).GetModelList(where).OrderBy(a => a.OrderIndex).ToList();
                if (resultData != null && resultData.Count > 0)
                {
                    return JsonConvert.SerializeObject(resultData);
                }
            }
            // A lookup that found nothing returns an empty string in both branches.
            return string.Empty;
        }
        #endregion
    }
}
