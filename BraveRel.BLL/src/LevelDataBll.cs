/*
 * Provides the business logic for customer levels. It inherits query helpers such as Exists,
 * GetModel and GetModelList, and hands persistence to LevelDataDal, which is bound to the database
 * name given at construction. Deleting a level is refused while a system setting, a released
 * customer or a drop-ship customer still refers to it. Saving a level reads the products, level
 * prices and category discounts before the write. If the data layer then reports a changed
 * discount, a background task turns those snapshots into old and new price records, while edit
 * records for the discount and category discounts are written right away.
 */
#region MyRegion

using System;
using BraveRel.Model;
using BraveRel.DAL;
using System.Collections.Generic;
using BraveRel.Comm;
using System.Linq;
using System.Threading.Tasks;
using BraveRel.Model.Enum;

#endregion MyRegion

namespace BraveRel.BLL
{
    /// <summary>
    /// Calls made without a receiver, such as Exists, GetModel and GetModelList, resolve to the
    /// base type, which receives the same database name in the second constructor.
    /// </summary>
    public class LevelDataBll : LevelData
    {
        #region MyRegion

        /// <summary>
        /// Empty when the parameterless constructor is used; it is passed to most helper objects
        /// created inside the methods so they target the same database.
        /// </summary>
        private string _dbName;
        private LevelDataDal dal;
        private CustomerDataDal customerDal;
        private SystemSettingBll _systemSettingBll;
        private ProductDataBll productBll;
        private MultiLevelProductBll multiProductBll;

        #endregion MyRegion

        /// <summary>
        /// With this constructor _dbName stays empty, so SaveWithMid looks up the database name
        /// through AccountBll before starting its background task.
        /// </summary>
        public LevelDataBll()
        {
            _dbName = "";
            dal = new LevelDataDal();
        }
        public LevelDataBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            dal = new LevelDataDal(dbName);
        }

        /// <summary>
        /// 判断一个客户级别是否为分销商客户
        /// </summary>
        /// <returns></returns>
        public bool IsDistributionCustomer(long LevelId, Guid ParentId)
        {
            // True only when the row with this id is both coded 'distribution' and owned by
            // ParentId; a matching id under another manufacturer gives false.
            return Exists(string.Format("Id = {0} AND LevelCode = 'distribution' AND ManufacturersId='{1}'", LevelId, ParentId));
        }

        public bool UpdateSort(long id)
        {
            return dal.UpdateSort(id);
        }

        /// <summary>
        /// Runs three blocking checks in order and returns at the first hit with only Message set;
        /// the data-layer delete is attempted only after all three pass.
        /// </summary>
        public ReturnData DeleteWithSeries(long id)
        {
            customerDal = new CustomerDataDal(_dbName);
            _systemSettingBll = new SystemSettingBll(_dbName);
            ReturnData rd = new ReturnData();

            //公共登录客户级别和产品级别阶梯价
            if (_systemSettingBll.Exists(string.Format("(Code='PublicLoginCustomerLevel' OR Code='ProductLevelPrice') AND Value='{0}' AND (SELECT TOP 1 Id FROM LevelData WHERE LevelData.Id = SystemSetting.Value) IS NOT NULL", id)))
            {
                // Reached when a PublicLoginCustomerLevel or ProductLevelPrice setting holds this
                // id as its value and that value still matches an existing LevelData row.
                rd.Message = "系统设置中正在使用该级别，不能删除";
                return rd;
            }

            // 如果还有客户正在使用这个客户级别,不容许删除
            if (customerDal.Exists(string.Format("[LevelId]={0} AND [Release]=1", id)))
            {
                // Reached only when a customer with Release=1 uses this level; customers not
                // released do not block the delete.
                rd.Message = "该客户级别正在使用，不能删除";
                return rd;
            }
            
            //联盟客户正在使用这个客户级别,不容许删除
            if (new DropShipCustomerBll().Exists(string.Format("LevelId={0}", id)))
            {
                // Reached when any drop-ship customer row has this LevelId, whatever its release
                // flag; this helper is built without the database name.
                rd.Message = "联盟客户正在使用该级别，不能删除";
                return rd;
            }

            if (dal.DeleteWithSeries(id)) {
                rd.Result = true;
            }
            else {
                // Result is set only on success, so callers should read Message whenever Result is
                // not true.
                rd.Message = "删除失败，刷新重试";
            }
            return rd;
        }

