/*
 * Records product price changes as ProductPriceRecord rows and pushes each change out to the
 * distributor-side price data inside the caller's SqlTransaction. AddPriceRecord, AddLevelRecord
 * and AddCustomerRecord each left-join the edited rows to the previous rows. They turn every
 * detected difference into a record stamped with one server time and an effect state taken from
 * effectTime, then hand the batch, sorted by CustomerId and ProductId, to Add. Add deletes earlier
 * records of the same kind for a supplier's own changes, inserts each record, and calls
 * ProductPriceParentChangeDal.UpdateMultiLevelProductPutaway for market, VIP and
 * appointed-customer types. The level and customer paths also bulk-insert pending "_Wait" rows for
 * future-dated changes once Add succeeds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类ProductPriceRecord:
    /// </summary>
    public class ProductPriceRecordDal : ProductPriceRecord
    {
        /// <summary>
        /// Database key handed to every helper DAL built here (ProductPriceParentChangeDal,
        /// ProductDataDal, WholeHouseProductDal and the _Wait DALs), so they all work against the
        /// same store; empty after the parameterless constructor.
        /// </summary>
        private string _dbName;
        /// <summary>
        /// Assigned a new instance at the start of every AddCustomerRecord call and used only there
        /// to look up current order prices.
        /// </summary>
        private ProductDataDal productDal;
        /// <summary>
        /// Replaced with a new instance at the start of every Add call; the propagation calls
        /// inside Add's loop rely on it being set first.
        /// </summary>
        private ProductPriceParentChangeDal parentchanepriceDal;

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ProductPriceRecordDal()
            : base()
        {
            // Empty key here means the helper DALs created later also receive an empty key.
            _dbName = "";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ProductPriceRecordDal(string dbkey)
            : base(dbkey)
        {
            // Kept locally as well as passed to the base class, because the base does not expose
            // it to the helper DALs built later.
            _dbName = dbkey;
        }
        #endregion 构造函数

        /// <summary>
        /// 获取所有供应商产品价格变动历史记录
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public virtual DataTable GetViewList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Pages over View_ProductPriceRecord rather than the raw table, selecting every
            // column.
            try
            {
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                // The keyword filter is applied to the caller's condition before it reaches the
                // inherited pager; orderBy is passed through unchanged.
                return GetListByPager("View_ProductPriceRecord", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                // On any failure the exception is handed to ExceptionHandler, and callers get a
                // null table with Counts forced to 0, so a null return must be checked before
                // reading rows.
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 获取产品价格记录信息
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <param name="tran">事务</param>
        /// <returns>产品价格记录</returns>
        public DataTable GetList(string strWhere, SqlTransaction tran)
        {
            // Runs on the given transaction so Add can see rows it has just written or is about to
            // delete in the same unit of work.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM ProductPriceRecord ");
                // A blank or whitespace-only condition returns the whole table; a null condition
                // throws on Trim, lands in the catch, and the method returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first result table is returned.
                return QueryTran(strSql.ToString(), tran).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return null;
        }

        /// <summary>
        /// 共享器人角标
        /// </summary>
        /// <returns></returns>
        public int GetNoReadQty()
        {
            // Starts at 0 so both a null scalar and a caught exception yield 0 rather than an
            // error.
            int cnt = 0;
            try
            {
                // Counts rows with Source=1 and IsRead=0; string.Format has no arguments here, so
                // the text is used as is.
                string sqlString = string.Format(@"SELECT COUNT(1) FROM [ProductPriceRecord] WHERE Source=1 AND IsRead=0");
                var result = GetSingle(sqlString);
                // GetSingle may return null, in which case the count stays 0; otherwise the scalar
                // is converted with TransInt32.
                if (result != null)
                {
                    cnt = result.TransInt32();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return cnt;
        }

        /// <summary>
        /// 添加产品价格记录,同供应商价格会替换(供改)
        /// </summary>
        /// <param name="list">产品价格记录列表</param>
        /// <returns>是否成功</returns>
        public bool Add(IList<Model.ProductPriceRecord> list, SqlTransaction tran)
        {
            // Any exception in the loop is logged and turns into false; rows already written
            // before the failure stay in the caller's transaction, so the caller decides whether
            // to roll back.
            try
            {
                //批量插入产品价格记录
                parentchanepriceDal = new ProductPriceParentChangeDal(_dbName);
                // Created once per call and reused for every VIP and AppointCustomer record in the
                // batch.
                Product_level_mid_Wait levelDal = new Product_level_mid_Wait(_dbName);
                Product_customer_mid_Wait customerDal = new Product_customer_mid_Wait(_dbName);
                // Records are processed strictly in list order, and the first failed insert or
                // propagation returns false, leaving later records unprocessed.
                foreach (var model in list)
                {
                    //供应商自己价格变动，先找之前的变动记录
                    if (model.ManufacturersId == model.CustomerId)
                    {
                        // A supplier changing its own price (ManufacturersId equals CustomerId)
                        // first removes prior records for the same customer, product and type that
                        // still have EffectState=-1, so only the newest such record remains.
                        var strWhere = string.Format(" CustomerId='{0}' AND ProductId={1} AND Type={2} AND EffectState=-1 ", model.CustomerId, model.ProductId, model.Type);
                        // MarketPrice and CostPrice keep only the base filter; VIP narrows it to
                        // one price level, AppointCustomer to one appointed customer.
                        switch (model.Type)
                        {
                            case (int)ProductPriceRecordTypeEnum.VIP:
                                // Without the level filter, a VIP change on one level would also
                                // delete pending records of the product's other levels.
                                strWhere += string.Format(" AND PriceLevelId={0} ", model.PriceLevelId);
                                //循环更新供应商下面所有分销商的等级价
                                var ps = GetList(strWhere, tran); //查找待删除记录的产品信息
                                // Runs before any delete, because the matched rows are needed to
                                // queue the sync entries; deleting first would leave nothing to
                                // read.
                                if (ps != null && ps.Rows.Count > 0)
                                {
                                    //清除详情
                                    levelDal.DeleteByWhere(" ProductPriceRecordId IN (SELECT Id FROM ProductPriceRecord WHERE " + strWhere + ")", tran);
                                    //新增供改消除历史定时任务
                                    foreach (System.Data.DataRow dr in ps.Rows)
                                    {
                                        // Only Id, ManufacturersId, ProductId and PriceLevelId are
                                        // copied from each row, which is all the sync insert
                                        // receives.
                                        var pmodel = new Model.ProductPriceRecord
                                        {
                                            Id = Transform.TransGuid(dr["Id"].ToString()),
                                            ManufacturersId = Transform.TransGuid(dr["ManufacturersId"].ToString()),
                                            ProductId = Transform.TransInt64(dr["ProductId"].ToString()),
                                            PriceLevelId = Transform.TransInt64(dr["PriceLevelId"].ToString()),

                                        };
                                        // Queued with a null transaction argument, once for every
                                        // removed VIP record.
                                        new SynDataUpdateDal().ProductPriceRecordInsert(pmodel, SynDataUpdateOperationTypeEnum.OrderChangeRecordConvertInsert, null);
                                    }
                                }
                                break;
                            case (int)ProductPriceRecordTypeEnum.AppointCustomer:
                                // For AppointCustomer no old rows are read and no sync entries are
                                // queued; only the linked Product_customer_mid_Wait rows are
                                // removed before the records themselves.
                                strWhere += string.Format(" AND PriceCustomerId='{0}' ", model.PriceCustomerId);
                                //循环更新供应商下面所有分销商的指定价
                                customerDal.DeleteByWhere(" ProductPriceRecordId IN (SELECT Id FROM ProductPriceRecord WHERE " + strWhere + ")", tran);
                                break;
                        }
                        // Runs after the _Wait detail deletes, whose subquery selects ids from
                        // ProductPriceRecord with the same filter; deleting the records first
                        // would leave that subquery matching nothing.
                        DeleteByWhere(strWhere, tran);
                    }
                    // The new record is inserted after the cleanup, so the delete above never
                    // removes the record being added.
                    if (!base.Add(model, tran))
                    {
                        return false;
                    }
                    //变动量=层级的检查 
                    switch (model.Type)
                    {
                        // Market price changes pass the old and new price in the market slots and
                        // zeros or Guid.Empty in the level and customer slots; CostPrice records
                        // fall through the switch and are stored without propagation.
                        case (int)ProductPriceRecordTypeEnum.MarketPrice:
                            #region //供应商对象属性映射(购进价，零售价等)
                            //变更对象作用于全部
                            if (!parentchanepriceDal.UpdateMultiLevelProductPutaway(model.ManufacturersId, model.CustomerId, model.ProductId, model.OldPrice, model.NewPrice,
                                0, 0, 0, Guid.Empty, 0, 0, tran))//分销批发价折扣变动
                            {
                                return false;
                            }
                            #endregion

                            break;
                        // VIP changes propagate only for Edit or Remove update types, passing
                        // PriceLevelId with the old and new price; a New level price is stored but
                        // not pushed out here.
                        case (int)ProductPriceRecordTypeEnum.VIP:
                            #region //供应商分销商等级价映射(等级售价)
                            //变更对象作用于该记录所属分销商
                            if (model.UpdateType == (int)ProductPriceRecordUpdateTypeEnum.Edit || model.UpdateType == (int)ProductPriceRecordUpdateTypeEnum.Remove)
                            {
                                if (!parentchanepriceDal.UpdateMultiLevelProductPutaway(model.ManufacturersId, model.CustomerId, model.ProductId, 0, 0,
                                model.PriceLevelId, model.OldPrice, model.NewPrice, Guid.Empty, 0, 0, tran))//分销批发价折扣变动
                                {
                                    return false;
                                }
                            }
                            #endregion

                            break;
                        // Appointed-customer changes fill only the last slots, PriceCustomerId
                        // with the old and new price, and propagate for every update type.
                        case (int)ProductPriceRecordTypeEnum.AppointCustomer:
                            #region //供应商分销商指定价
                            //变更对象作用于该记录所属分销商
                            if (!parentchanepriceDal.UpdateMultiLevelProductPutaway(model.ManufacturersId, model.CustomerId, model.ProductId, 0, 0,
                                0, 0, 0, model.PriceCustomerId, model.OldPrice, model.NewPrice, tran))//分销批发指定价变动
                            {
                                return false;
                            }
                            #endregion

                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
            // Reached when every record was inserted and propagated, including for an empty list.
            return true;
        }

        /// <summary>
        /// 添加产品价格记录
        /// </summary>
        /// <param name="manufacturersId">供应商ID</param>
        /// <param name="quarazoDataId">分销商ID</param>
        /// <param name="userAccount">操作人帐号</param>
        /// <param name="operationtype">操作类型</param>
        /// <param name="productModel">编辑的产品</param>
        /// <param name="oldproductModel">旧编辑的产品</param> 
        /// <param name="checkType">0同时校验 1校验 2不校验成本价</param>
        /// <returns>是否成功</returns>
        public bool AddPriceRecord(Guid manufacturersId, Guid quarazoDataId, string userAccount, ProductPriceRecordOperationTypeEnum operationtype, Model.ProductData productModel, Model.ProductData oldproductModel, int checkType, SqlTransaction tran, DateTime effectTime = new DateTime())
        {
            // Returns true without writing anything when either product is null, so nothing is
            // recorded for a product without a prior version.
            if (productModel == null || oldproductModel == null)
                return true;
            IList<Model.ProductData> list = new List<Model.ProductData> { productModel };
            IList<Model.ProductData> oldlist = new List<Model.ProductData> { oldproductModel == null ? new Model.ProductData() : oldproductModel };
            return AddPriceRecord(manufacturersId, quarazoDataId, userAccount, operationtype, list, oldlist, checkType, tran, effectTime);
        }

        /// <summary>
        /// 添加产品价格记录（套装会传入一些参数产品的成本价和市场价变动会生成变动记录）
        /// </summary>
        /// <param name="manufacturersId">供应商ID</param>
        /// <param name="quarazoDataId">分销商ID</param>
        /// <param name="userAccount">操作人帐号</param>
        /// <param name="operationtype">操作类型</param>
        /// <param name="mulproductModel">编辑的套装产品</param>
        /// <param name="oldmulproductModel">旧编辑的套装产品</param> 
        /// <param name="checkType">0同时校验 1校验 2不校验成本价</param>
        /// <returns>是否成功</returns>
        public bool AddPriceRecord(Guid manufacturersId, Guid quarazoDataId, string userAccount, ProductPriceRecordOperationTypeEnum operationtype, Model.MultiLevelProduct mulproductModel, Model.MultiLevelProduct oldmulproductModel, int checkType, SqlTransaction tran, DateTime effectTime = new DateTime())
        {
            // Same rule as the single-product overload: a missing new or old model records nothing
            // and still reports success.
            if (mulproductModel == null || oldmulproductModel == null)
                return true;
            var oldmulproduct = (oldmulproductModel == null) ? new Model.MultiLevelProduct() : oldmulproductModel;
            // Only ManuProductId, MarketPrice and CostPrice are carried over, so for multi-level
            // products only market and cost price differences can produce records.
            var productModel = new Model.ProductData { Id = mulproductModel.ManuProductId, MarketPrice = mulproductModel.MarketPrice, CostPrice = mulproductModel.CostPrice };
            var oldproduct = new Model.ProductData { Id = oldmulproduct.ManuProductId, MarketPrice = oldmulproduct.MarketPrice, CostPrice = oldmulproduct.CostPrice };
            return AddPriceRecord(manufacturersId, quarazoDataId, userAccount, operationtype, productModel, oldproduct, checkType, tran, effectTime);
        }

        /// <summary>
        /// 添加产品价格记录
        /// </summary>
        /// <param name="manufacturersId">供应商ID</param>
        /// <param name="quarazoDataId">分销商ID</param>
        /// <param name="userAccount">操作人帐号</param>
        /// <param name="operationtype">操作类型</param>
        /// <param name="productList">编辑的产品列表</param>
        /// <param name="oldproductList">旧编辑的产品列表</param> 
        /// <param name="checkType">0同时校验 1校验 2不校验成本价</param>
        /// <returns>是否成功</returns>
        public bool AddPriceRecord(Guid manufacturersId, Guid quarazoDataId, string userAccount, ProductPriceRecordOperationTypeEnum operationtype, IList<Model.ProductData> productList, IList<Model.ProductData> oldproductList, int checkType, SqlTransaction tran, DateTime effectTime = new DateTime())
        {
            // Nothing to compare means success with no database work.
            if (productList == null || productList.Count <= 0)
                return true;
            // A null old list becomes empty, so every product then lacks a match and, by the rule
            // below, produces no record.
            IList<Model.ProductData> oldlist = oldproductList ?? new List<Model.ProductData>();
            var list = new List<Model.ProductPriceRecord>();
            var serverTime = DateTime.Now;
            var isnotifypricemarket = true;
            var isnotifypricecost = true;
            // Both prices are recorded unless checkType names one to leave out:
            // PriceCheckTypeEnum.Cost suppresses cost records, PriceCheckTypeEnum.Market
            // suppresses market records, and any other value keeps both.
            if (checkType == (int)PriceCheckTypeEnum.Cost)
            {
                isnotifypricecost = false;
            }
            else if (checkType == (int)PriceCheckTypeEnum.Market)
            {
                isnotifypricemarket = false;
            }

            //将原始列表和新列表通过产品左匹配以便产品变化监控
            foreach (var entity in (from product in productList
                                    join oldproduct in oldlist on product.Id equals oldproduct.Id into leftproduct
                                    from oldproduct in leftproduct.DefaultIfEmpty()
                                    select new { product, oldproduct }))
            {
                // The join is a left join on product Id, so products with no previous version
                // reach here with a null oldproduct and are skipped.
                if (entity.oldproduct != null)
                {
                    // Example: market 100 to 120 with cost unchanged at 60 yields one MarketPrice
                    // record with OldPrice 100 and NewPrice 120, and no CostPrice record.
                    if (entity.product.MarketPrice != entity.oldproduct.MarketPrice || entity.product.CostPrice != entity.oldproduct.CostPrice)
                    {
                        if (isnotifypricemarket && entity.product.MarketPrice != entity.oldproduct.MarketPrice)
                        {
                            // EffectState is Wait only when effectTime is later than now; the
                            // default effectTime is DateTime.MinValue, so a caller that omits it
                            // gets Typed.
                            list.Add(new Model.ProductPriceRecord
                            {
                                Id = Guid.NewGuid(),
                                ManufacturersId = manufacturersId,
                                CustomerId = quarazoDataId,
                                ProductId = entity.product.Id,
                                Type = (int)ProductPriceRecordTypeEnum.MarketPrice,
                                OperationType = (int)operationtype,
                                UpdateType = (int)ProductPriceRecordUpdateTypeEnum.Edit,
                                OldPrice = entity.oldproduct.MarketPrice,
                                NewPrice = entity.product.MarketPrice,
                                CreateTime = serverTime,
                                Creater = userAccount,
                                EffectTime = effectTime,
                                EffectState = effectTime > DateTime.Now ? (int)ProductValuationEffectStatusEnum.Wait : (int)ProductValuationEffectStatusEnum.Typed
                            });
                        }
                        // Checked independently of the market branch, so changing both prices
                        // creates two records for the same product.
                        if (isnotifypricecost && entity.product.CostPrice != entity.oldproduct.CostPrice)
                        {
                            list.Add(new Model.ProductPriceRecord
                            {
                                Id = Guid.NewGuid(),
                                ManufacturersId = manufacturersId,
                                CustomerId = quarazoDataId,
                                ProductId = entity.product.Id,
                                Type = (int)ProductPriceRecordTypeEnum.CostPrice,
                                OperationType = (int)operationtype,
                                UpdateType = (int)ProductPriceRecordUpdateTypeEnum.Edit,
                                OldPrice = entity.oldproduct.CostPrice,
                                NewPrice = entity.product.CostPrice,
                                CreateTime = serverTime,
                                Creater = userAccount,
                                EffectTime = effectTime,
                                EffectState = effectTime > DateTime.Now ? (int)ProductValuationEffectStatusEnum.Wait : (int)ProductValuationEffectStatusEnum.Typed
                            });
                        }
                    }
                }
            }
            if (list.Count > 0)
            {
                // All records here share CustomerId = quarazoDataId, so the ordering effectively
                // sorts by ProductId before Add processes them in that order.
                return Add(list.OrderBy(l => l.CustomerId).ThenBy(l => l.ProductId).ToList(), tran);
            }
            return true;
        }

        /// <summary>
        /// A null product returns true; otherwise the product is wrapped in a list only to pass the
        /// emptiness check of the list overload.
        /// </summary>
        public bool AddLevelRecord(Guid manufacturersId, Guid quarazoDataId, string userAccount, ProductPriceRecordOperationTypeEnum operationtype, Model.ProductData productModel, IList<Model.Product_level_mid> list, IList<Model.Product_level_mid> oldlist, SqlTransaction tran, DateTime effectTime = new DateTime())
        {
            if (productModel == null)
                return true;
            IList<Model.ProductData> productList = new List<Model.ProductData> { productModel };
            return AddLevelRecord(manufacturersId, quarazoDataId, userAccount, operationtype, productList, list, oldlist, tran, effectTime);
        }

        /// <summary>
        /// productList only gates the call: a null or empty list returns true, while the changes
        /// come solely from list and oldlist, matched on ProductId and LevelId.
        /// </summary>
        public bool AddLevelRecord(Guid manufacturersId, Guid quarazoDataId, string userAccount, ProductPriceRecordOperationTypeEnum operationtype, IList<Model.ProductData> productList, IList<Model.Product_level_mid> list, IList<Model.Product_level_mid> oldlist, SqlTransaction tran, DateTime effectTime = new DateTime())
        {
            var wholeHouseProductDal = new WholeHouseProductDal(_dbName);
            // The WholeHouseProductDal above is constructed even when this returns early.
            if (productList == null || productList.Count <= 0)
                return true;
            list = list ?? new List<Model.Product_level_mid>();
            oldlist = oldlist ?? new List<Model.Product_level_mid>();
            var recordlist = new List<Model.ProductPriceRecord>();
            var publishlist = new List<Model.ProductPriceRecord>();
            var blisWait = new List<Model.Product_level_mid_Wait>();
            var serverTime = DateTime.Now;
            // Only the new list drives the join, so a level present in oldlist but missing from
            // list produces no record here, unlike AddCustomerRecord, which records such removals.
            foreach (var entity in (from levelmid in list
                                    join oldlevelmid in oldlist on new { levelmid.ProductId, levelmid.LevelId } equals new { oldlevelmid.ProductId, oldlevelmid.LevelId } into leftlevelmid
                                    from oldlevelmid in leftlevelmid.DefaultIfEmpty()
                                    select new { levelmid, oldlevelmid }))
            {
                // A row counts as changed when it is new or its OrderPrice differs; unchanged rows
                // produce no record, no wait row and no whole-house reset.
                if (entity.oldlevelmid == null || entity.levelmid.OrderPrice != entity.oldlevelmid.OrderPrice)
                {
                    var productpricerecordid = Guid.NewGuid();
                    var mb = Utility.ObjectToObject<Model.Product_level_mid_Wait>(entity.levelmid);
                    // A zero OrderPrice with a positive OrderPriceNew means the OrderPriceNew
                    // value is the price to record.
                    if (entity.levelmid.OrderPrice == 0 && entity.levelmid.OrderPriceNew > 0)
                    {
                        // Example: OrderPrice 0, OrderPriceNew 50, old OrderPrice 50: nothing
                        // really changed, so the row is skipped. With old 40, OrderPrice becomes
                        // 50 and the record shows 40 to 50.
                        if (entity.oldlevelmid != null && entity.levelmid.OrderPriceNew == entity.oldlevelmid.OrderPrice)
                        {
                            continue;
                        }
                        // The wait row was copied from the entity before this assignment, so it
                        // keeps the OrderPrice read earlier, while the record below uses the
                        // reassigned value.
                        entity.levelmid.OrderPrice = entity.levelmid.OrderPriceNew;
                    }
                    // Future-dated changes also get a pending Product_level_mid_Wait row, linked
                    // to the record through the shared generated id.
                    if (effectTime > DateTime.Now)
                    {
                        // A copied row without an Id gets a generated id, ManufacturersId set to
                        // quarazoDataId, and IsOrder and Release set to true; rows that already
                        // have an Id keep their copied values.
                        if (mb.Id == 0)
                        {
                            mb.Id = GetRandomId.CreateModelId();
                            mb.ManufacturersId = quarazoDataId;
                            mb.IsOrder = true;
                            mb.Release = true;
                        }
                        mb.ProductPriceRecordId = productpricerecordid;
                        blisWait.Add(mb);
                    }
                    // Only DropShipPower levels whose OrderPriceNew differs from the old
                    // OrderPrice, or that are new, are queued for sync, and the sync entry carries
                    // just the record Id and ManufacturersId.
                    if (entity.levelmid.DropShipPower && (entity.oldlevelmid == null || entity.levelmid.OrderPriceNew != entity.oldlevelmid.OrderPrice))
                        publishlist.Add(new Model.ProductPriceRecord
                        {
                            Id = productpricerecordid,
                            ManufacturersId = manufacturersId
                        });
                    // For a new level OldPrice equals NewPrice, both the current OrderPrice,
                    // because there is no earlier value to compare.
                    recordlist.Add(new Model.ProductPriceRecord
                    {
                        Id = productpricerecordid,
                        ManufacturersId = manufacturersId,
                        CustomerId = quarazoDataId,
                        ProductId = entity.levelmid.ProductId,
                        Type = (int)ProductPriceRecordTypeEnum.VIP,
                        OperationType = (int)operationtype,
                        UpdateType = entity.oldlevelmid == null ? (int)ProductPriceRecordUpdateTypeEnum.New : (int)ProductPriceRecordUpdateTypeEnum.Edit,
                        PriceLevelId = entity.levelmid.LevelId,
                        OldPrice = (entity.oldlevelmid == null ? entity.levelmid.OrderPrice : entity.oldlevelmid.OrderPrice),
                        NewPrice = entity.levelmid.OrderPrice,
                        CreateTime = serverTime,
                        Creater = userAccount,
                        EffectTime = effectTime,
                        EffectState = effectTime > DateTime.Now ? (int)ProductValuationEffectStatusEnum.Wait : (int)ProductValuationEffectStatusEnum.Typed
                    });

                    //维护生成整屋采购保存的价格 以备后需生成 
                    wholeHouseProductDal.ResetWholeHouseSettingPrice(quarazoDataId, entity.levelmid.LevelId, entity.levelmid.ProductId, tran);
                }
            }

            // Wait rows and sync entries are written only after Add succeeds, so a failed batch
            // leaves neither behind.
            if (recordlist.Count > 0)
            {
                bool resbool = Add(recordlist.OrderBy(l => l.CustomerId).ThenBy(l => l.ProductId).ToList(), tran);
                // The wait rows are bulk-inserted with ExecuteSqlBatchTran into the
                // Product_level_mid_Wait table.
                if (resbool && blisWait.Count > 0)
                {
                    DataTable dt = DataTableHelper.ListToDataTable<Model.Product_level_mid_Wait>(blisWait);//字段要与dt里字段一致
                    ExecuteSqlBatchTran(dt, "Product_level_mid_Wait");
                }
                if (resbool && publishlist.Count > 0)
                {
                    // Runs after the wait rows are written and does not change the result: resbool
                    // still comes only from Add.
                    new SynDataUpdateDal().ProductPriceRecordInsert(publishlist, SynDataUpdateOperationTypeEnum.ProductPriceRecordConvertInsert);
                }
                return resbool;
            }

            return true;
        }

        /// <summary>
        /// A null product returns true; otherwise it is wrapped in a list for the list overload.
        /// </summary>
        public bool AddCustomerRecord(Guid manufacturersId, Guid quarazoDataId, string userAccount, ProductPriceRecordOperationTypeEnum operationtype, Model.ProductData productModel, IList<Model.Product_customer_mid> list, IList<Model.Product_customer_mid> oldlist, SqlTransaction tran, DateTime effectTime = new DateTime())
        {
            if (productModel == null)
                return true;
            IList<Model.ProductData> productList = new List<Model.ProductData>() { productModel };
            return AddCustomerRecord(manufacturersId, quarazoDataId, userAccount, operationtype, productList, list, oldlist, tran, effectTime);
        }

        /// <summary>
        /// Detects added, changed and removed appointed-customer prices by matching list and
        /// oldlist on ProductId and CustomerId; productList only gates entry.
        /// </summary>
        public bool AddCustomerRecord(Guid manufacturersId, Guid quarazoDataId, string userAccount, ProductPriceRecordOperationTypeEnum operationtype, IList<Model.ProductData> productList, IList<Model.Product_customer_mid> list, IList<Model.Product_customer_mid> oldlist, SqlTransaction tran, DateTime effectTime = new DateTime())
        {
            // Returns before productDal is created, so an empty call leaves that field as it was.
            if (productList == null || productList.Count <= 0)
                return true;
            list = list ?? new List<Model.Product_customer_mid>();
            oldlist = oldlist ?? new List<Model.Product_customer_mid>();
            var recordlist = new List<Model.ProductPriceRecord>();
            var blisWait = new List<Model.Product_customer_mid_Wait>();
            var serverTime = DateTime.Now;
            // Created fresh per call because the lookups below read current order prices within
            // the caller's transaction.
            productDal = new ProductDataDal(_dbName);
            MultiLevelProductMarketCostOrderPrice oldmodel = null;
            // First pass: rows in the new list, joined left to their previous versions.
            foreach (var entity in (from customermid in list
                                    join oldcustomermid in oldlist on new { customermid.ProductId, customermid.CustomerId } equals new { oldcustomermid.ProductId, oldcustomermid.CustomerId } into leftcustomermid
                                    from oldcustomermid in leftcustomermid.DefaultIfEmpty()
                                    select new { customermid, oldcustomermid }))
            {
                // New customers and changed OrderPrice values produce records; rows with an
                // identical price are skipped.
                if (entity.oldcustomermid == null || entity.customermid.OrderPrice != entity.oldcustomermid.OrderPrice)
                {
                    // Reset for each changed row so a lookup made for an earlier new customer is
                    // never reused; for edited rows it stays null and is not read, because
                    // OldPrice then comes from the old row.
                    oldmodel = null;
                    //维护loginfo需要的旧价格信息
                    if (entity.oldcustomermid == null)
                    {
                        // A newly appointed customer has no old row, so the price in effect before
                        // the appointment is looked up for that customer and product to serve as
                        // OldPrice.
                        var itemlist = DataTableHelper.DataTableToList<MultiLevelProductMarketCostOrderPrice>(productDal.GetProductMarketCostOrderPrice(manufacturersId, quarazoDataId, entity.customermid.CustomerId, new List<long> { entity.customermid.ProductId }, tran));
                        oldmodel = (itemlist ?? new List<MultiLevelProductMarketCostOrderPrice>()).FirstOrDefault();
                        oldmodel = oldmodel ?? new MultiLevelProductMarketCostOrderPrice();
                    }

                    var productpricerecordid = Guid.NewGuid();
                    // As with levels, future-dated changes get a pending Product_customer_mid_Wait
                    // row sharing the record id; rows without an Id receive a generated id and
                    // default flags.
                    if (effectTime > DateTime.Now)
                    {
                        var mb = Utility.ObjectToObject<Model.Product_customer_mid_Wait>(entity.customermid);
                        if (mb.Id == 0)
                        {
                            mb.Id = GetRandomId.CreateModelId();
                            mb.ManufacturersId = quarazoDataId;
                            mb.IsOrder = true;
                            mb.Release = true;
                        }
                        mb.ProductPriceRecordId = productpricerecordid;
                        blisWait.Add(mb);
                    }
                    // UpdateType is New without an old row and Edit otherwise; CustomerId is
                    // always quarazoDataId while PriceCustomerId holds the appointed customer.
                    recordlist.Add(new Model.ProductPriceRecord
                    {
                        Id = productpricerecordid,
                        ManufacturersId = manufacturersId,
                        CustomerId = quarazoDataId,
                        ProductId = entity.customermid.ProductId,
                        Type = (int)ProductPriceRecordTypeEnum.AppointCustomer,
                        OperationType = (int)operationtype,
                        UpdateType = entity.oldcustomermid == null ? (int)ProductPriceRecordUpdateTypeEnum.New : (int)ProductPriceRecordUpdateTypeEnum.Edit,
                        PriceCustomerId = entity.customermid.CustomerId,
                        OldPrice = (entity.oldcustomermid == null ? oldmodel.OrderPrice : entity.oldcustomermid.OrderPrice),
                        NewPrice = entity.customermid.OrderPrice,
                        CreateTime = serverTime,
                        Creater = userAccount,
                        EffectTime = effectTime,
                        EffectState = effectTime > DateTime.Now ? (int)ProductValuationEffectStatusEnum.Wait : (int)ProductValuationEffectStatusEnum.Typed
                    });
                }
            }
            // Second pass: old rows with no counterpart in the new list are appointments that were
            // removed, found by reversing the join and keeping only unmatched rows.
            foreach (var lostentity in (from oldcustomermid in oldlist
                                        join customermid in list on new { oldcustomermid.ProductId, oldcustomermid.CustomerId } equals new { customermid.ProductId, customermid.CustomerId } into leftcustomermid
                                        from customermid in leftcustomermid.DefaultIfEmpty()
                                        select new { customermid, oldcustomermid }).Where(lp=> lp.customermid==null))
            {
                // The price that applies after the removal is looked up, and a default model is
                // used when the lookup returns no row.
                var itemlist = DataTableHelper.DataTableToList<MultiLevelProductMarketCostOrderPrice>(productDal.GetProductMarketCostOrderPrice(manufacturersId, quarazoDataId, lostentity.oldcustomermid.CustomerId, new List<long> { lostentity.oldcustomermid.ProductId }, tran));
                oldmodel = (itemlist ?? new List<MultiLevelProductMarketCostOrderPrice>()).FirstOrDefault();
                oldmodel = oldmodel ?? new MultiLevelProductMarketCostOrderPrice();
                var productpricerecordid = Guid.NewGuid();
                // Wait rows for removals are copied from the old row as is, with no generated Id
                // or flag defaults, and only the record id is set.
                if (effectTime > DateTime.Now)
                {
                    var mb = Utility.ObjectToObject<Model.Product_customer_mid_Wait>(lostentity.oldcustomermid);
                    mb.ProductPriceRecordId = productpricerecordid;
                    blisWait.Add(mb);
                }
                // A removal goes from the old appointed price (OldPrice) to the looked-up price
                // (NewPrice), for example 80 back to 95.
                recordlist.Add(new Model.ProductPriceRecord
                {
                    Id = productpricerecordid,
                    ManufacturersId = manufacturersId,
                    CustomerId = quarazoDataId,
                    ProductId = lostentity.oldcustomermid.ProductId,
                    Type = (int)ProductPriceRecordTypeEnum.AppointCustomer,
                    OperationType = (int)operationtype,
                    UpdateType = (int)ProductPriceRecordUpdateTypeEnum.Remove,
                    PriceCustomerId = lostentity.oldcustomermid.CustomerId,
                    OldPrice = lostentity.oldcustomermid.OrderPrice,
                    NewPrice = oldmodel.OrderPrice,
                    CreateTime = serverTime,
                    Creater = userAccount,
                    EffectTime = effectTime,
                    EffectState = effectTime > DateTime.Now ? (int)ProductValuationEffectStatusEnum.Wait : (int)ProductValuationEffectStatusEnum.Typed
                });
            }
            // Added, edited and removed records go to Add in one sorted batch, and the wait rows
            // are bulk-inserted only if that succeeds.
            if (recordlist.Count > 0)
            {
                bool resbool = Add(recordlist.OrderBy(l => l.CustomerId).ThenBy(l => l.ProductId).ToList(), tran);
                // The bulk insert's own outcome does not change the returned value.
                if (resbool && blisWait.Count > 0)
                {
                    DataTable dt = DataTableHelper.ListToDataTable<Model.Product_customer_mid_Wait>(blisWait);//字段要与dt里字段一致
                    ExecuteSqlBatchTran(dt, "Product_customer_mid_Wait");
                }
                // A false result from Add means no wait rows were written, although Add may
                // already have written some records before failing.
                return resbool;
            }
            return true;
        }
    }
}
