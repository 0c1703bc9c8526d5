/*
 * Web service operations for product spec values and multi-spec products. Each operation builds a
 * ReturnData, works through BLL classes opened on the given dbkey, and returns the ReturnData
 * serialized as JSON. Most operations check a permission code through Account.isCheckPower before
 * touching data. InsertProductData does most of the work. It parses a View_Product, clears rows
 * already stored under the product's affiliation id, and builds in-memory lists of products, spec
 * names, spec values, name/value links, custom items and customer or level pricing. It writes
 * names and values first, then saves products and links through ProductDataBll.Save, and writes
 * the remaining lists only if that save succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Comm;
using Newtonsoft.Json;
using BraveRel.Model;

namespace BraveRel.WebService
{
    public partial class ProductService : IProduct
    {
        #region 修改属性值
        /// <summary>
        /// Parses jsonData as a list of ProductSpecData and, for each entry, loads the
        /// ProductSpecValue named by SpecValueId, replaces its Value and updates it. Entries whose
        /// id matches no row are skipped. Result ends up holding the outcome of the last row that
        /// was found and updated. A null or empty jsonData skips all work and returns the preset
        /// failure message.
        /// </summary>
        string IProduct.UpdateSpecValue(string dbkey, string pid, string jsonData, string sysUserId)
        {
            ReturnData returnResult = new ReturnData();
            // The failure message is set up front, so a permission refusal, an exception or an
            // empty payload all return it unless something later overwrites it.
            returnResult.Message = "操作失败";
            try
            {
                Account ac = new Account();
                // The permission check runs before any parsing, so a refused caller gets only the
                // permission message and nothing is read or written.
                if (!ac.isCheckPower(dbkey, sysUserId, 30101))
                {
                    returnResult.Message = "没有该操作权限";
                    return JsonConvert.SerializeObject(returnResult);
                }
                if (!string.IsNullOrEmpty(jsonData))
                {
                    BLL.ProductSpecValue psvBll = new BLL.ProductSpecValue(dbkey);
                    List<ProductSpecData> plist = JsonConvert.DeserializeObject<List<ProductSpecData>>(jsonData);
                    foreach (ProductSpecData psd in plist)
                    {
                        ProductSpecValue psves = psvBll.GetModel(psd.SpecValueId);
                        if (psves != null)
                        {
                            psves.Value = psd.Value;
                            returnResult.Result = psvBll.Update(psves);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Parse and update exceptions are handed to ExceptionHandler and swallowed. Rows
                // updated before the failure stay updated, and the serialized result is still
                // returned.
                ExceptionHandler.HandleException(ex);
            }

            return JsonConvert.SerializeObject(returnResult);
        }
        /// <summary>
        /// Reads the rows of the ProductSpecDataBll view whose Id equals pid and whose Release flag
        /// is 1. On success it returns them in ReturnObj with Result set to true. On an exception
        /// the preset failure message is returned instead.
        /// </summary>
        string IProduct.GetProductSpecList(string dbkey, string pid,string sysUserId)
        {
            ReturnData returnResult = new ReturnData();
            returnResult.Message = "操作失败";
            try
            {
                List<ProductSpecData> psLIst = new List<ProductSpecData>();
                BLL.ProductSpecDataBll pspbBLL = new BLL.ProductSpecDataBll(dbkey);
                // pid goes through EscapeSqlValue because the filter is built as text. For
                // example, pid 12'3 becomes the literal '12''3' inside the where clause.
                psLIst = pspbBLL.GetListFromView(string.Format(" Id='{0}' and Release=1 ", EscapeSqlValue(pid)));
                returnResult.Result = true;
                returnResult.ReturnObj = psLIst;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(returnResult);
        }
        #endregion

        #region 删除产品
        /// <summary>
        /// Deletes a product through ProductDataBll.CheckAndDelete, then removes its attachments.
        /// pid and ManufacturersId are parsed with long.Parse and Guid.Parse outside any try block.
        /// Malformed values therefore throw to the caller instead of coming back as a JSON failure.
        /// </summary>
        public string DeleteProduct(string dbkey, string pid,string ManufacturersId,string sysUserId)
        {
            ReturnData returnResult = new ReturnData();
            returnResult.Message = "删除失败";
            Account ac = new Account();
            if (!ac.isCheckPower(dbkey, sysUserId, 30102))
            {
                returnResult.Message = "没有该操作权限";
                return JsonConvert.SerializeObject(returnResult);
            }
            BLL.ProductDataBll bll = new BLL.ProductDataBll(dbkey);
            // CheckAndDelete returns its own ReturnData, which replaces the local one entirely, so
            // the message returned from here on comes from that call.
            returnResult = bll.CheckAndDelete(long.Parse(pid), Guid.Parse(ManufacturersId));

            #region
            // Attachments are removed only when the product delete reports success. They are
            // matched on ItemId equal to the pid text.
            if (returnResult.Result)
            {
                BLL.AttachmentData item = new BLL.AttachmentData(dbkey);
                item.DeleteByWhere(string.Format(" ItemId='{0}'", EscapeSqlValue(pid)));
            }
            #endregion
            return JsonConvert.SerializeObject(returnResult);
        }
        #endregion

      

         #region 返回随机数来标记商品
        /// <summary>
        /// Returns a new id from GetRandomId.GuidTo16String. InsertProductData falls back to the
        /// same generator when a request arrives without an affiliationId.
        /// </summary>
        public string getAffidataId()
        {
            return GetRandomId.GuidTo16String();
        }
        #endregion

        #region 添加多规格产品

        /// <summary>
        /// Saves one product, or a group of spec variants sharing one affiliation id, from a
        /// View_Product JSON payload. The flow runs in five steps: permission check, parse, delete
        /// existing rows for the affiliation, build the in-memory lists, then write them. Spec
        /// names and values are written before ProductDataBll.Save. If Save fails they are deleted
        /// again by affiliation id.
        /// </summary>
        public string InsertProductData(string dbkey, string ManufacturersId, string jsonData,string sysUserId)
        {
            ReturnData returnResult = new ReturnData();
            returnResult.Message = "保存失败";
            Account ac = new Account();
            if (!ac.isCheckPower(dbkey, sysUserId, 302))
            {
                returnResult.Message = "没有该操作权限";
                return JsonConvert.SerializeObject(returnResult);
            }
            // i numbers every spec name row in this call across all variants and is never reset. j
            // counts only distinct spec values, so values that repeat share an order index.
            int i = 0;
            int j = 0;
            BLL.ProductSpecData pSpecDataBll = new BLL.ProductSpecData(dbkey);
            BLL.ProductData pdData = new BLL.ProductData(dbkey);
            BLL.ProductCustomItemData pCustomData = new BLL.ProductCustomItemData(dbkey);
            BLL.Product_customer_mid pCusMidBll = new BLL.Product_customer_mid(dbkey);
            BLL.Product_level_mid pLevelMidBll = new BLL.Product_level_mid(dbkey);
            BLL.AttachmentDataTemp attTemp = new BLL.AttachmentDataTemp(dbkey);
            BLL.AttachmentData attBll = new BLL.AttachmentData(dbkey);
            BLL.ProductSpecName specNameBll = new BLL.ProductSpecName(dbkey);
            BLL.ProductSpecValue specValueBll = new BLL.ProductSpecValue(dbkey);
            BLL.ProductSpecDataBll specDataViewBll = new BLL.ProductSpecDataBll(dbkey);

            // Despite their labels, these two lists hold only the name and value objects built
            // earlier in this call. Lookups into them let a repeated name or value text reuse the
            // first object's Id.
            List<ProductSpecName> pspecNameList = new List<ProductSpecName>();//select 已存在的
            List<ProductSpecValue> pvalueList = new List<ProductSpecValue>();//select 已存在的

            // Everything to insert is gathered first and written after the loops. This is why the
            // Exists checks inside the loops see only rows stored before this call.
            List<ProductData> insertpdList = new List<ProductData>();//insert

            List<ProductSpecName> inspecnameList = new List<ProductSpecName>();
            List<ProductSpecValue> inspecvalueList = new List<ProductSpecValue>();
            List<ProductSpecData> inspecdataList = new List<ProductSpecData>();

            List<ProductCustomItemData> pCustomInsertList = new List<ProductCustomItemData>();
            List<Product_customer_mid> pCIMInsertList = new List<Product_customer_mid>();
            List<Product_level_mid> pLIMInsertList = new List<Product_level_mid>();
            PayService ps = new PayService();
            View_Product m = new View_Product();
            // Collects product ids as a comma-terminated string, for example "101,102,". It is
            // handed to GetProductSelectIdStr if Save fails.
            string specValueIdsStr = string.Empty;
          
                try
                {
                    // A payload that cannot be bound to View_Product returns a format or
                    // property-name error before anything is deleted.
                    m = JsonConvert.DeserializeObject<View_Product>(jsonData);
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                    returnResult.Result = false;
                    returnResult.Message = "提交的数据格式或属性名字错误";
                    return JsonConvert.SerializeObject(returnResult);
                }
                string affid = string.Empty;
                affid = m.affiliationId;//标记，关联同一个产品属性
                #region 判断如果产品存在，先到属性表中删除下然后添加
                // When a product with this affiliation id already exists for the manufacturer, the
                // call deletes all rows under that affiliation id, so a resubmission replaces the
                // earlier set rather than merging into it. Those rows are spec names, spec values,
                // spec data and products. Only the existence test includes ManufacturersId; the
                // deletes match on AffiliationId alone.
                if (pdData.Exists(string.Format(" AffiliationId='{0}' and ManufacturersId='{1}'", EscapeSqlValue(affid), EscapeSqlValue(ManufacturersId))))
                {
                    specNameBll.DeleteByWhere(string.Format(" AffiliationId='{0}'", EscapeSqlValue(affid)));
                    specValueBll.DeleteByWhere(string.Format(" AffiliationId='{0}'", EscapeSqlValue(affid)));
                    specDataViewBll.DeleteByWhere(string.Format(" AffiliationId='{0}'", EscapeSqlValue(affid)));
                    pdData.DeleteByWhere(string.Format(" AffiliationId='{0}'", EscapeSqlValue(affid)));
                }
                #endregion
                #region 加载无属性的产品
                // With no spec list the request describes a single product, whose id, code and
                // categories come straight from the payload.
                if (m.ProductSpecValueList == null)
                {
                    ProductData pd = new ProductData();
                    // The product is built only when m.Id has a non-empty string form. Otherwise
                    // the request is rejected, but the deletes above have already run by then.
                    if (!string.IsNullOrEmpty(m.Id.ToString()))
                    {
                        specValueIdsStr = specValueIdsStr + m.Id + ",";
                        // An empty affiliationId gets a fresh generated id on the product row. The
                        // local affid keeps the value taken from the request.
                        pd.AffiliationId = m.affiliationId == null || m.affiliationId == "" ? GetRandomId.GuidTo16String() : m.affiliationId;
                        pd.Id = Transform.TransInt64(m.Id);
                        pd.ProductCode = m.ProductCode;
                        pd.ManufacturersId = Transform.TransGuid(ManufacturersId);
                        pd.MarketPrice = m.MarketPrice;
                        pd.CostPrice = m.CostPrice;
                        pd.IsPutaway = m.IsPutaway;
                        pd.OrderIndex = m.OrderIndex;
                        pd.Name = m.Name;
                        pd.ModelNum = m.ModelNum;
                        pd.Barcode = m.Barcode;
                        pd.LabelId = m.LabelId;
                        pd.BrandId = m.BrandId;
                        pd.UnitId = m.UnitId;
                        pd.MultipleCategoryId = m.MultipleCategoryId;
                        pd.Description = m.Description;
                        pd.CreateTime = DateTime.Now;
                        pd.Keyword = m.Keyword;
                        // MultipleCategoryId was already set from MultipleCategoryId a few lines
                        // up. This later assignment from CategoryIdStr is the value that is
                        // stored.
                        pd.MultipleCategoryId = m.CategoryIdStr;
                        pd.Release = true;
                        insertpdList.Add(pd);
                        if (m.ProductCustomerItemDataList!=null)
                        {
                            // Custom items are numbered 1..n in payload order through ii, and each
                            // item gets a new model id.
                            int ii = 0;
                            for (int x = 0; x < m.ProductCustomerItemDataList.Count; x++)
                            {
                                ii++;
                                ProductCustomItemData pcid = new ProductCustomItemData();
                                pcid.Id = GetRandomId.CreateModelId();
                                pcid.ProductId = Transform.TransInt64(m.Id);
                                pcid.Name = m.ProductCustomerItemDataList[x].Name;
                                pcid.Value = m.ProductCustomerItemDataList[x].Value;
                                pcid.OrderIndex = ii;
                                pcid.Release = true;
                                pCustomInsertList.Add(pcid);
                            }
                        }
                        if (m.ProductCustomer_mid!=null)
                        {
                            for (int y = 0; y < m.ProductCustomer_mid.Count; y++)
                            {
                                // Exists checks only stored rows, not this list. Two entries with
                                // the same CustomerId are therefore both queued. The write pass
                                // near the end checks Exists again before each Add, so the second
                                // one is skipped.
                                if (!pCusMidBll.Exists(string.Format(" ProductId='{0}' and CustomerId='{1}' and ManufacturersId='{2}'", EscapeSqlValue(m.Id), EscapeSqlValue(m.ProductCustomer_mid[y].CustomerId), EscapeSqlValue(ManufacturersId))))
                                {
                                    Product_customer_mid pcim = new Product_customer_mid();
                                    pcim.Id = GetRandomId.CreateModelId();
                                    pcim.ProductId = Transform.TransInt64(m.Id);
                                    pcim.ManufacturersId = Guid.Parse( ManufacturersId);
                                    pcim.CustomerId = m.ProductCustomer_mid[y].CustomerId;
                                    pcim.IsOrder = m.ProductCustomer_mid[y].IsOrder;
                                    pcim.OrderPrice = m.ProductCustomer_mid[y].OrderPrice;
                                    pcim.MinOrderCount = m.ProductCustomer_mid[y].MinOrderCount;
                                    pcim.MaxOrderCount = m.ProductCustomer_mid[y].MaxOrderCount;
                                    pcim.IsAllowPriceName = m.ProductCustomer_mid[y].IsAllowPriceName;
                                    pcim.Release = true;
                                    pCIMInsertList.Add(pcim);
                                }
                            }
                        }
                        if (m.ProductLevel_mid!=null)
                        {
                            for (int z = 0; z < m.ProductLevel_mid.Count; z++)
                            {
                                if (!pLevelMidBll.Exists(string.Format(" ProductId='{0}' and LevelId='{1}' and ManufacturersId='{2}'", EscapeSqlValue(m.Id), EscapeSqlValue(m.ProductLevel_mid[z].Id), EscapeSqlValue(ManufacturersId))))
                                {
                                    Product_level_mid plm = new Product_level_mid();
                                    plm.Id = GetRandomId.CreateModelId();
                                    plm.ProductId = Transform.TransInt64(m.Id);
                                    plm.ManufacturersId = Guid.Parse( ManufacturersId);
                                    // The level link's LevelId comes from the Id of each
                                    // ProductLevel_mid entry, converted to Int64.
                                    plm.LevelId = Transform.TransInt64(m.ProductLevel_mid[z].Id);
                                    plm.IsOrder = m.ProductLevel_mid[z].IsOrder;
                                    plm.OrderPrice = m.ProductLevel_mid[z].OrderPrice;
                                    plm.MinOrderCount = m.ProductLevel_mid[z].MinOrderCount;
                                    plm.MaxOrderCount = m.ProductLevel_mid[z].MaxOrderCount;
                                    plm.IsAllowPriceName = m.ProductLevel_mid[z].IsAllowPriceName;
                                    plm.Release = true;
                                    pLIMInsertList.Add(plm);
                                }
                            }
                        }
                       
                    }
                    else
                    {
                        // This early return happens after the affiliation rows above may already
                        // have been deleted, and nothing is inserted in their place.
                        returnResult.Result = false;
                        returnResult.Message = "商品属性(Id)值不能为空";
                        return JsonConvert.SerializeObject(returnResult);
                    }
                }
                #endregion
                else
                {
                    // Each entry of ProductSpecValueList is one variant. It is turned back into
                    // text and parsed as a SpecArray, so it must be JSON carrying id and
                    // specValueList.
                    for (int t = 0; t < m.ProductSpecValueList.Count; t++)
                    {
                        SpecArray specValueModel = JsonConvert.DeserializeObject<SpecArray>(m.ProductSpecValueList[t].ToString());

                        List<pSpecData> psdataList = new List<pSpecData>();
                        for (int w = 0; w < specValueModel.specValueList.Count; w++)
                        {
                            // Each spec item of the variant is parsed the same way into a
                            // pSpecData carrying one name and one value.
                            pSpecData pspecdata = JsonConvert.DeserializeObject<pSpecData>(specValueModel.specValueList[w].ToString());
                            psdataList.Add(pspecdata);

                        }
                        string code = specValueModel.code;
                        long iid = Transform.TransInt64(specValueModel.id);
                        // iid is the product id for this variant and is reused as ProductId on
                        // every spec link, custom item and pricing row built below.
                        specValueIdsStr = specValueIdsStr + iid + ",";
                        #region 添加
                        List<ProductSpecName> myspecNameList = new List<ProductSpecName>();//每个产品批的名称 列表
                        List<ProductSpecValue> myvalueList = new List<ProductSpecValue>();//每个产品批的值 列表

                        ProductData pdt = new ProductData();
                        // If a product with this id is already stored, its affiliation id wins
                        // over the request's. Because affid is shared across loop passes, later
                        // variants and the cleanup after a failed Save use it too. Otherwise a new
                        // id is generated only while affid is still empty, so the first new
                        // variant fixes it and the others share it.
                        ProductData existingProduct = pdData.GetModel(iid);
                        if (existingProduct != null)
                        {
                            affid = existingProduct.AffiliationId;
                            pdt.AffiliationId = affid;
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(affid))
                            {
                                affid = string.IsNullOrEmpty(m.affiliationId) ? GetRandomId.GuidTo16String() : m.affiliationId;
                            }
                        }
                        pdt.Id = iid;
                        pdt.AffiliationId = affid;
                        // Every variant gets a new product code from PayService.GetNumber with the
                        // "BM" prefix. The payload's ProductCode is not used in this branch.
                        pdt.ProductCode = ps.GetNumber("BM");
                        pdt.ManufacturersId = Transform.TransGuid(ManufacturersId);
                        pdt.MarketPrice = m.MarketPrice;
                        pdt.CostPrice = m.CostPrice;
                        pdt.IsPutaway = m.IsPutaway;
                        pdt.OrderIndex = m.OrderIndex;
                        pdt.Name = m.Name;
                        pdt.ModelNum = m.ModelNum;
                        pdt.Barcode = m.Barcode;
                        pdt.CategoryId = m.CategoryId;
                        pdt.LabelId = m.LabelId;
                        pdt.BrandId = m.BrandId;
                        pdt.UnitId = m.UnitId;
                        pdt.MultipleCategoryId = m.MultipleCategoryId;
                        pdt.Description = m.Description;
                        pdt.CreateTime = DateTime.Now;
                        pdt.Release = true;
                        pdt.Keyword = m.Keyword;
                        insertpdList.Add(pdt);

                        // Builds one spec name object per spec item. Because i is never reset, two
                        // variants with two specs each get OrderIndex 1, 2, 3, 4.
                        for (int i1 = 0; i1 < psdataList.Count; i1++)
                        {
                            i++;
                            string Name = psdataList[i1].name;
                            ProductSpecName pobj = new ProductSpecName();
                            pobj.Id = GetRandomId.CreateModelId();
                            // If the same name text was already built under this affiliation in
                            // this call, its Id is reused, so both variants point to one name row.
                            ProductSpecName pobjs = pspecNameList.Where(a => a.Name == Name && a.AffiliationId == affid).FirstOrDefault();
                            if (pobjs != null)
                            {
                                pobj.Id = pobjs.Id;
                            }

                            pobj.Name = Name;
                            pobj.AffiliationId = affid;
                            pobj.OrderIndex = i;
                            pobj.Release = true;
                            // The pair is queued for a link when its name or its value is not yet
                            // stored under the affiliation. The value loop below applies the same
                            // test to the same pair. This keeps myspecNameList and myvalueList
                            // aligned index by index, which the link loop relies on.
                            if (!specNameBll.Exists(string.Format(" Name='{0}' and AffiliationId='{1}'", EscapeSqlValue(Name), EscapeSqlValue(affid))) || !specValueBll.Exists(string.Format(" Value='{0}' and AffiliationId='{1}'", EscapeSqlValue(psdataList[i1].value), EscapeSqlValue(affid))))
                            {
                                myspecNameList.Add(pobj);
                            }
                            // Every name goes into the lookup list, but only the first occurrence
                            // of a text reaches inspecnameList for insertion.
                            pspecNameList.Add(pobj);
                            if (pobjs == null)
                            {
                                inspecnameList.Add(pobj);
                            }


                        }
                        for (int i2 = 0; i2 < psdataList.Count; i2++)
                        {
                            string Value = psdataList[i2].value;
                            ProductSpecValue vobj = new ProductSpecValue();
                            vobj.Id = GetRandomId.CreateModelId();
                            // A repeated value reuses the earlier Id and OrderIndex. For example,
                            // variants Red/S and Red/M give Red index 1, S index 2, and the second
                            // Red reuses 1 while M gets 3.
                            ProductSpecValue vobjs = pvalueList.Where(a => a.Value == Value && a.AffiliationId == affid).FirstOrDefault();
                            if (vobjs != null)
                            {
                                vobj.Id = vobjs.Id;
                                vobj.OrderIndex = vobjs.OrderIndex;//同一个属性值排序 使用相同的
                            }
                            else
                            {
                                j++;
                                vobj.OrderIndex = j;
                            }
                            vobj.Value = Value;
                            vobj.AffiliationId = affid;
                            vobj.Release = true;
                            if (!specNameBll.Exists(string.Format(" Name='{0}' and AffiliationId='{1}'", EscapeSqlValue(psdataList[i2].name), EscapeSqlValue(affid))) || !specValueBll.Exists(string.Format(" Value='{0}' and AffiliationId='{1}'", EscapeSqlValue(Value), EscapeSqlValue(affid))))
                            {
                                myvalueList.Add(vobj);
                            }
                            pvalueList.Add(vobj);
                            if (vobjs == null)//如果不存在 在加
                            {
                                inspecvalueList.Add(vobj);
                            }
                        }
                        // Pairs names and values by position into ProductSpecData links for this
                        // product. A link is skipped if an identical name, value, affiliation and
                        // product row is already stored.
                        for (int i3 = 0; i3 < myspecNameList.Count; i3++)
                        {
                            ProductSpecData psd = new ProductSpecData();
                            psd.Id = GetRandomId.CreateModelId();
                            psd.ProductId = iid;
                            psd.AffiliationId = affid;
                            psd.Name = myspecNameList[i3].Name;
                            psd.Value = myvalueList[i3].Value;
                            psd.Release = true;
                            psd.SpecValueId = myvalueList[i3].Id;
                            psd.SpecNameId = myspecNameList[i3].Id;
                            if (!pSpecDataBll.Exists(string.Format("  SpecNameId='{0}' and SpecValueId='{1}' and AffiliationId='{2}' and productId='{3}'", psd.SpecNameId, psd.SpecValueId, EscapeSqlValue(affid), iid)))
                            {
                                inspecdataList.Add(psd);
                            }
                        }
                        // count restarts for each variant, so every variant gets its own copy of
                        // the custom items numbered from 1.
                        int count = 0;
                        if (m.ProductCustomerItemDataList!=null)
                        {
                            for (int c = 0; c < m.ProductCustomerItemDataList.Count; c++)
                            {
                                count++;
                                ProductCustomItemData pcid = new ProductCustomItemData();
                                pcid.Id = GetRandomId.CreateModelId();
                                pcid.ProductId = iid;
                                pcid.Name = m.ProductCustomerItemDataList[c].Name;
                                pcid.Value = m.ProductCustomerItemDataList[c].Value;
                                pcid.OrderIndex = count;
                                pcid.Release = true;
                                pCustomInsertList.Add(pcid);
                            }
                        }
                        if (m.ProductCustomer_mid!=null)
                        {
                            for (int y = 0; y < m.ProductCustomer_mid.Count; y++)
                            {
                                // As in the single-product branch, only stored rows are checked
                                // here, so duplicates inside the payload are filtered later at
                                // write time.
                                if (!pCusMidBll.Exists(string.Format(" ProductId='{0}' and CustomerId='{1}' and ManufacturersId='{2}'", iid, EscapeSqlValue(m.ProductCustomer_mid[y].CustomerId), EscapeSqlValue(ManufacturersId))))
                                {
                                    Product_customer_mid pcim = new Product_customer_mid();
                                    pcim.Id = GetRandomId.CreateModelId();
                                    pcim.ProductId = iid;
                                    pcim.ManufacturersId = Guid.Parse(ManufacturersId);
                                    pcim.CustomerId = m.ProductCustomer_mid[y].CustomerId;
                                    pcim.IsOrder = m.ProductCustomer_mid[y].IsOrder;
                                    pcim.OrderPrice = m.ProductCustomer_mid[y].OrderPrice;
                                    pcim.MinOrderCount = m.ProductCustomer_mid[y].MinOrderCount;
                                    pcim.MaxOrderCount = m.ProductCustomer_mid[y].MaxOrderCount;
                                    pcim.IsAllowPriceName = m.ProductCustomer_mid[y].IsAllowPriceName;
                                    pcim.Release = true;
                                    pCIMInsertList.Add(pcim);
                                }
                            }
                        }
                        if (m.ProductLevel_mid!=null)
                        {
                            for (int z = 0; z < m.ProductLevel_mid.Count; z++)
                            {
                                if (!pLevelMidBll.Exists(string.Format(" ProductId='{0}' and LevelId='{1}' and ManufacturersId='{2}'", iid, EscapeSqlValue(m.ProductLevel_mid[z].Id), EscapeSqlValue(ManufacturersId))))
                                {
                                    Product_level_mid plm = new Product_level_mid();
                                    plm.Id = GetRandomId.CreateModelId();
                                    plm.ProductId = iid;
                                    plm.ManufacturersId = Guid.Parse(ManufacturersId);
                                    plm.LevelId = Transform.TransInt64(m.ProductLevel_mid[z].Id);
                                    plm.IsOrder = m.ProductLevel_mid[z].IsOrder;
                                    plm.OrderPrice = m.ProductLevel_mid[z].OrderPrice;
                                    plm.MinOrderCount = m.ProductLevel_mid[z].MinOrderCount;
                                    plm.MaxOrderCount = m.ProductLevel_mid[z].MaxOrderCount;
                                    plm.IsAllowPriceName = m.ProductLevel_mid[z].IsAllowPriceName;
                                    plm.Release = true;
                                    pLIMInsertList.Add(plm);
                                }
                            }
                        }
                        
                        #endregion
                    }
                }
                // Spec names are written before Save, and each one is checked against stored rows
                // so a name already present under the affiliation is not added again.
                BLL.ProductSpecName psBll = new BLL.ProductSpecName(dbkey);
                for (int i4 = 0; i4 < inspecnameList.Count; i4++)
                {
                    ProductSpecName obj = inspecnameList[i4];
                    if (!psBll.Exists(string.Format(" Name='{0}' and AffiliationId='{1}'", EscapeSqlValue(obj.Name), EscapeSqlValue(obj.AffiliationId))))
                    {
                        psBll.Add(obj);
                    }
                }
                // Spec values follow the same pattern: any value text already stored under the
                // affiliation id is not added a second time.
                BLL.ProductSpecValue psvBll = new BLL.ProductSpecValue(dbkey);
                for (int i4 = 0; i4 < inspecvalueList.Count; i4++)
                {
                    ProductSpecValue obj = inspecvalueList[i4];
                    if (!psvBll.Exists(string.Format(" Value='{0}' and AffiliationId='{1}'", EscapeSqlValue(obj.Value), EscapeSqlValue(obj.AffiliationId))))
                    {
                        psvBll.Add(obj);
                    }
                }
                // Only products and spec links go through Save. Its ReturnData replaces the local
                // one, so its Result decides which branch runs next.
                returnResult = new BLL.ProductDataBll(dbkey).Save(insertpdList, null, null, inspecdataList, null, null, null);
                // Custom items, level pricing and customer pricing are written only after Save
                // succeeds, each in its own try block. A failure keeps Result true and leaves rows
                // written by earlier blocks in place. A later failure message overwrites an
                // earlier one, so if both custom items and customer pricing fail, the customer
                // pricing message is returned.
                if (returnResult.Result)
                {
                    returnResult.Message = "保存成功";
                    try
                    {
                        BLL.ProductCustomItemData pcidBll = new BLL.ProductCustomItemData(dbkey);
                        for (int c = 0; c < pCustomInsertList.Count; c++)
                        {
                            ProductCustomItemData obj = pCustomInsertList[c];
                            // Matching on product id and Name means a second custom item with the
                            // same name for the same product is not added.
                            if (!pcidBll.Exists(string.Format(" productId='{0}' and Name='{1}'", obj.ProductId, EscapeSqlValue(obj.Name))))
                            {
                                pcidBll.Add(obj);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        returnResult.Message = "商品基础数据保存成功，自定义属性保存失败，可修改添加自定义属性";
                    }
                    try
                    {
                        for (int z = 0; z < pLIMInsertList.Count; z++)
                        {
                            Product_level_mid obj = pLIMInsertList[z];
                            if (!pLevelMidBll.Exists(string.Format(" ProductId='{0}' and LevelId='{1}' and ManufacturersId='{2}'", obj.ProductId, obj.LevelId, obj.ManufacturersId)))
                            {
                                pLevelMidBll.Add(obj);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        returnResult.Message = "商品基础数据保存成功,指定客户级别定价保存失败";
                    }
                    try
                    {
                        BLL.Product_customer_mid pCMBll = new BLL.Product_customer_mid(dbkey);
                        for (int x = 0; x < pCIMInsertList.Count; x++)
                        {
                            Product_customer_mid obj = pCIMInsertList[x];
                            if (!pCMBll.Exists(string.Format(" ProductId='{0}' and CustomerId='{1}' and ManufacturersId='{2}'", obj.ProductId, EscapeSqlValue(obj.CustomerId), obj.ManufacturersId)))
                            {
                                pCMBll.Add(obj);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        returnResult.Message = "商品基础数据保存成功,指定客户定价保存失败";
                    }
                }
                else
                {
                    // When Save fails, the id list is passed to GetProductSelectIdStr. The names
                    // and values written above are then deleted by affiliation id.
                    GetProductSelectIdStr(specValueIdsStr);
                    new BLL.ProductSpecName(dbkey).DeleteByWhere(string.Format(" AffiliationId='{0}'", EscapeSqlValue(affid)));
                    new BLL.ProductSpecValue(dbkey).DeleteByWhere(string.Format(" AffiliationId='{0}'", EscapeSqlValue(affid)));
                }
                return JsonConvert.SerializeObject(returnResult);
        }
#endregion

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal. For example,
        /// O'Neil becomes O''Neil. null yields an empty string, and the caller supplies the
        /// surrounding quotes.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }
    }
}