        /// <summary>
        /// 保存客户级别信息
        /// </summary>
        /// <param name="isUpdate"></param>
        /// <param name="item"></param>
        /// <param name="manufacturersId"></param>
        /// <param name="userAccount"></param>
        /// <returns></returns>
        public bool SaveWithMid(Model.LevelData item, bool isUpdate, Guid manufacturersId = new Guid(), string userAccount = "")
        {
            // flag is the method's only result; the price history and edit records written
            // afterwards never change it.
            bool flag = false;
            //折扣是否被修改
            bool isModifyOrderRatio = false;
            productBll = new ProductDataBll(_dbName);
            ProductPriceRecordBll productpricerecordbll = new ProductPriceRecordBll(_dbName);
            Product_level_midBll product_level_midBll = new Product_level_midBll(_dbName);
            ProductCategoryDiscountBll productCategoryDiscountBll = new ProductCategoryDiscountBll(_dbName);
            ProductEditRecord peBll = new ProductEditRecord(_dbName);
            var proList = new List<Model.ProductData>();
            //折扣修改的客户：修改前的客户类型专属价（含未修改）
            var oldPlmList = new List<Model.Product_level_mid>();
            // oldPlmList and newPlmList stay empty here and are filled only inside the background
            // task, possibly after this method has returned.
            var newPlmList = new List<Model.Product_level_mid>();
            var customPlmList = new List<Model.Product_level_mid>();
            var oldcateDiscountList = new List<Model.ProductCategoryDiscount>();
            // The snapshots are taken before dal.SaveWithMid so that customPlmList and
            // oldcateDiscountList hold the values stored before the save; on an insert all lists
            // stay empty.
            if (isUpdate == true && item != null)
            {
                string strWhere = string.Format(" Release=1 AND ManufacturersId='{0}'", manufacturersId);
                // When the level belongs to the acting manufacturer, its released products are
                // those with an empty, null or own CustomerId. Otherwise, products whose
                // CustomerId is the level's owner are also included.
                if (item.ManufacturersId == manufacturersId)
                {
                    strWhere = strWhere + string.Format(" AND (CustomerId='{0}' OR CustomerId IS NULL OR CustomerId='{1}')", Guid.Empty, manufacturersId);
                }
                else
                {
                    strWhere = strWhere + string.Format(" AND (CustomerId='{0}' OR CustomerId IS NULL OR CustomerId='{1}' OR CustomerId='{2}')", Guid.Empty, manufacturersId, item.ManufacturersId);
                }
                // Only Id, MarketPrice and IsToDropship are loaded, which is all the background
                // task reads from each product.
                proList = productBll.GetList(0, "Id,MarketPrice,IsToDropship", strWhere, "Id").DataTableToList<Model.ProductData>().ToList();
                customPlmList = product_level_midBll.GetModelList(string.Format("ManufacturersId='{0}' AND LevelId={1}", item.ManufacturersId, item.Id));
                oldcateDiscountList = productCategoryDiscountBll.GetModelList(string.Format("ManufacturersId='{0}' AND LevelId={1}", item.ManufacturersId, item.Id));
            }

            // The data layer sets isModifyOrderRatio to tell whether the discount ratio changed;
            // the history steps below depend on it.
            flag = dal.SaveWithMid(item, isUpdate, out isModifyOrderRatio);
            //保存折扣修改记录
            if (flag && isModifyOrderRatio)
            {
                var taskPara = new { manufacturersId, item, proList, customPlmList, oldPlmList, newPlmList, userAccount };
                // The database key is resolved on the calling thread, so the task never depends on
                // _dbName being set.
                var dbKey = string.IsNullOrEmpty(_dbName) ? new AccountBll().GetDbName(taskPara.manufacturersId) : _dbName;

                // The task is not awaited, so SaveWithMid returns before the price records exist;
                // every exception is caught and logged inside because nothing else observes the
                // task.
                Task.Run(() =>
                {
                    try
                    {
                        DateTime start = DateTime.Now;
                        ExceptionHandler.HandleException("BEGIN 生成级别记录");
                        // Market and cost prices for all snapshot products are fetched in one
                        // call, rather than one query per product.
                        var ProductMarketCostOrderPriceList = new ProductDataBll(dbKey).GetProductMarketCostOrderPrice(taskPara.manufacturersId, taskPara.item.ManufacturersId,Guid.Empty, taskPara.proList.Select(t => t.Id).ToList());
                        foreach (var pro in taskPara.proList)
                        {
                            //产品成本价，市场价
                            var costPriceMarketPrice = ProductMarketCostOrderPriceList.FirstOrDefault(t => t.ProductId == pro.Id);
                            if (costPriceMarketPrice == null)
                            {
                                //防止有产品没有从关系表里查到成本价和市场价记录，如果没有，那么取产品表市场价
                                costPriceMarketPrice = new MultiLevelProductMarketCostOrderPrice()
                                {
                                    ProductId = pro.Id,
                                    MarketPrice = pro.MarketPrice,
                                };
                            }
                            // An existing level price keeps its stored OrderPrice as the old
                            // value. Without one, the old price is derived from the market price,
                            // e.g. 199.99 × 85 / 100 = 169.9915, rounded to 169.99.
                            var oldplm = taskPara.customPlmList.FirstOrDefault(t => t.ProductId == pro.Id);
                            if (oldplm == null)
                            {
                                oldplm = new Model.Product_level_mid()
                                {
                                    ManufacturersId = taskPara.item.ManufacturersId,
                                    ProductId = pro.Id,
                                    LevelId = taskPara.item.Id,
                                    OrderPrice = (costPriceMarketPrice.MarketPrice * taskPara.item.OldDiscountRatio / 100).Round(2),
                                    IsOrder = true,
                                    Release = true
                                };
                            }
                            taskPara.oldPlmList.Add(oldplm);
                            var newplm = oldplm.ObjectToObject<Model.Product_level_mid>();
                            // The new price is always market price × new ratio / 100, even where a
                            // custom level price existed. For example, 199.99 × 90 / 100 =
                            // 179.991, rounded to 179.99.
                            newplm.OrderPrice = (costPriceMarketPrice.MarketPrice * taskPara.item.DiscountRatio / 100).Round(2);
                            taskPara.newPlmList.Add(newplm);//新折扣修改之后的客户级别产品价格
                        }
                        DateTime start1 = DateTime.Now;
                        ExceptionHandler.HandleException($"BEGIN 保存级别记录,时间：{start1.Subtract(start).TotalSeconds}秒");
                        //保存折扣修改用户价格记录
                        new ProductPriceRecordBll(dbKey).AddLevelRecord(taskPara.manufacturersId, taskPara.item.ManufacturersId, taskPara.userAccount, ProductPriceRecordOperationTypeEnum.LevelUpdate, taskPara.proList, taskPara.newPlmList, taskPara.oldPlmList);
                        DateTime end = DateTime.Now;
                        ExceptionHandler.HandleException($"END 保存级别记录,时间：{end.Subtract(start1).TotalSeconds}秒");
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                    }
                });
            }

            //保存折扣修改记录
            if (flag && isUpdate)
            {
                // Edit records are written only for successful updates and apart from the
                // background task; errors are logged, so flag is still returned.
                try
                {
                    //添加整个级别作为一个对象，记录修改前后价格区间
                    BraveRel.Model.ProductEditRecord peBll_lev = new BraveRel.Model.ProductEditRecord()
                    {
                        Id = GetRandomId.CreateModelId(),
                        ManufacturersId = item.ManufacturersId,
                        Creater = userAccount,
                        CreateTime = DateTime.Now,
                        Release = true
                    };
                    if (isModifyOrderRatio)
                    {
                        // Type 2 records the level discount as Name(Id):ratio, e.g. "VIP(12):85"
                        // before and "VIP(12):90" after.
                        peBll_lev.Type = 2;
                        peBll_lev.OldContent = item.Name + "(" + item.Id + "):" + item.OldDiscountRatio;
                        peBll_lev.NewContent = item.Name + "(" + item.Id + "):" + item.DiscountRatio;
                        peBll_lev.Remark = item.IdStr;
                        peBll.Add(peBll_lev);
                    }
                    //添加类目折扣
                    if (oldcateDiscountList != null && item.CategotyDiscountList != null)
                    {
                        // Each side keeps only the category:ratio pairs missing from the other.
                        // With old {5:80, 7:90} and new {5:85, 7:90}, this gives old "5:80" and
                        // new "5:85".
                        string oldcateDiscount = string.Empty, newcateDiscount = string.Empty;
                        foreach (var cateDiscount in oldcateDiscountList)
                        {
                            if (!item.CategotyDiscountList.Exists(t => t.CategoryId == cateDiscount.CategoryId && t.DiscountRatio == cateDiscount.DiscountRatio))
                            {
                                oldcateDiscount += (cateDiscount.CategoryId + ":" + cateDiscount.DiscountRatio) + ",";
                            }
                        }
                        foreach (var cateDiscount in item.CategotyDiscountList)
                        {
                            if (!oldcateDiscountList.Exists(t => t.CategoryId == cateDiscount.CategoryId && t.DiscountRatio == cateDiscount.DiscountRatio))
                            {
                                newcateDiscount += (cateDiscount.CategoryId + ":" + cateDiscount.DiscountRatio) + ",";
                            }
                        }
                        if (oldcateDiscount != "" || newcateDiscount != "")
                        {
                            // The same record object is reused, so it gets a fresh Id and Type 3
                            // before being added a second time.
                            peBll_lev.Id = GetRandomId.CreateModelId();
                            peBll_lev.Type = 3;
                            peBll_lev.OldContent = oldcateDiscount.Trim(',');
                            peBll_lev.NewContent = newcateDiscount.Trim(',');
                            peBll_lev.Remark = item.IdStr;
                            peBll.Add(peBll_lev);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                }
            }
            return flag;
        }

        /// <summary>
        /// 获取当前级别中最大的排序索引
        /// </summary>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public int GetOrderIndexMax(string wheres)
        {
            return dal.GetOrderIndexMax(wheres);
        }

        public List<Model.LevelData> GetModelList(int systemUserType, Guid systemUserId, string defaultStrWhere)
        {
            string strWhere = defaultStrWhere;
            // Admin and Manufacturers users, any other user type, and a staff id with no record
            // all get the default filter unchanged.
            switch ((SysUserType)systemUserType)
            {
                case SysUserType.Admin:
                    break;
                case SysUserType.Manufacturers:
                    break;
                case SysUserType.Staff:
                    var staff = new StaffDataBll().GetModel(systemUserId);
                    if (staff != null)
                    {
                        string levelIds = staff.LevelIds;
                        if (!string.IsNullOrEmpty(levelIds) && !"all".Equals(levelIds))
                        {
                            // The allowed ids are wrapped in commas and matched against ',' + Id +
                            // ','. So "3,7" admits ids 3 and 7 but not 13, and single quotes are
                            // doubled before insertion.
                            strWhere += string.Format(" AND '{0}' like '%,' + (CONVERT(varchar(20),Id)) + ',%'", ("," + levelIds + ",").Replace("'", "''"));
                        }
                    }
                    break;
            }
            return GetModelList(strWhere);
        }

        /// <summary>
        /// 检查当前上下文用户是否存在相同名称的客户级别
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool CheckLevelName(Guid quarazoDataId, long levelId, string name)
        {
            bool flag = false;
            // Excluding levelId lets a level keep its own name when edited; new levels presumably
            // pass an id no row has.
            var list = GetModelList(string.Format(" ManufacturersId='{0}' and id<>{1} and Name='{2}'", quarazoDataId, levelId, name?.Replace("'", "''")));
            if (list != null && list.Count > 0)
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// 获取默认的客户级别编号
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public long GetDefaultLevelId(Guid quarazoDataId)
        {
            Model.LevelData model = GetModel(string.Format("ManufacturersId='{0}' AND IsDefault = 1 AND Release=1 ", quarazoDataId));
            if (model == null)
            {
                // 0 means the manufacturer has no released default level.
                return 0;
            }
            else
            {
                return model.Id;
            }
        }
    }
}
