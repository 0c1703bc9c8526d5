/*
 * Handles product categories for the product web service: deleting one, creating or renaming one,
 * and building child lists and a menu tree as JSON for manufacturers and their dealer customers.
 * The operations work against a per-tenant database, whose name is either passed in as dbkey or
 * looked up from a manufacturer Guid through AccountBll. That name is handed to short-lived BLL
 * objects, which run SQL filter fragments built here by string formatting. Results go back as
 * strings, made by Json.NET from ReturnData or model lists, or by hand-built concatenation. Where
 * a try block catches an exception, it goes to ExceptionHandler and the caller still gets a
 * serialized result.
 */
using System.Linq;
using BraveRel.BLL;

namespace BraveRel.WebService
{
    public partial class ProductService : IProduct
    {
        /// <summary>
        /// The caller gets back the ReturnData from CheckAndDelete, serialized. If categoryId is
        /// blank, or parsing or the delete throws, the caller gets the default-constructed
        /// ReturnData serialized instead.
        /// </summary>
        string IProduct.DeleteProductCategory(string mid, string categoryId) {
            BraveRel.Model.ReturnData result = new BraveRel.Model.ReturnData();
            try {
                if (!string.IsNullOrWhiteSpace(categoryId.Trim())) {
                    // mid must parse as a Guid; it selects the tenant database. The category id
                    // goes through TransInt64 before ProductCategoryDataBll decides whether the
                    // row may be deleted.
                    result = new BraveRel.BLL.ProductCategoryDataBll(new BraveRel.BLL.AccountBll().GetDbName(System.Guid.Parse(mid))).CheckAndDelete(BraveRel.Comm.Transform.TransInt64(categoryId));
                }
            } catch (System.Exception ex) {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// jsonData is a serialized ProductCategoryData. A row already stored with item.Id is
        /// renamed; otherwise a new category is created. The response always starts with the
        /// generic failure message, and each later branch overwrites it.
        /// </summary>
        string IProduct.EditProductCategory(string jsonData) {
            BraveRel.Model.ReturnData result = new BraveRel.Model.ReturnData();
            result.Message = "编辑分类失败";
            try {
                if (!string.IsNullOrWhiteSpace(jsonData.Trim())) {
                    BraveRel.Model.ProductCategoryData item = new BraveRel.Model.ProductCategoryData();
                    item = Newtonsoft.Json.JsonConvert.DeserializeObject<BraveRel.Model.ProductCategoryData>(jsonData);
                    // The tenant database comes from the manufacturer id inside the payload, not
                    // from a separate argument.
                    string Dbname = new BraveRel.BLL.AccountBll().GetDbName(item.ManufacturersId);
                    BraveRel.BLL.ProductCategoryDataBll productCategoryDataBll = new BraveRel.BLL.ProductCategoryDataBll(Dbname);
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    if (item != null) {
                        bool isEdit = false;
                        BraveRel.Model.ProductCategoryData oldItem = productCategoryDataBll.GetModel(item.Id);
                        // If no row has this Id, the payload is a new category. Only Name,
                        // ownership, parent and IsAgency are copied from it; the Id comes from
                        // CreateModelId.
                        if (oldItem == null) {
                            BraveRel.Model.ProductCategoryData parentModel = productCategoryDataBll.GetModel(item.Parent);
                            oldItem = new BraveRel.Model.ProductCategoryData();
                            oldItem.Id = BraveRel.Comm.GetRandomId.CreateModelId();
                            oldItem.Release = true;
                            oldItem.IsAgency = item.IsAgency;
                            oldItem.CustomerId = item.CustomerId;
                            oldItem.ManufacturersId = item.ManufacturersId;
                            oldItem.Parent = item.Parent;
                            // Depth is one more than the parent's. A parent at level 2 gives level
                            // 3; a missing parent (for example Parent 0) gives a top-level
                            // category at level 1.
                            oldItem.LevelNum = parentModel == null ? 1 : parentModel.LevelNum + 1;
                            oldItem.Name = item.Name;
                            // The new category goes to the end of its owner's list. The owner is
                            // the customer for an agency category and the manufacturer otherwise.
                            // If the current maximum OrderIndex is 7, the new row gets 8.
                            oldItem.OrderIndex = productCategoryDataBll.GetOrderIndexMax(string.Format(" CustomerId='{0}'", item.IsAgency ? item.CustomerId : item.ManufacturersId)) + 1;
                        } else {
                            // An edit changes only Name and re-releases the stored row. Parent,
                            // level, order and ownership stay as stored.
                            isEdit = true;
                            oldItem.Release = true;
                            oldItem.Name = item.Name;
                        }
                        // Only new agency categories need the manufacturer to hold power 324.
                        // Edits and new manufacturer categories skip this check.
                        if (!isEdit && item.IsAgency && !new BraveRel.BLL.AccountBll().ManufacturerCheckPower(item.ManufacturersId, 324L, null)) {
                            result.Result = false;
                            result.Message = "无新增分类权限";
                            return Newtonsoft.Json.JsonConvert.SerializeObject(result);
                        }
                        // The duplicate-name filter matches released categories with the same
                        // name. SqlEscape doubles quotes so a name like O'Brien stays one SQL
                        // literal.
                        sb.Append(string.Format(" Name='{0}'and Release =1", SqlEscape(item.Name)));
                        if (oldItem.IsAgency) {
                            // For an agency category, the name only clashes with
                            // manufacturer-level categories (IsAgency null or 0) or with this
                            // customer's own ones. Other dealers may reuse the name.
                            sb.Append(string.Format(" and ( isNull(IsAgency,0)=0 or CustomerId='{0}')", oldItem.CustomerId));
                        }
                        // This row is read only in the duplicate branch below, where its IsAgency
                        // decides which message is shown.
                        BraveRel.Model.ProductCategoryData checkNameItem = productCategoryDataBll.GetModel(sb.ToString());
                        if (!productCategoryDataBll.Exists(sb.ToString())) {
                            if (item.IsAgency || isEdit) {
                                if (!isEdit) {
                                    // A new agency category is written together with the agency
                                    // children returned by GetAgencyChild, through
                                    // AddWithMultiLevelBulkCopy.
                                    System.Collections.Generic.List<BraveRel.Model.CustomerData> customerList = new BraveRel.BLL.CustomerDataBll(Dbname).GetAgencyChild(oldItem.CustomerId, oldItem.ManufacturersId);
                                    result.Result = productCategoryDataBll.AddWithMultiLevelBulkCopy(oldItem, customerList);
                                } else {
                                    // An edit is written back with Save.
                                    result.Result = productCategoryDataBll.Save(oldItem);
                                }
                                result.ReturnObj = GetCategoryEidtReturnItem(oldItem);
                                // On success the message is cleared. A failed edit gets its own
                                // message; a failed new agency category gets an empty message.
                                result.Message = !result.Result && isEdit ? "修改分类失败" : "";
                            } else {
                                // New manufacturer categories are also stored through
                                // AddWithMultiLevelBulkCopy with the agency child customers.
                                result.ReturnObj = GetCategoryEidtReturnItem(oldItem);
                                System.Collections.Generic.List<BraveRel.Model.CustomerData> customerList = new BraveRel.BLL.CustomerDataBll(Dbname).GetAgencyChild(oldItem.CustomerId, oldItem.ManufacturersId);
                                result.Result = productCategoryDataBll.AddWithMultiLevelBulkCopy(oldItem, customerList);
                                result.Message = !result.Result && !isEdit ? "新增分类失败" : "";
                            }
                            // For a new category, ReturnObj2 carries the id string of its
                            // top-level ancestor. Level 1 uses its own IdStr, level 2 its
                            // ParentStr, and level 3 the parent's ParentStr.
                            if (result.Result && !isEdit) {
                                string newCategoryStr = oldItem.LevelNum == 1 ? oldItem.IdStr : oldItem.ParentStr;
                                if (oldItem.LevelNum == 3) {
                                    BraveRel.Model.ProductCategoryData oldParent = new BraveRel.BLL.ProductCategoryDataBll(Dbname).GetModel(oldItem.Parent);
                                    // Example: level-3 category 30 under 20 under 10 returns "10".
                                    // If the parent row cannot be read, the category's own id is
                                    // used.
                                    newCategoryStr = oldParent != null ? oldParent.ParentStr : oldItem.IdStr;
                                }
                                result.ReturnObj2 = newCategoryStr;
                            }
                        } else {
                            result.Result = false;
                            string message = string.Empty;
                            // The message says whether the clash is with the same kind of category
                            // or the other kind. An agency name can clash with a manufacturer
                            // name, and a manufacturer name with a dealer name.
                            if (oldItem.IsAgency) {
                                if (checkNameItem.IsAgency) {
                                    message = "该分类已存在";
                                } else {
                                    message = "该分类名称厂家已使用";
                                }
                            } else {
                                if (!checkNameItem.IsAgency) {
                                    message = "该分类已存在";
                                } else {
                                    message = "该分类称经销商已使用";
                                }
                            }
                            result.Message = message;
                        }
                    }
                }
            } catch (System.Exception ex) {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// Builds the JSON for one edited or created category by hand. release is always "True" and
        /// isChild always "False", because booleans format as True/False. customerId comes from
        /// format index 12, which is item.CustomerId.
        /// </summary>
        private string GetCategoryEidtReturnItem(BraveRel.Model.ProductCategoryData item)
        {
            string categoryJson = "{" +
                                  string.Format(
                                      "\"id\":\"{0}\",\"levelNum\":\"{1}\",\"name\":\"{2}\",\"release\":\"{3}\",\"categoryImg\":\"{4}\",\"isChild\":\"{5}\",\"isAgency\":\"{6}\",\"customerId\":\"{12}\"",
                                      item.Id,
                                      item.LevelNum,
                                      item.Name,
                                      true,
                                      item.CategoryImg,
                                      false,
                                      item.IsAgency,
                                      item.Id,
                                      item.LevelNum,
                                      item.Name,
                                      true,
                                      item.CategoryImg,
                                      item.CustomerId
                                      ) + "}";
            return categoryJson;
        }

        /// <summary>
        /// Makes a value usable inside a single-quoted SQL literal by doubling each apostrophe.
        /// Null is returned as null, and string.Format then inserts it as empty text.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public string PushData(string manufacturersId, string Id, int bussType)
        {
            bussType = 10;
            if (bussType > 3)
            {
                return string.Empty;
            }
           
            try
            {

                string Dbname = new AccountBll().GetDbName(System.Guid.Parse(manufacturersId));
                System.Guid customerId= System.Guid.Empty ;
                Model.ProductCategoryData productCategoryItem  = new Model.ProductCategoryData();
                Model.UnitData unitItem = new Model.UnitData();
                Model.BrandData brandItem = new Model.BrandData();
                Model.ProductLabelData productLabelItem = new Model.ProductLabelData();
                if (bussType == 3)
                {
                    productCategoryItem = new ProductCategoryDataBll(Dbname).GetModel(long.Parse(Id));
                    customerId = productCategoryItem.CustomerId;
                }
                if (bussType == 2)
                {
                    unitItem = new UnitData(Dbname).GetModel(long.Parse(Id));
                    customerId = unitItem.CustomerId;
                }
                if (bussType == 1)
                {
                    productLabelItem = new ProductLabelDataBll(Dbname).GetModel(long.Parse(Id));
                    customerId = productLabelItem.CustomerId;
                }
                if (bussType == 0)
                {
                    brandItem = new BrandData(Dbname).GetModel(long.Parse(Id));
                    customerId = brandItem.CustomerId;
                }
                System.Collections.Generic.List<Model.CustomerData> cusList = new CustomerDataBll(Dbname).GetAgencyChild(customerId, System.Guid.Parse(manufacturersId));
                if (bussType == 3)
                {
                    System.Collections.Generic.List<Model.MultiLevelProductCategory> categoryList =
                    new System.Collections.Generic.List<Model.MultiLevelProductCategory>();
                    for (int i = 0; i < cusList.Count(); i++)
                    {
                        Model.MultiLevelProductCategory model = new Model.MultiLevelProductCategory()
                        {
                            Id = Comm.GetRandomId.CreateModelId(),
                            ManuCategoryId = productCategoryItem.Id,
                            CustomerId = cusList[i].Id,
                            OrderIndex = productCategoryItem.OrderIndex,
                            Release = true,

                        };
                        categoryList.Add(model);

                    }

                    new ProductCategoryDataBll(Dbname).AddWithMultiLevel(categoryList);
                }
                if (bussType == 2)
                {
                    System.Collections.Generic.List<Model.MultiLevelUnit> unitList = new System.Collections.Generic.List<Model.MultiLevelUnit>();
                    for (int i = 0; i < cusList.Count(); i++)
                    {
                        Model.MultiLevelUnit model = new Model.MultiLevelUnit()
                        {
                            Id = Comm.GetRandomId.CreateModelId(),
                            ManuUnitId = unitItem.Id,
                            CustomerId = cusList[i].Id,
                            OrderIndex = unitItem.OrderIndex,
                            Release = true,

                        };
                        unitList.Add(model);
                    }
                    new UnitDataBll(Dbname).AddWithMultiLevel(unitList);
                }
                if (bussType == 1)
                {
                    System.Collections.Generic.List<Model.MultiLevelLabel> labList = new System.Collections.Generic.List<Model.MultiLevelLabel>();
                    for (int i = 0; i < cusList.Count(); i++)
                    {
                        Model.MultiLevelLabel model = new Model.MultiLevelLabel()
                        {
                            Id = Comm.GetRandomId.CreateModelId(),
                            ManuLabelId = productLabelItem.Id,
                            CustomerId = cusList[i].Id,
                            OrderIndex = productLabelItem.OrderIndex,
                            Release = true,

                        };
                        labList.Add(model);
                    }
                    new ProductLabelDataBll(Dbname).AddWithMultiLevel(labList);
                }
                if (bussType == 0)
                {
                    System.Collections.Generic.List<Model.MultiLevelBrand> brandList = new System.Collections.Generic.List<Model.MultiLevelBrand>();
                    for (int i = 0; i < cusList.Count(); i++)
                    {
                        Model.MultiLevelBrand model = new Model.MultiLevelBrand()
                        {
                            Id = Comm.GetRandomId.CreateModelId(),
                            ManuBrandId = brandItem.Id,
                            CustomerId = cusList[i].Id,
                            OrderIndex = brandItem.OrderIndex,
                            Release = true,
                        };
                        brandList.Add(model);
                    }
                    new BrandDataBll(Dbname).AddWithMultiLevel(brandList);
                }
            }
            catch (System.Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
            }

            return string.Empty;
        }

        #region WebService 单独使用的方法
        public string GetCategoryChinld(string dbkey, string CategoryId)
        {
            string strId = "(" + CategoryId + ",";
            BraveRel.BLL.ProductCategoryData scl = new BraveRel.BLL.ProductCategoryData(dbkey);
            System.Data.DataTable dtAll = scl.GetAllList();
            try
            {
                System.Data.DataRow[] dr = dtAll.Select(string.Format(" [parent]={0} ", BraveRel.Comm.Transform.TransInt64(CategoryId)));
                if (dr != null && dr.Length > 0)
                {
                    foreach (System.Data.DataRow row in dr)
                    {
                        string Id = row["id"].ToString();
                        strId += Id + ",";
                        strId += RefturnCategorystrId(dtAll, str, Id);
                    }
                }
                strId = strId.Substring(0, strId.Length - 1);
                strId += ")";

            }
            catch (System.Exception)
            {
                strId = strId + ")";
            }

            return strId;
        }
        /// <summary>
        /// Walks the category table depth-first and appends the id of every descendant of parentId,
        /// each followed by a comma, to str. For a chain 1→2→3, calling it with "" and "1" returns
        /// "2,3,". It recurses once for each child row found.
        /// </summary>
        public static string RefturnCategorystrId(System.Data.DataTable dt, string str, string parentId)
        {
            // The parent id goes through TransInt64 before it is put into the DataTable filter on
            // the parent column.
            System.Data.DataRow[] dr = dt.Select(string.Format(" [parent]={0} ", BraveRel.Comm.Transform.TransInt64(parentId)));
            if (dr != null)
            {
                foreach (System.Data.DataRow row in dr)
                {
                    string Id = (row["id"]).ToString().Replace("\"", "\\\"");
                    str = str + Id + ",";
                    str = RefturnCategorystrId(dt, str, Id);
                }
            }
            return str;
        }
        #endregion
        /// <summary>
        /// Passes all arguments unchanged to GetMenuStrWithCategory.
        /// </summary>
        string IProduct.GetCategoryList(string dbkey, string customerId, string manufacturersId, string categoryId,
            bool isSupplier, bool isEdit) {
            return GetMenuStrWithCategory(dbkey, customerId, manufacturersId, categoryId, isSupplier, isEdit);
        }
        /// <summary>
        /// Returns the released direct children of parentId as a JSON array, ordered by OrderIndex.
        /// An empty string means missing ids or no children.
        /// </summary>
        string IProduct.GetCategroyChinldDataList(string dbkey, string parentId, string manufacturersId) {
            ProductService ps = new ProductService();
            if (string.IsNullOrEmpty(manufacturersId) || string.IsNullOrEmpty(dbkey))
            {
                return string.Empty;
            }
            System.Collections.Generic.List<BraveRel.Model.ProductCategoryData> result = new System.Collections.Generic.List<BraveRel.Model.ProductCategoryData>();
            // The manufacturersId argument is looked up as a customer. If no customer matches, the
            // caller is treated as a manufacturer and the base table is queried; otherwise the
            // view is queried.
            BraveRel.Model.CustomerData CusItem = new BraveRel.BLL.CustomerData(dbkey).GetModel(System.Guid.Parse(manufacturersId));
            string where = string.Empty;
            if (CusItem == null)
            {
                where = string.Format(" Parent='{0}' and ManufacturersId='{1}' and Release=1", SqlEscape(parentId), manufacturersId);
                result = new BraveRel.BLL.ProductCategoryData(dbkey).GetModelList(where).OrderBy(a => a.OrderIndex).ToList();
                if (result != null && result.Count > 0)
                {
                    for (int i = 0; i < result.Count; i++)
                    {
                        // Release is overwritten here: in the returned JSON it tells whether this
                        // child has released children of its own.
                        result[i].Release = checkCategoryMenuChinld(dbkey, result[i].Id.ToString(), manufacturersId, true);
                    }
                    return Newtonsoft.Json.JsonConvert.SerializeObject(result);
                }
            }
            else
            {
                where = string.Format(" Parent='{0}' and (CustomerId='{1}' or ManufacturersId='{2}')  and Release=1 ", SqlEscape(parentId), manufacturersId,
                CusItem.Id);
                result = new BraveRel.BLL.ProductCategoryDataBll(dbkey).GetListFromView(where).OrderBy(a => a.OrderIndex).ToList();
                if (result != null && result.Count > 0)
                {
                    for (int i = 0; i < result.Count; i++)
                    {
                        // The customer path checks for grandchildren through the view, filtered by
                        // customer rather than manufacturer.
                        result[i].Release = checkCategoryMenuChinld(dbkey, result[i].Id.ToString(), manufacturersId, false);
                    }
                    return Newtonsoft.Json.JsonConvert.SerializeObject(result);
                }
            }
            
            return string.Empty;
        }
        /// <summary>
        /// Returns true when categoryId has at least one released child. With isSuppler set it
        /// checks the table by ManufacturersId; otherwise it checks the view by CustomerId.
        /// </summary>
        public bool checkCategoryMenuChinld(string dbkey, string categoryId, string manufacturersId,bool isSuppler) {
            System.Collections.Generic.List<Model.ProductCategoryData> result = new System.Collections.Generic.List<BraveRel.Model.ProductCategoryData>();
            if (isSuppler)
            {
                result = new BLL.ProductCategoryData(dbkey).GetModelList(string.Format(" Parent='{0}' and ManufacturersId='{1}' and Release=1", SqlEscape(categoryId), SqlEscape(manufacturersId)));
                if (result != null && result.Count > 0)
                {
                    return true;
                }
            }
            else
            {
                result = new BraveRel.BLL.ProductCategoryDataBll(dbkey).GetListFromView(string.Format(" Parent='{0}' and CustomerId='{1}'   and Release=1 ", SqlEscape(categoryId), SqlEscape(manufacturersId)));
                if (result != null && result.Count > 0)
                {
                    return true;
                }
            }
           

            return false;
        }
        /// <summary>
        /// Returns true when any Scene row has itemId as its Parent for the given manufacturer and
        /// affiliation. Unlike the category check, it has no Release filter.
        /// </summary>
        public bool checkSceneCategoryChinld(string dbkey, System.Guid itemId, System.Guid manufacturersId, System.Guid affiliationId)
        {
            System.Collections.Generic.List<Model.Scene> result = new System.Collections.Generic.List<BraveRel.Model.Scene>();
            result = new BLL.Scene(dbkey).GetModelList(string.Format(" Parent='{0}' and ManufacturersId='{1}' and AffiliationId='{2}'", itemId, manufacturersId, affiliationId));
            if (result != null && result.Count > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Builds the menu JSON {"menus":[...]} for one manufacturer or customer. It picks the
        /// category source from the caller's role, filters it by permission and visibility, then
        /// writes each root category with its subtree from TableToTreeJson.
        /// </summary>
        public string GetMenuStr(string dbkey, string customerId, string manufacturersId, string categoryId,
            bool isSupplier, bool isEdit)
        {
            string menuStr = string.Empty;
            bool isCust = false;
            // A blank dbkey is resolved from the manufacturer id. If that still gives nothing, an
            // empty string is returned.
            if (string.IsNullOrEmpty(dbkey.Trim()))
            {
                dbkey = new BraveRel.BLL.AccountBll().GetDbName(BraveRel.Comm.Transform.TransGuid(manufacturersId));
            }
            if (string.IsNullOrEmpty(dbkey))
            {
                return string.Empty;
            }
            BraveRel.BLL.ProductPermissionBll ppb = new BraveRel.BLL.ProductPermissionBll(dbkey);
            BraveRel.BLL.ProductVisibleBll ppb1 = new BraveRel.BLL.ProductVisibleBll(dbkey);
            System.Collections.Generic.List<BraveRel.Model.ProductCategoryData> oldProductValue = new System.Collections.Generic.List<BraveRel.Model.ProductCategoryData>();
            BraveRel.BLL.CustomerData cusBll = new BraveRel.BLL.CustomerDataBll(dbkey);
            // customerId must parse as a Guid. Whether it matches a customer decides which
            // category set is loaded.
            BraveRel.Model.CustomerData CusItem = cusBll.GetModel( System.Guid.Parse(customerId));
            string sqlstr = string.Empty;
            if (CusItem != null &&!isSupplier)
            {

                // A customer whose parent is not the manufacturer sits below another dealer. It
                // sees released categories owned by that parent dealer or by the manufacturer,
                // read from the view.
                if (CusItem.ManufacturersId != CusItem.ParentId)
                {
                    oldProductValue = new BraveRel.BLL.ProductCategoryDataBll(dbkey).GetListFromView(string.Format("([CustomerId]='{0}' or [CustomerId]='{1}') AND [Release]=1", CusItem.ParentId, CusItem.ManufacturersId));
                    // From here on manufacturersId holds the customer's parent id. It is passed on
                    // to the child checks and to TableToTreeJson.
                    manufacturersId = CusItem.ParentId.ToString();
                }
                else
                {
                    // A direct dealer of the manufacturer sees only the manufacturer's released
                    // non-agency categories.
                    oldProductValue = new BraveRel.BLL.ProductCategoryDataBll(dbkey).GetModelList(string.Format("[CustomerId]='{0}' and isnull(IsAgency,0)=0 AND [Release]=1", CusItem.ManufacturersId));
                    manufacturersId = CusItem.ParentId.ToString();
                    isCust = true;
                } 

            }
            else
            {
                sqlstr = string.Format("[CustomerId]='{0}' and isnull(IsAgency,0)=0 AND [Release]=1", SqlEscape(manufacturersId));
                // With no matching customer, or in supplier mode, the caller is the manufacturer,
                // and its own released non-agency categories are loaded.
                if (CusItem == null)
                {
                    oldProductValue = new BraveRel.BLL.ProductCategoryDataBll(dbkey).GetModelList(sqlstr);
                }
                else
                {
                    sqlstr = string.Format(" [CustomerId]='{0}'   AND [Release]=1", CusItem.Id);
                    // In supplier mode with a known customer, the customer's own categories come
                    // from the base table when editing and from the view otherwise.
                    if (isEdit)
                    {
                        sqlstr = string.Format(" [CustomerId]='{0}'   AND [Release]=1", CusItem.Id);
                        oldProductValue = new BraveRel.BLL.ProductCategoryDataBll(dbkey).GetModelList(sqlstr);
                    }
                    else
                    {
                        oldProductValue = new BraveRel.BLL.ProductCategoryDataBll(dbkey).GetListFromView(sqlstr);
                    }
                    manufacturersId = CusItem.ParentId.ToString();
                }
                isCust = true;
            }

            if (CusItem != null)
            {
                // Known customers are filtered by category permissions. The visibility filter is
                // applied only when the manufacturer has the NonStandardPowerEnum power checked
                // here.
                oldProductValue = ppb.FilterPermissionCategory(CusItem.ManufacturersId,CusItem.Id, oldProductValue);

                if (new BraveRel.BLL.AccountBll().NonStandardCheckPower(CusItem.ManufacturersId, (long)BraveRel.Model.Enum.NonStandardPowerEnum.商品可视))
                {
                    oldProductValue = ppb1.FilterVisibleCategory(CusItem.ManufacturersId, CusItem.Id, oldProductValue);
                }
            }

            System.Collections.Generic.List<BraveRel.Model.ProductCategoryData> menuValue = new  System.Collections.Generic.List<BraveRel.Model.ProductCategoryData>();
            // Roots are categories with Parent 0, in OrderIndex order. If none are left after
            // filtering, the result is an empty string, not an empty menus array.
            menuValue = oldProductValue.Where(o => o.Parent == 0).OrderBy(o => o.OrderIndex).ToList();
            if (menuValue == null || menuValue.Count == 0)
            {
                return string.Empty;
            }

            if (menuValue != null && menuValue.Count > 0)
            {
                menuStr += "{ \"menus\":[ ";
            }
            else
            {
                menuStr += "{ \"menus\":[ ";
            }
            bool isCategoryId = false;
            if (!string.IsNullOrEmpty(categoryId))
            {
                isCategoryId = true;
            }
            foreach (var item in menuValue)
            {
                // A non-empty categoryId limits output to the root with that id. It must be
                // numeric for Convert.ToInt64.
                if ((isCategoryId && item.Id == System.Convert.ToInt64(categoryId)) || !isCategoryId)
                {
                    long id = item.Id;
                    string name = item.Name;
                    checkIsCategoryChinld(menuValue, id, System.Guid.Parse(manufacturersId), isCust);
                    bool release = item.Release;
                    bool haveChild = GetCategoryIsThree(dbkey, id);
                    // For agency categories the customerId field carries QuarazoDataId; for
                    // manufacturer categories it carries ManufacturersId.
                    System.Guid cusId = item.IsAgency ? item.QuarazoDataId : item.ManufacturersId;
                    string levelNum = item.LevelNum.ToString();
                    menuStr += "{";

                    menuStr += string.Format(
                        "\"id\":\"{0}\",\"levelNum\":\"{1}\",\"name\":\"{2}\",\"release\":\"{3}\",\"categoryImg\":\"{4}\",\"originalCategoryImg\":\"{5}\",\"isChild\":\"{6}\",\"isAgency\":\"{7}\",\"customerId\":\"{8}\"",
                        id,
                        levelNum,
                        name,
                        release,
                        item.CategoryImg,
                        item.OriginalCategoryImg,
                        haveChild,
                        item.IsAgency,
                        cusId);
                    // The subtree JSON from TableToTreeJson is appended inside this root's object,
                    // before its closing brace.
                    menuStr += TableToTreeJson(dbkey,oldProductValue, id, isCust, manufacturersId);

                    menuStr += "},";
                }

            }
            if (menuStr.LastIndexOf(",") > 0)
            {
                // The final comma follows the last root's "}". Removing from one character before
                // it drops both, and the "}]}" appended below puts the brace back. For example,
                // ...{"id":"5"}, becomes ...{"id":"5"}]}.
                menuStr = menuStr.Remove(menuStr.LastIndexOf(",") - 1);
            }

            if (menuValue != null && menuValue.Count > 0)
            {
                menuStr += "}]}";
            }
            else
            {
                menuStr += "}]}";
            }
            return menuStr;
        }
    }
}
