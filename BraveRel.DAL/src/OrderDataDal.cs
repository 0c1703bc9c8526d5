/*
 * Reads and writes order records. The read side runs paging views, aggregate SQL and stored
 * procedures. The write side keeps the order row, its product lines, output rows, stock figures,
 * promotion sold quantities, coupons and commission rows in step with one another. Each write
 * method first builds fresh collaborator DAL objects with the same database key. It then opens one
 * SqlConnection and SqlTransaction and hands that transaction to every collaborator call, so the
 * row changes commit or roll back together. UpdateOrderAll handles both insert and edit, chosen by
 * whether the order id exists. UpdateOrderCheck rewrites an existing order and then calls
 * OrderCheckCalc inside the same transaction. CancelOrder reverses stock, promotion, deposit and
 * commission effects before marking the order cancelled. Failures are logged through
 * ExceptionHandler and reported as false, null or an empty table rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.DAL
{
    /// <summary>
    /// 订单数据表(订单中心)
    /// </summary>
    public class OrderDataDal : OrderData
    {

        /// <summary>
        /// Database key handed to every collaborator DAL this class creates, so they work against
        /// the same database as the base class. It is set once by a constructor and never changed.
        /// </summary>
        private string _dbName;//需要操作的数据库
        /// <summary>
        /// This field and the other collaborator fields below start null. Each method that uses one
        /// assigns a new instance just before use, so no value carries meaning from one call to the
        /// next.
        /// </summary>
        private Order_product_mid opmidDal;//订单的商品订单表
        private ShoppingCartData shoppingCartDal;//购物车
        private OutputData outputDal;
        private AttachmentData attDal;//附件数据表
        private AttachmentDataTemp atttmpdal;

        private LogisticsDataDal logisticsDal;//配送单
        private Product_logistics_mid logisticsmidDal;//物流快递商品关联表

        private ProceedsDataDal proceedsDal;
        private StockDal strockDal;
        private SalesPresellDal salespresellDal;//促销商品
        private BillNoFormulateDal bllNoFormulateDal;//单据编号生成器

        private CustomerDataDal customerDal;

        private BillOperationLogDal billoperationlogDal;
        private StockSettingDal stocksettingDal;

        private CouponRecordDal couponrecordDal;
        private DistributionCommissionGrantDal commissionGrantDal;

        private MergeOutputDal mergeoutputDal;
        private ProductDataDal productDal;
        private OutputDataDal outputdataDal;

        private OrderReceiveAddressDataDal orderreceiveDal;//订单收货地址

        private MemberPointCustomerLogDal pointLogDal;//会员积分记录表

        /// <summary>
        /// Parameterless form: the key stays an empty string, and every collaborator built later in
        /// a method gets that same value.
        /// </summary>
        public OrderDataDal()
        {
            this._dbName = "";
        }

        /// <summary>
        /// Keyed form: the key goes to the base class and is also kept in _dbName, so the
        /// collaborator DALs built inside each method are constructed with the same key.
        /// </summary>
        public OrderDataDal(string dbkey)
            : base(dbkey)
        {
            this._dbName = dbkey;
        }

        /// <summary>
        /// 获取客户ID列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetCustomerIdDT(string orderIds)
        {
            // Any failure, including a bad SQL result, is logged, and an empty table is returned
            // instead of null.
            try
            {
                // Each comma-separated piece goes through Transform.TransInt64 before being joined
                // again, so the IN list holds only Int64 values formatted by .NET; for example
                // "12,34" yields "12,34".
                string safeIds = string.Join(",", orderIds.Split(',').Select(s => Transform.TransInt64(s)));
                // DISTINCT collapses repeated customers, so a customer who owns several of the
                // listed orders appears in one row.
                string sql = " select Distinct CustomerId from OrderData where Id in (" + safeIds + ") ";
                return Query(sql).Tables[0];
            }
            catch (Exception ex)
            {
                // Callers always get a DataTable back from this method, so they can read Rows
                // without a null check; an empty table may mean either no match or an error.
                ExceptionHandler.HandleException(ex);
                return new DataTable();
            }
        }

        /// <summary>
        /// 根据视图进行查询分页
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetListByView(Guid manufacturersId, Guid quarazoDataId, Guid staffId, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts, string searchContent = "")
        {
            // The free-text condition is passed through the keyword filter before it reaches the
            // procedure, because Proc_View_Order receives it as plain text in @Wheres.
            strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
            // Counts is set before the try block, so it is 0 if anything fails before RunProcedure
            // assigns it.
            Counts = 0;
            try
            {
                // The parameter positions are fixed: the assignments below address them by index 0
                // to 8, so adding or reordering a parameter means renumbering every assignment
                // after it.
                SqlParameter[] parameters = new SqlParameter[] { 
                    new SqlParameter("@ManufacturersId", SqlDbType.VarChar,100),
                    new SqlParameter("@QuarazoDataId", SqlDbType.VarChar,100),
                    new SqlParameter("@StaffId", SqlDbType.VarChar,100),
                    new SqlParameter("@Wheres", SqlDbType.VarChar,1000000),
                    new SqlParameter("@SearchContent", SqlDbType.VarChar,1000000),
                    new SqlParameter("@OrderBys", SqlDbType.VarChar,500),
                    new SqlParameter("@pageSize", SqlDbType.VarChar,50),
                    new SqlParameter("@pageIndex", SqlDbType.VarChar,50),
                    new SqlParameter("@Counts", SqlDbType.Int)
                };
                // The three Guids travel as their string form in VarChar(100) parameters rather
                // than as uniqueidentifier values.
                parameters[0].Value = manufacturersId.ToString();
                parameters[1].Value = quarazoDataId.ToString();
                parameters[2].Value = staffId.ToString();
                parameters[3].Value = strWhere;
                parameters[4].Value = searchContent;
                parameters[5].Value = orderBy;
                // pageSize and pageIndex are ints placed into parameters declared VarChar(50), so
                // ADO.NET sends them as text to the procedure.
                parameters[6].Value = pageSize;
                parameters[7].Value = pageIndex;
                // @Counts is the only output parameter; RunProcedure hands its value back through
                // the out argument.
                parameters[8].Direction = ParameterDirection.Output;

                // Only the first table of the returned DataSet is used as the page of rows; the
                // total row count comes back separately through Counts.
                return RunProcedure("Proc_View_Order", parameters, "ds", out Counts).Tables[0];
            }
            catch (Exception ex)
            {
                // On failure this overload returns an empty table, and Counts keeps the 0 set
                // above.
                ExceptionHandler.HandleException(ex);
                return new DataTable();
            }
        }

        /// <summary>
        /// 根据视图进行查询分页 - 打款登记
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="Counts">总数量</param>
        /// <returns></returns>
        public DataTable GetListByViewForPayment(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Keyword filtering happens inside the try block here, so an exception from the
                // filter is also logged and turned into a null result.
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                // GetListByPager does the paging over View_Order_Payment with all columns ("*")
                // and fills Counts itself.
                return GetListByPager("View_Order_Payment", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Unlike the neighbouring methods, this one returns null on failure, so callers
                // must test for null before reading rows.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 根据视图对所有数据汇总
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns></returns>
        public DataTable GetPaymentSum(string strWhere)
        {
            try
            {
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                // Each SUM is wrapped in isnull so an empty match returns 0 instead of NULL.
                // waitProceedsMoney is total minus waiting-for-check minus received: for
                // NewSumPrice 1000, waitCheckMoney 200 and proceedsMoney 300 it is 500. strWhere
                // is inserted after WHERE unchanged, so it must be a non-empty condition such as
                // "1=1".
                string strSql = string.Format(@"select isnull(sum(NewSumPrice),0) NewSumPrice,isnull(sum(waitCheckMoney),0)waitCheckMoney,isnull(sum(proceedsMoney),0)proceedsMoney,isnull(sum(NewSumPrice),0)-isnull(sum(waitCheckMoney),0)-isnull(sum(proceedsMoney),0) waitProceedsMoney from [View_Order_Payment] where {0}", strWhere);
                // An aggregate query without GROUP BY yields one row even when nothing matches, so
                // callers can read Rows[0] when no exception occurred.
                return Query(strSql).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return new DataTable();
            }
        }

        /// <summary>
        /// 根据视图进行查询分页
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetListByViewForPaymentSum(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // A non-empty condition is prefixed with " and " before filtering, so
            // Proc_GetOrderPaymentSum receives it in that joinable form; an empty or null
            // condition is passed on unprefixed.
            if (!string.IsNullOrEmpty(strWhere))
            {
                strWhere = "  and " + strWhere;
            }
            // Filtering runs after the prefix is added, so the filter sees the full " and ..."
            // text.
            strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
            Counts = 0;
            try
            {
                // Fixed parameter order again: indexes 0 to 4 below must match these positions,
                // and @Counts at index 4 is the output.
                SqlParameter[] parameters = new SqlParameter[] { 
                    new SqlParameter("@strWhere", SqlDbType.VarChar,1000000),
                    new SqlParameter("@OrderByFld", SqlDbType.VarChar,500),
                    new SqlParameter("@pageSize", SqlDbType.VarChar,50),
                    new SqlParameter("@pageIndex", SqlDbType.VarChar,50),
                    new SqlParameter("@Counts", SqlDbType.Int)
                };
                parameters[0].Value = strWhere;
                parameters[1].Value = orderBy;
                parameters[2].Value = pageSize;
                parameters[3].Value = pageIndex;
                parameters[4].Direction = ParameterDirection.Output;
                // The first result table is the page, and the output parameter @Counts supplies
                // the total through the out argument.
                return RunProcedure("Proc_GetOrderPaymentSum", parameters, "ds", out Counts).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return new DataTable();
            }
        }


        /// <summary>
        /// 根据视图进行查询分页
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetListByViewForOrderRecord(long orderid)
        {
            try
            {
                // The order id is a long formatted straight into the SQL. Rows come back sorted by
                // UpdateState ascending, then by createtime newest first within each UpdateState.
                string strWhere = string.Format("select * from View_OrderRecordMidProduct where orderid={0} order by UpdateState,createtime desc", orderid);
                return Query(strWhere).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return new DataTable();
            }
        }



        #region 订单的大Bill操作

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public ReturnData UpdateOrderAll(Model.OrderData item, List<Model.Order_product_mid> midList,
            List<Model.OutputData> outputList, bool isCustomer, List<Model.Order_product_mid> salespreseproList = null)
        {
            // The result object starts with its default values; Result is written only on the
            // early-exit paths or once at the end from isSuccess.
            var result = new ReturnData();
            #region 更新活动商品ID
            // Before anything is saved, product lines that arrived with UnitId 0 get the product's
            // UnitId, found by one batch query for all such lines.
            if (midList != null && midList.Count > 0)
            {
                try
                {
                    // The lookup runs only if at least one line has UnitId 0; lines that already
                    // carry a unit are never touched.
                    if (midList.Where(m => m.UnitId == 0).Count() > 0)
                    {
                        productDal = new ProductDataDal(_dbName);
                        string productIds = "";
                        // Builds a trailing-comma id list such as "5,9," from the lines with
                        // UnitId 0.
                        midList.Where(m => m.UnitId == 0).ToList().ForEach(pid => { productIds = productIds + pid.ProductId.ToString() + ","; });
                        // Appending "-1" closes the trailing comma, so ids 5 and 9 become " Id
                        // in(5,9,-1)" and the SQL stays valid. Only Id and UnitId are selected.
                        var productList = DataTableHelper.DataTableToList<Model.ProductData>(productDal.GetList(0, "Id,UnitId", string.Format(" Id in({0})", productIds + "-1"), " Id "));
                        Model.ProductData product = null;
                        // Lines whose product is not in the result keep UnitId 0; when a product
                        // id repeats, each of its lines takes the same product's UnitId.
                        foreach (var opm in midList)
                        {
                            if (opm.UnitId == 0)
                            {
                                product = productList.Where(p => p.Id == opm.ProductId).FirstOrDefault();
                                if (product != null)
                                {
                                    opm.UnitId = product.UnitId;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure in this lookup is logged and swallowed, so the save carries on
                    // with whatever UnitIds were filled before the error.
                    ExceptionHandler.HandleException(ex);
                }
            }
            #endregion
            // All collaborators are created here with the same _dbName so that the transaction
            // opened below can be passed to each of them.
            opmidDal = new Order_product_mid(_dbName);
            outputDal = new OutputData(_dbName);
            shoppingCartDal = new ShoppingCartData(_dbName);
            strockDal = new StockDal(_dbName);
            salespresellDal = new SalesPresellDal(_dbName);
            couponrecordDal = new CouponRecordDal(_dbName);
            commissionGrantDal = new DistributionCommissionGrantDal(_dbName);
            bllNoFormulateDal = new BillNoFormulateDal(_dbName);
            productDal = new ProductDataDal(_dbName);
            orderreceiveDal = new OrderReceiveAddressDataDal(_dbName);
            customerDal = new CustomerDataDal(_dbName);
            SystemSettingDal systemSet = new SystemSettingDal(_dbName);

            // Local collaborator used only on the edit and insert paths for the distribution
            // product rules.
            DistributionOrderProductDal distributionOrderProductDal = new DistributionOrderProductDal(_dbName);

            // Stays false unless the whole transaction commits; it becomes result.Result at the
            // end.
            bool isSuccess = false;

            #region 批量取供货价
            // A missing customer is replaced by a new CustomerData, so the comparison below and
            // the later presell check can still read its fields.
            var customerData = customerDal.GetModel(item.CustomerId) ?? new Model.CustomerData();
            // Cost prices are refreshed from the product table only when the customer's
            // ManufacturersId equals its ParentId.
            if (customerData.ManufacturersId == customerData.ParentId)
            {
                // One query fetches CostPrice for every product on the order whose SupplierId is
                // not Guid.Empty. Each matching line's OrderCostPrice is overwritten with it;
                // lines without a returned product keep the value they arrived with.
                var productList = DataTableHelper.DataTableToList<Model.ProductData>(productDal.GetList(0, "Id,CostPrice", string.Format(" ID IN ({0}) AND SupplierId<>'{1}'", string.Join(",", midList.Select(t => t.ProductId)), Guid.Empty), "Id"));
                foreach (var mid in midList)
                {
                    Model.ProductData item2 = productList
                        .FirstOrDefault(t => t.Id == mid.ProductId);
                    if (item2 != null)
                    {
                        mid.OrderCostPrice = item2.CostPrice;
                    }
                }
            }
            #endregion
            // One connection and one transaction cover every write below, and each collaborator
            // call receives trans, so a rollback undoes the order row, lines, outputs, stock and
            // commission changes together.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        if (midList != null && midList.Count > 0 && !item.IsChangeLoadingFee)
                        {
                            item.LoadingFeePrice = midList.Sum(m => m.UnitLoadingFee * m.UnitCount);
                        }
                        // Money fields are rounded to two decimals with AwayFromZero before any
                        // arithmetic, so a midpoint goes up in size: 2.345 becomes 2.35, and
                        // -2.345 becomes -2.35.
                        item.OldSumPrice = Math.Round(item.OldSumPrice, 2, MidpointRounding.AwayFromZero);
                        item.PrivilegePrice = Math.Round(item.PrivilegePrice, 2, MidpointRounding.AwayFromZero);
                        item.SpecialPrice = Math.Round(item.SpecialPrice, 2, MidpointRounding.AwayFromZero);
                        item.CouponPrice = Math.Round(item.CouponPrice, 2, MidpointRounding.AwayFromZero);
                        item.LoadingFeePrice = Math.Round(item.LoadingFeePrice, 2, MidpointRounding.AwayFromZero);

                        // Zero orders keep the NewSumPrice and SpecialPrice they arrived with;
                        // only other orders have one of them derived.
                        if (!item.IsZeroOrder)
                        {
                            if (!item.IsSpecial)
                            {
                                // Normal orders derive the payable total from its parts. With Old
                                // 100, Privilege 5, Special 0, Coupon 10, Distribution 0 and
                                // LoadingFee 3, NewSumPrice becomes 88.
                                item.NewSumPrice = item.OldSumPrice - item.PrivilegePrice - item.SpecialPrice - item.CouponPrice - item.DistributionPrice + item.LoadingFeePrice;
                            }
                            else
                            {
                                // Special-price orders keep the caller's NewSumPrice and make
                                // SpecialPrice the balancing figure. With Old 100, New 80,
                                // Privilege 5, Coupon 10, Distribution 0 and LoadingFee 3,
                                // SpecialPrice = 100-80-5-10-0+3 = 8, which satisfies the formula
                                // on the other branch.
                                item.SpecialPrice = item.OldSumPrice - item.NewSumPrice - item.PrivilegePrice - item.CouponPrice - item.DistributionPrice + item.LoadingFeePrice;
                            }
                        }

                        // Any CompleteTime earlier than TimeHelper.SqlMinTime, such as an unset
                        // DateTime, is raised to that value before it is written.
                        if (item.CompleteTime < TimeHelper.SqlMinTime)
                        {
                            item.CompleteTime = TimeHelper.SqlMinTime;
                        }

                        // Whether the id already exists decides the whole flow: the update branch
                        // replaces lines and outputs, and the insert branch adds the order, lines,
                        // addresses, outputs, stock and coupon use.
                        if (Exists(item.Id))//判断是否存在.存在则为更新
                        {
                            // GetModel may return null here, so a blank order stands in; LiveIds
                            // is copied from the stored row so that Update does not overwrite it
                            // with the caller's value.
                            var order = GetModel(item.Id);
                            order = order ?? new Model.OrderData();
                            item.LiveIds = order.LiveIds;

                            //是否为预售订单处理
                            if (item.IsSalesPresell)
                            {
                                //是否存在预售商品
                                if (!midList.Exists(t => t.SalesPresellId > 0))
                                {
                                    // An order flagged as presell with no line carrying a
                                    // SalesPresellId loses the flag, and ActivityTpye 1 is reset
                                    // to 0 with it; other ActivityTpye values stay.
                                    item.IsSalesPresell = false;
                                    if (item.ActivityTpye == 1)
                                    {
                                        item.ActivityTpye = 0;
                                    }
                                }
                            }

                            // Editing requires an order number that already exists. A null or
                            // blank OrderNo rolls back, returns a retry message and logs the
                            // manufacturer and customer ids.
                            if (item.OrderNo == null || string.IsNullOrEmpty(item.OrderNo.Trim()))
                            {
                                trans.Rollback();
                                result.Result = false;
                                result.Message = "保存失败,请重试.";
                                ExceptionHandler.HandleException(string.Format("修改订单时单号为空【{0}】【{1}】", item.ManufacturersId, item.CustomerId));
                                return result;
                            }
                            //修改订单
                            if (!Update(item, trans))
                            {
                                // The order row itself is written first; if Update reports false,
                                // nothing else is attempted.
                                trans.Rollback();
                                result.Result = false;
                                return result;
                            }
                            // Lines are replaced only when the caller sent at least one; an empty
                            // list leaves the stored lines and LiveIds as they are.
                            if (midList.Count > 0)
                            {
                                #region 为了分销保存sku信息
                                // A snapshot of the stored lines (Id, product, gift flag, count,
                                // LiveId, presell id, cost price) is taken before the delete
                                // below, because the re-added lines borrow these values.
                                Model.Order_product_mid oldMid = null;
                                var mdt = opmidDal.GetList(string.Format("[OrderId]={0}", item.Id));
                                var oldMidList = new List<Model.Order_product_mid>();
                                // The snapshot is built row by row with Transform conversions;
                                // isGift is compared with the text "True", which is how a SQL bit
                                // value prints through ToString.
                                for (int i = 0; i < mdt.Rows.Count; i++)
                                {
                                    oldMidList.Add(new Model.Order_product_mid()
                                    {
                                        Id = Transform.TransInt64(mdt.Rows[i]["id"].ToString()),
                                        ProductId = Transform.TransInt64(mdt.Rows[i]["productId"].ToString()),
                                        IsGift = (mdt.Rows[i]["isGift"].ToString() == "True"),
                                        UnitCount = Transform.TransDecimal(mdt.Rows[i]["UnitCount"]),
                                        LiveId = Transform.TransInt64(mdt.Rows[i]["LiveId"].ToString()),
                                        SalesPresellId = Transform.TransInt64(mdt.Rows[i]["SalesPresellId"].ToString()),
                                        OrderCostPrice = Transform.TransDecimal(mdt.Rows[i]["OrderCostPrice"])
                                    });
                                }
                                #endregion
                                //先删除原先的订单商品
                                opmidDal.DeleteByWhere(string.Format("[OrderId]={0}", item.Id), trans);
                                //添加订单商品
                                string specialsIds = "";
                                // After the stored lines are deleted, each incoming line is
                                // re-added in caller order, its sold quantity is adjusted, and on
                                // customer saves the matching cart rows are removed.
                                for (int i = 0; i < midList.Count; i++)
                                {
                                    #region 为了分销保存sku信息
                                    // An old line matches on ProductId plus IsGift, and the first
                                    // match wins, so the gift and non-gift lines of one product
                                    // pair up separately.
                                    oldMid = oldMidList.Where(om => om.ProductId == midList[i].ProductId && om.IsGift == midList[i].IsGift).FirstOrDefault();
                                    if (oldMid != null && oldMid.Id > 0)
                                    {
                                        // Reusing the old Id keeps line ids stable across edits.
                                        // LiveId and OrderCostPrice also come from the old row,
                                        // overriding the cost price refreshed at the top of the
                                        // method.
                                        midList[i].Id = oldMid.Id;
                                        midList[i].LiveId = oldMid.LiveId;
                                        midList[i].OrderCostPrice = oldMid.OrderCostPrice;
                                        // Only positive LiveIds are collected, comma-separated
                                        // without a leading comma: LiveIds 7 and 9 give "7,9".
                                        if (oldMid.LiveId > 0)
                                        {
                                            specialsIds = specialsIds + (string.IsNullOrEmpty(specialsIds) ? "" : ",") + oldMid.LiveId;
                                        }
                                    }
                                    #endregion
                                    // The return value of Add is not checked on this path; a
                                    // failure surfaces only as an exception, which rolls
                                    // everything back.
                                    opmidDal.Add(midList[i], trans);
                                    if (midList[i].SalesPresellId > 0)
                                    {
                                        // UpdateSoldQty receives the old and the new count for the
                                        // presell: a line that went from 3 to 5 passes (3, 5), and
                                        // a brand-new line passes (0, new count).
                                        salespresellDal.UpdateSoldQty(midList[i].SalesPresellId, oldMid != null ? oldMid.UnitCount : 0, midList[i].UnitCount, trans);
                                    }
                                    // For customer-side saves, ordered products leave the cart;
                                    // the delete is keyed on CustomerId and ProductId, so every
                                    // cart row for that product goes.
                                    if (isCustomer)
                                    {
                                        shoppingCartDal.DeleteByWhere(string.Format("[CustomerId]='{0}' AND [ProductId]={1}", item.CustomerId, midList[i].ProductId), trans);
                                    }
                                }
                                //修改订单后，修改促销商品销售量
                                foreach (var oldmid in oldMidList)
                                {
                                    // Second pass over the old lines: a presell line whose product
                                    // no longer has a non-gift line, or whose new line has no
                                    // presell id, gets its whole old count handed back through
                                    // UpdateSoldQty(old, 0).
                                    if (oldmid.SalesPresellId > 0)
                                    {
                                        // Only non-gift new lines count as the replacement here,
                                        // matched by ProductId.
                                        var c = midList.FirstOrDefault(t => !t.IsGift && t.ProductId == oldmid.ProductId);
                                        if (c == null || c.SalesPresellId == 0)
                                        {
                                            salespresellDal.UpdateSoldQty(oldmid.SalesPresellId, oldmid.UnitCount, 0, trans);
                                        }
                                    }
                                }
                                #region 为了分销保存sku信息
                                // LiveIds is rewritten with the ids gathered in the loop,
                                // replacing the value copied at the start of the branch; when no
                                // old line had a positive LiveId it becomes an empty string.
                                Update(string.Format("LiveIds='{0}'", specialsIds), string.Format("Id={0}", item.Id), trans);
                                #endregion
                            }
                            // Output rows are replaced only when the caller supplies some; an
                            // empty list keeps the stored outputs and stock untouched.
                            if (outputList.Count() > 0)
                            {
                                #region 获取修改订单之前出库单信息 以及 相应的库存设置和产品的出库数量
                                // The stored output rows are read before they are deleted, because
                                // each one drives a stock call below.
                                var outputdt = outputDal.GetList(string.Format("[OrderId]={0}", item.Id));
                                #endregion
                                //先删除原先库存信息
                                for (int i = 0; i < outputdt.Rows.Count; i++)
                                {
                                    // Each old output row goes to UpdateStockOrder with first
                                    // argument 0, the step the existing comment describes as
                                    // removing the old stock information. The new totals follow
                                    // later with first argument 1.
                                    strockDal.UpdateStockOrder(0, item.ManufacturersId, Convert.ToInt64(outputdt.Rows[i]["OrderId"]), Convert.ToInt64(outputdt.Rows[i]["ProductId"]), Convert.ToDecimal(outputdt.Rows[i]["OrderCount"]), Guid.Empty, trans);
                                }
                                //先删除原先的出库单信息
                                outputDal.DeleteByWhere(string.Format("[OrderId]={0}", item.Id), trans);

                                //添加出库单信息
                                for (int i = 0; i < outputList.Count(); i++)
                                {
                                    // New output rows are inserted after the old ones are deleted;
                                    // as with the lines, the result of Add is not checked.
                                    outputDal.Add(outputList[i], trans);
                                }

                                #region  分离库存操作(先减后增操作)
                                // New outputs are grouped by product so that stock is updated once
                                // per product: two rows for product 5 with OrderCount 2 and 3
                                // produce one call with 5, using the first row's OrderId.
                                var outputlist1 = from x in outputList
                                                  group x by x.ProductId
                                                      into g
                                                      select new { OrderId = g.First().OrderId, ProductId = g.First().ProductId, OrderCount = g.Sum(s => s.OrderCount) };

                                foreach (var t in outputlist1)
                                {
                                    // Runs once per product group, after all old rows have been
                                    // handled, matching the region's subtract-then-add order.
                                    strockDal.UpdateStockOrder(1, item.ManufacturersId, t.OrderId, t.ProductId, t.OrderCount, Guid.Empty, trans);
                                }
                                #endregion
                            }

                            //分配、取消优惠券处理
                            if (item.CouponId > 0 && !item.IsCoupon)
                            {
                                // An order that still has a CouponId but whose IsCoupon flag is
                                // now false gets its coupon handed back through UpdateCouponNoUse.
                                couponrecordDal.UpdateCouponNoUse(item.ManufacturersId, item.CustomerId, item.Id, trans);
                            }
                            #region 提成规则（修改时生成提成数据）
                            // Filled by UpdateDistributionProductRule and then passed to the
                            // commission update, so the rule step must run first.
                            List<Model.DistributionOrderProduct> distributionOrderProductList = new List<Model.DistributionOrderProduct>();
                            // A false result from the rule update aborts the whole save.
                            if (!distributionOrderProductDal.UpdateDistributionProductRule(item, midList, trans, out distributionOrderProductList))
                            {
                                trans.Rollback();
                                result.Result = false;
                                return result;
                            }
                            // Commission rows are touched only when the utility config value
                            // AllowDistribution is exactly "1".
                            if (BraveRel.Comm.ConfigHelper.GetConfig("utility", "DistributionSetting", "AllowDistribution") == "1")
                            {
                                // ProductDetailList carries the final lines, with their reused
                                // Ids, into the commission update.
                                item.ProductDetailList = midList;
                                // The last argument true is passed on this path, whereas the
                                // attachment overload calls the same method with four arguments.
                                if (!commissionGrantDal.UpdateDistributionOrderData(item, false, distributionOrderProductList, trans, true))
                                {
                                    trans.Rollback();
                                    result.Result = false;
                                    return result;
                                }
                            }
                            #endregion
                        }
                        else
                        {
                            #region 预售修改+分享皆可购活动修改
                            // Insert path: a new presell order is first checked against presell
                            // quantities inside the same transaction.
                            if (item.IsSalesPresell && salespreseproList != null && salespreseproList.Count > 0)
                            {
                                // Only lines with a positive SalesPresellId take part.
                                foreach (var spp in salespreseproList.Where(spp => spp.SalesPresellId > 0))
                                {
                                    if (spp != null && spp.SalesPresellId > 0)
                                    {
                                        // The no-op update "Id = Id" writes each presell row
                                        // inside the transaction, so SQL Server holds write locks
                                        // on those rows until commit or rollback, while the
                                        // quantity check and sold-quantity updates run.
                                        salespresellDal.Update("Id = Id", string.Format("Id={0}", spp.SalesPresellId), trans);
                                    }
                                }
                                // The customer's ManufacturersId read before the transaction is
                                // passed together with the order's own ManufacturersId.
                                var result1 = salespresellDal.CheckSalesPresellQty(customerData.ManufacturersId, item.ManufacturersId, item.CustomerId, salespreseproList, trans);
                                // A failed check rolls back, and its message is appended to the
                                // save-failure text returned to the caller.
                                if (!result1.Result)
                                {
                                    trans.Rollback();
                                    result.Result = false;
                                    result.Message = "保存失败" + result1.Message;
                                    return result;
                                }
                            }
                            #endregion
                            #region 处理新增的需要的数据

                            #region 订单上门地址处理
                            // Collects every distinct receive address, from the order and from its
                            // lines, so they can be saved once the order id exists.
                            List<Model.OrderReceiveAddressData> packagereceivelist = new List<Model.OrderReceiveAddressData>();
                            try
                            {
                                // This local object is not used afterwards.
                                var item_receiveaddress = new Model.OrderReceiveAddressData();

                                // The order-level address is saved only when it names a receiving
                                // customer and already has an Id above 0.
                                if (item.OrderReceiveAddress != null && item.OrderReceiveAddress.ReceiveAddressCustomerId != Guid.Empty && item.OrderReceiveAddress.Id > 0)
                                {
                                    Utility.ObjectToObject<Model.OrderReceiveAddressData>(item.OrderReceiveAddress);
                                    packagereceivelist.Add(item.OrderReceiveAddress);
                                }
                                // Fills each line's ReceiveAddressCustomerId when it is empty, and
                                // adds any line-level address that names a receiving customer to
                                // the list.
                                foreach (var mid in midList)
                                {
                                    if (mid.ReceiveAddressCustomerId == Guid.Empty)
                                    {
                                        // Fallback order: the line's own address, then the order's
                                        // address, then the ordering customer, so every line ends
                                        // up with a receiving customer.
                                        mid.ReceiveAddressCustomerId = (mid.OrderReceiveAddress == null || mid.OrderReceiveAddress.ReceiveAddressCustomerId == Guid.Empty)
                                            ? ((item.OrderReceiveAddress == null || item.OrderReceiveAddress.ReceiveAddressCustomerId == Guid.Empty) ? item.CustomerId : item.OrderReceiveAddress.ReceiveAddressCustomerId)
                                            : mid.OrderReceiveAddress.ReceiveAddressCustomerId;
                                    }
                                    if (mid.OrderReceiveAddress != null && mid.OrderReceiveAddress.ReceiveAddressCustomerId != Guid.Empty)
                                    {
                                        packagereceivelist.Add(mid.OrderReceiveAddress);
                                    }
                                }
                                // If any collected address belongs to someone other than the
                                // ordering customer, the order is flagged IsAssistDelivery.
                                if (packagereceivelist != null && packagereceivelist.Count > 0 && packagereceivelist.Where(or => or.ReceiveAddressCustomerId != item.CustomerId).Count() > 0)
                                {
                                    item.IsAssistDelivery = true;
                                }

                                // Reused in the loop below as the first line with the same product
                                // as an output row.
                                Model.Order_product_mid mid2 = null;
                                foreach (var output in outputList)
                                {
                                    // Output rows that already name a receiving customer are left
                                    // alone.
                                    if (output.ReceiveAddressCustomerId == Guid.Empty)
                                    {
                                        // An output row takes the receiving customer of the first
                                        // line with the same ProductId, whether that line is a
                                        // gift or not.
                                        mid2 = midList.Where(mid => mid.ProductId == output.ProductId).FirstOrDefault();
                                        if (mid2 != null && mid2.ReceiveAddressCustomerId != Guid.Empty)
                                        {
                                            output.ReceiveAddressCustomerId = mid2.ReceiveAddressCustomerId;
                                        }
                                        else
                                        {
                                            // Without a matching line, the output row takes the
                                            // same fallback as the lines: the order's address
                                            // customer, else the ordering customer.
                                            output.ReceiveAddressCustomerId = (item.OrderReceiveAddress == null || item.OrderReceiveAddress.ReceiveAddressCustomerId == Guid.Empty) ? item.CustomerId : item.OrderReceiveAddress.ReceiveAddressCustomerId;
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Errors in address handling are logged and swallowed, so the
                                // order is still saved, possibly with some receiving customers
                                // unfilled.
                                ExceptionHandler.HandleException(ex);
                            }
                            #endregion

                            // A new order with no number gets one from the bill-number generator
                            // inside the transaction, so a rollback also discards the number
                            // update.
                            if (item.OrderNo == null || string.IsNullOrEmpty(item.OrderNo.Trim()))
                            {
                                item.OrderNo = bllNoFormulateDal.GetBillNoAndUpdate(item.ManufacturersId, BillType.Order, trans);
                            }

                            // If the generator still yields nothing, the insert is abandoned with
                            // a retry message and a log entry naming the manufacturer and
                            // customer.
                            if (item.OrderNo == null || string.IsNullOrEmpty(item.OrderNo.Trim()))
                            {
                                trans.Rollback();
                                result.Result = false;
                                result.Message = "保存失败,请重试.";
                                ExceptionHandler.HandleException(string.Format("新增订单时单号为空【{0}】【{1}】", item.ManufacturersId, item.CustomerId));
                                return result;
                            }

                            // Both values are read from system settings for the order's
                            // manufacturer and compared as text.
                            string distributionExpiredTime = systemSet.GetModelByCode("DistributionExpiredTime", item.ManufacturersId);
                            string distributionPayType = systemSet.GetModelByCode("DistributionPayType", item.ManufacturersId);
                            // ProtectionType is set only when the expiry setting is non-empty and
                            // not "0" and the pay-type setting is non-empty; otherwise the
                            // caller's value stays.
                            if (!string.IsNullOrEmpty(distributionExpiredTime) && distributionExpiredTime != "0" && !string.IsNullOrEmpty(distributionPayType))
                            {
                                item.ProtectionType = (int)DistributionProtectionType.ClientOrder;
                            }

                            #endregion
                            // Set from the lines: true only when every line has WId > 0. An empty
                            // midList also gives true, because All returns true for an empty
                            // sequence.
                            item.IsWholeHouseOrder = midList.All(x => x.WId > 0);

                            //添加订单
                            if (!Add(item, trans))
                            {
                                // The order row must exist before lines, addresses and outputs
                                // that refer to it; a failed Add ends the save here.
                                trans.Rollback();
                                result.Result = false;
                                return result;
                            }

                            //添加订单商品
                            for (int i = 0; i < midList.Count; i++)
                            {
                                // Unlike the edit path, each line insert is checked, and the first
                                // failure rolls back the whole order.
                                if (opmidDal.Add(midList[i], trans))
                                {
                                    if (midList[i].SalesPresellId > 0)
                                    {
                                        // A new presell line counts from 0 to its UnitCount.
                                        salespresellDal.UpdateSoldQty(midList[i].SalesPresellId, 0, midList[i].UnitCount, trans);
                                    }
                                    if (isCustomer)
                                    {
                                        // Same cart cleanup as on edit: every cart row of this
                                        // customer for the product is deleted.
                                        shoppingCartDal.DeleteByWhere(string.Format("[CustomerId]='{0}' AND [ProductId]={1}", item.CustomerId, midList[i].ProductId), trans);
                                    }
                                }
                                else
                                {
                                    trans.Rollback();
                                    result.Result = false;
                                    return result;
                                }
                            }
                            #region 保存订单收货地址
                            try
                            {
                                // Keyed by receiving customer, so only the first address for each
                                // customer is stored and later duplicates are skipped.
                                Dictionary<Guid, long> dicReceiveAddress = new Dictionary<Guid, long>();
                                if (packagereceivelist != null && packagereceivelist.Count > 0)
                                {
                                    foreach (Model.OrderReceiveAddressData d_or in packagereceivelist)
                                    {
                                        // Addresses without a positive Id are skipped as well.
                                        if (d_or != null && d_or.Id > 0 && !dicReceiveAddress.ContainsKey(d_or.ReceiveAddressCustomerId))
                                        {
                                            dicReceiveAddress.Add(d_or.ReceiveAddressCustomerId, d_or.Id);
                                            // OrderId is filled only now, because item.Id is the
                                            // id just inserted.
                                            d_or.OrderId = item.Id;
                                            d_or.CreateTime = DateTime.Now;
                                            // A failed address insert rolls back and returns; the
                                            // exception handler below only logs exceptions.
                                            if (!orderreceiveDal.Add(d_or, trans))
                                            {
                                                ExceptionHandler.HandleException("订单添加收货地址出错");
                                                trans.Rollback();
                                                result.Result = false;
                                                return result;
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                ExceptionHandler.HandleException(ex);
                            }
                            #endregion

                            #region 获取出库仓库
                            Guid bdefaultId = Guid.Empty;
                            string strSql = string.Format(@"select top 1 id from stockRoom where CustomerId='{0}' order by IsDefault desc", item.ManufacturersId);
                            DataTable dt = Query(strSql).Tables[0];
                            if (dt.Rows.Count > 0)
                            {
                                bdefaultId = Guid.Parse(dt.Rows[0]["id"].ToString());
                            }
                            #endregion

                            //添加出库单
                            for (int i = 0; i < outputList.Count(); i++)
                            {
                                // Output rows are inserted only after the lines and addresses, and
                                // any failed insert aborts the save.
                                if (!outputDal.Add(outputList[i], trans))
                                {
                                    trans.Rollback();
                                    result.Result = false;
                                    return result;
                                }
                            }

                            #region  分离库存操作(先减后增操作)
                            // New outputs are summed per product, as on the edit path, so each
                            // product gets one stock call.
                            var outputlist2 = from x in outputList
                                              group x by x.ProductId
                                                  into g
                                                  select new { OrderId = g.First().OrderId, ProductId = g.First().ProductId, OrderCount = g.Sum(s => s.OrderCount) };

                            foreach (var t in outputlist2)
                            {
                                // Stock is changed only for released orders; an order saved with
                                // Release false adds its lines and outputs without touching stock
                                // here.
                                if (item.Release)
                                {
                                    strockDal.UpdateStockOrder(1, item.ManufacturersId, t.OrderId, t.ProductId, t.OrderCount, Guid.Empty, trans);
                                }
                            }
                            #endregion

                            //提成计算
                            if (ConfigHelper.GetConfig("utility", "DistributionSetting", "AllowDistribution") == "1")
                            {
                                // On insert, the commission data is added before the product
                                // rules, the reverse of the edit path.
                                item.ProductDetailList = midList;
                                // AddDistributionOrderData reads the lines from ProductDetailList,
                                // set on the line above.
                                if (!commissionGrantDal.AddDistributionOrderData(item, trans))
                                {
                                    trans.Rollback();
                                    result.Result = false;
                                    return result;
                                }
                            }

                            #region 提成规则
                            // The rule rows are added after the commission rows, and a failure
                            // rolls back the whole order.
                            if (!distributionOrderProductDal.AddDistributionProductRule(item, midList, trans))
                            {
                                trans.Rollback();
                                result.Result = false;
                                return result;
                            }
                            #endregion

                            //优惠券处理
                            if (item.CouponId > 0)
                            {
                                // The coupon is marked as used only after the order row exists,
                                // since item.Id is passed along.
                                couponrecordDal.UpdateCouponUse(item.ManufacturersId, item.CustomerId, item.Id, item.CouponId, trans);
                            }
                        }
                        // Commit happens only after every step above succeeded; isSuccess is set
                        // right after it.
                        trans.Commit();
                        isSuccess = true;//保存全部操作已成功
                    }
                    catch (Exception ex)
                    {
                        // Any exception on either path is logged and rolled back, and the caller
                        // sees Result false with no message.
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
                // The using blocks would dispose both objects anyway; Close just ends the
                // connection explicitly first.
                conn.Close();
            }
            // Early-exit paths return before this line, so this is reached only after a commit or
            // a caught exception.
            result.Result = isSuccess;
            return result;
        }

        /// <summary>
        /// 更新 -- 带商品附件
        /// </summary>
        /// <param name="item"></param>
        /// <param name="midList"></param>
        /// <param name="outputList"></param>
        /// <param name="fileTempList"></param>
        /// <param name="isCustomer"></param>
        /// <returns></returns>
        public bool UpdateOrderAll(Model.OrderData item, List<Model.Order_product_mid> midList, List<Model.OutputData> outputList, List<Model.AttachmentDataTemp> fileTempList, bool isCustomer)
        {
            // Attachment collaborators are needed only on the insert path, which moves the
            // temporary attachments into AttachmentData.
            attDal = new AttachmentData(_dbName);
            atttmpdal = new AttachmentDataTemp(_dbName);
            opmidDal = new Order_product_mid(_dbName);
            outputDal = new OutputData(_dbName);
            shoppingCartDal = new ShoppingCartData(_dbName);
            strockDal = new StockDal(_dbName);
            salespresellDal = new SalesPresellDal(_dbName);
            couponrecordDal = new CouponRecordDal(_dbName);
            commissionGrantDal = new DistributionCommissionGrantDal(_dbName);
            bllNoFormulateDal = new BillNoFormulateDal(_dbName);


            // Returned to the caller unchanged unless the transaction commits.
            bool isSuccess = false;
            // One transaction covers the order, lines, outputs, stock, commission, coupon and
            // attachments.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Same two-decimal AwayFromZero rounding as the other overload, but the
                        // loading fee is neither recomputed nor rounded here.
                        item.OldSumPrice = Math.Round(item.OldSumPrice, 2, MidpointRounding.AwayFromZero);
                        item.PrivilegePrice = Math.Round(item.PrivilegePrice, 2, MidpointRounding.AwayFromZero);
                        item.SpecialPrice = Math.Round(item.SpecialPrice, 2, MidpointRounding.AwayFromZero);
                        item.CouponPrice = Math.Round(item.CouponPrice, 2, MidpointRounding.AwayFromZero);
                        // This overload has no special-price branch.
                        if (!item.IsZeroOrder)
                        {
                            // NewSumPrice uses only four parts: Old 100, Privilege 5, Special 0
                            // and Coupon 10 give 85; distribution and loading fee do not enter it.
                            item.NewSumPrice = item.OldSumPrice - item.PrivilegePrice - item.SpecialPrice - item.CouponPrice;
                        }

                        // The existing-id check again chooses between edit and insert.
                        if (Exists(item.Id))//判断是否存在.存在则为更新
                        {
                            //修改订单
                            if (!Update(item, trans))
                            {
                                trans.Rollback();
                                return false;
                            }

                            // With no incoming lines the stored lines stay as they are.
                            if (midList.Count > 0)
                            {

                                #region 为了分销保存sku信息
                                // The snapshot keeps only Id, product, gift flag and count; this
                                // overload carries over no LiveId or cost price.
                                Model.Order_product_mid oldMid = null;
                                var mdt = opmidDal.GetList(string.Format("[OrderId]={0}", item.Id));
                                IList<Model.Order_product_mid> oldMidList = new List<Model.Order_product_mid>();
                                for (int i = 0; i < mdt.Rows.Count; i++)
                                {
                                    // isGift is read by comparing its printed text with "True".
                                    oldMidList.Add(new Model.Order_product_mid()
                                    {
                                        Id = Transform.TransInt64(mdt.Rows[i]["id"].ToString()),
                                        ProductId = Transform.TransInt64(mdt.Rows[i]["productId"].ToString()),
                                        IsGift = (mdt.Rows[i]["isGift"].ToString() == "True"),
                                        UnitCount = Transform.TransDecimal(mdt.Rows[i]["UnitCount"])
                                    });
                                }
                                #endregion

                                //先删除原先的订单商品
                                opmidDal.DeleteByWhere(string.Format("[OrderId]={0}", item.Id), trans);

                                //添加订单商品
                                for (int i = 0; i < midList.Count; i++)
                                {

                                    #region 为了分销保存sku信息
                                    // First old line with the same ProductId and IsGift is treated
                                    // as the predecessor.
                                    oldMid = oldMidList.Where(om => om.ProductId == midList[i].ProductId && om.IsGift == midList[i].IsGift).FirstOrDefault();
                                    if (oldMid != null && oldMid.Id > 0)
                                    {
                                        // Only the old Id is reused, so line ids stay stable
                                        // across edits.
                                        midList[i].Id = oldMid.Id;
                                    }
                                    #endregion

                                    // The Add result is not checked; only an exception stops the
                                    // loop.
                                    opmidDal.Add(midList[i], trans);
                                    if (midList[i].SalesPresellId > 0)
                                    {
                                        // Old and new counts go to the presell update: old 3, new
                                        // 5 passes (3, 5), and a line with no predecessor passes 0
                                        // as the old count.
                                        salespresellDal.UpdateSoldQty(midList[i].SalesPresellId, oldMid != null ? oldMid.UnitCount : 0, midList[i].UnitCount, trans);
                                    }
                                    if (isCustomer)
                                    {
                                        shoppingCartDal.DeleteByWhere(string.Format("[CustomerId]='{0}' AND [ProductId]={1}", item.CustomerId, midList[i].ProductId), trans);
                                    }
                                }
                            }

                            // Outputs and stock are rebuilt only when new output rows were
                            // supplied.
                            if (outputList.Count() > 0)
                            {

                                #region 获取修改订单之前出库单信息 以及 相应的库存设置和产品的出库数量
                                // Stored output rows are read before the delete, because each
                                // drives a stock call with first argument 0.
                                var outputdt = outputDal.GetList(string.Format("[OrderId]={0}", item.Id));
                                #endregion

                                //先删除原先库存信息
                                for (int i = 0; i < outputdt.Rows.Count; i++)
                                {
                                    // Per-row call with 0 on the old outputs, the step the
                                    // existing comment calls removing the old stock information;
                                    // the new per-product totals follow with 1.
                                    strockDal.UpdateStockOrder(0, item.ManufacturersId, Convert.ToInt64(outputdt.Rows[i]["OrderId"]), Convert.ToInt64(outputdt.Rows[i]["ProductId"]), Convert.ToDecimal(outputdt.Rows[i]["OrderCount"]), Guid.Empty, trans);
                                }

                                //先删除原先的出库单信息
                                outputDal.DeleteByWhere(string.Format("[OrderId]={0}", item.Id), trans);

                                //添加出库单信息
                                for (int i = 0; i < outputList.Count(); i++)
                                {
                                    // New rows go in after the old ones are deleted.
                                    outputDal.Add(outputList[i], trans);
                                }

                                #region  分离库存操作(先减后增操作)
                                // Summed by product: rows of 2 and 3 for one product give a single
                                // call with 5.
                                var outputlist1 = from x in outputList
                                                  group x by x.ProductId
                                                      into g
                                                      select new { OrderId = g.First().OrderId, ProductId = g.First().ProductId, OrderCount = g.Sum(s => s.OrderCount) };

                                foreach (var t in outputlist1)
                                {
                                    // One call per product after all old rows were handled.
                                    strockDal.UpdateStockOrder(1, item.ManufacturersId, t.OrderId, t.ProductId, t.OrderCount, Guid.Empty, trans);
                                }
                                #endregion
                            }

                            //分配、取消优惠券处理
                            if (item.CouponId > 0 && !item.IsCoupon)
                            {
                                // A coupon no longer applied to the order is handed back.
                                couponrecordDal.UpdateCouponNoUse(item.ManufacturersId, item.CustomerId, item.Id, trans);
                            }

                            // The commission update receives null as its rule list in this
                            // overload, since no rule step runs here.
                            if (ConfigHelper.GetConfig("utility", "DistributionSetting", "AllowDistribution") == "1")
                            {
                                //修改分佣记录
                                if (!commissionGrantDal.UpdateDistributionOrderData(item, false, null, trans))
                                {
                                    trans.Rollback();
                                    return false;
                                }
                            }

                        }
                        else
                        {
                            // The insert path always draws a fresh order number, replacing any
                            // OrderNo the caller set.
                            item.OrderNo = bllNoFormulateDal.GetBillNoAndUpdate(item.ManufacturersId, BillType.Order, trans);

                            //添加订单
                            if (!Add(item, trans))
                            {
                                trans.Rollback();
                                return false;
                            }

                            //添加订单商品
                            for (int i = 0; i < midList.Count; i++)
                            {
                                // Each line insert is checked, and the first failure rolls back
                                // the order.
                                if (opmidDal.Add(midList[i], trans))
                                {
                                    if (midList[i].SalesPresellId > 0)
                                    {
                                        // New presell lines count from 0.
                                        salespresellDal.UpdateSoldQty(midList[i].SalesPresellId, 0, midList[i].UnitCount, trans);
                                    }
                                    if (isCustomer)
                                    {
                                        shoppingCartDal.DeleteByWhere(string.Format("[CustomerId]='{0}' AND [ProductId]={1}", item.CustomerId, midList[i].ProductId), trans);
                                    }
                                }
                                else
                                {
                                    trans.Rollback();
                                    return false;
                                }
                            }

                            //添加出库单
                            for (int i = 0; i < outputList.Count(); i++)
                            {
                                // Each output insert is checked as well.
                                if (!outputDal.Add(outputList[i], trans))
                                {
                                    trans.Rollback();
                                    return false;
                                }
                            }

                            #region  分离库存操作(先减后增操作)
                            // Summed by product, as on the edit path.
                            var outputlist1 = from x in outputList
                                              group x by x.ProductId
                                                  into g
                                                  select new { OrderId = g.First().OrderId, ProductId = g.First().ProductId, OrderCount = g.Sum(s => s.OrderCount) };

                            foreach (var t in outputlist1)
                            {
                                // Stock is changed for every product here, regardless of the
                                // order's Release flag.
                                strockDal.UpdateStockOrder(1, item.ManufacturersId, t.OrderId, t.ProductId, t.OrderCount, Guid.Empty, trans);
                            }
                            #endregion


                            // Commission rows are added only when AllowDistribution is "1".
                            if (ConfigHelper.GetConfig("utility", "DistributionSetting", "AllowDistribution") == "1")
                            {
                                //添加分佣记录
                                if (!commissionGrantDal.AddDistributionOrderData(item, trans))
                                {
                                    trans.Rollback();
                                    return false;
                                }
                            }

                            //优惠券处理
                            if (item.CouponId > 0)
                            {
                                // Coupon use is recorded after the order row exists.
                                couponrecordDal.UpdateCouponUse(item.ManufacturersId, item.CustomerId, item.Id, item.CouponId, trans);
                            }

                            //添加订单附件
                            for (int i = 0; i < fileTempList.Count; i++)
                            {
                                // Attachments are copied only on the insert path: each temporary
                                // row becomes a permanent attachment with a new random Id.
                                Model.AttachmentData d_att = new Model.AttachmentData();
                                d_att.Id = GetRandomId.CreateModelId();
                                // ItemId is parsed with long.Parse, so a non-numeric temporary
                                // ItemId throws and the catch below rolls back the whole order.
                                d_att.ItemId = long.Parse(fileTempList[i].ItemId);
                                d_att.SaveName = fileTempList[i].SaveName;
                                d_att.ManufacturersId = fileTempList[i].ManufacturersId;
                                d_att.OldName = fileTempList[i].OldName;
                                d_att.Size = fileTempList[i].Size;
                                // Category is converted with Convert.ToInt32 from the temporary
                                // row's value.
                                d_att.Category = Convert.ToInt32(fileTempList[i].Category);
                                // Copied attachments are saved as released.
                                d_att.Release = true;
                                // The Add result is not checked.
                                attDal.Add(d_att, trans);

                                // The temporary rows are removed by ItemId in the same
                                // transaction, so a rollback restores them together with the
                                // order.
                                atttmpdal.DeleteByWhere(string.Format("[ItemId]='{0}'", fileTempList[i].ItemId), trans);
                            }
                        }
                        // Commit happens only if every step above ran without an early return or
                        // exception.
                        trans.Commit();
                        isSuccess = true;//保存全部操作已成功
                    }
                    catch (Exception ex)
                    {
                        // Exceptions are logged and rolled back, and the method returns false.
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
                conn.Close();
            }
            // True only after a successful commit.
            return isSuccess;
        }
        #endregion

        #region 订单的小Bill操作

        /// <summary>
        /// 更新最新访问时间表 - 访问的地方不同，则返回值不同
        /// </summary>
        /// <param name="customerId">客户ID</param>
        /// <returns></returns>
        public CustomerTopInfo GetTopInfoData(Guid customerId)
        {
            // Both counters start at their defaults and are filled only from the query rows.
            CustomerTopInfo model = new CustomerTopInfo();
            // Counts released orders of this customer whose PaymentState is 1, which the mapping
            // in GetOrderProductData labels as awaiting payment.
            string psql = string.Format("SELECT COUNT(0) AS [count] FROM [OrderData] WHERE [PaymentState]={0} AND [CustomerId]='{1}' AND [Release]=1", 1, customerId);
            // Counts released orders whose OrderState is 5, which the same mapping labels as
            // awaiting receipt.
            string rsql = string.Format("SELECT COUNT(0) AS [count] FROM [OrderData] WHERE [OrderState]={0} AND [CustomerId]='{1}' AND [Release]=1", 5, customerId);
            DataSet ps = Query(psql);
            DataSet rs = Query(rsql);
            // COUNT always returns one row, so both guards hold when the queries succeed.
            if (ps.Tables[0].Rows.Count > 0)
            {
                model.NotPayment = Transform.TransInt32(ps.Tables[0].Rows[0]["count"].ToString());
            }
            if (rs.Tables[0].Rows.Count > 0)
            {
                model.NotReceive = Transform.TransInt32(rs.Tables[0].Rows[0]["count"].ToString());
            }
            // Neither query is wrapped in try/catch, so a database error propagates to the caller.
            return model;
        }

        /// <summary>
        /// 删除--完全删除
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public bool DeleteWithSeries(long orderId)
        {
            // The three collaborators are created before the transaction, and all deletes share
            // it.
            logisticsDal = new LogisticsDataDal(_dbName);
            opmidDal = new Order_product_mid(_dbName);
            outputDal = new OutputData(_dbName);
            // False unless the commit completes.
            bool isSuccess = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The order row is deleted first, then its lines, output rows and
                        // logistics rows, all keyed by OrderId, in one transaction.
                        Delete(orderId, trans);
                        opmidDal.DeleteByWhere(string.Format("[OrderId]={0}", orderId), trans);
                        outputDal.DeleteByWhere(string.Format("[OrderId]={0}", orderId), trans);
                        logisticsDal.DeleteByWhere(string.Format("[OrderId]={0}", orderId), trans);
                        // The commit comes after all four deletes; any exception rolls back all of
                        // them together.
                        trans.Commit();
                        isSuccess = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
                conn.Close();
            }
            return isSuccess;
        }

        /// <summary>
        /// 供的方的订单取消 
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public bool CancelOrder(long orderId, Guid quarazoDataId, bool isDeposit, out decimal unloadingChargeMoney, Guid operaterId, string operaterName,
            Model.OrderData orderData,
            List<Model.StockOutDetail> listStockOut, List<Model.StockInDetail> listStockIn, out bool isReturnCoupon, int source = 0)
        {
            // Cancel touches payments, stock, promotions, coupons, commission and points, so all
            // of these collaborators are created up front with the same key.
            proceedsDal = new ProceedsDataDal(_dbName);
            strockDal = new StockDal(_dbName);
            opmidDal = new Order_product_mid(_dbName);
            salespresellDal = new SalesPresellDal(_dbName);
            customerDal = new CustomerDataDal(_dbName);
            bllNoFormulateDal = new BillNoFormulateDal(_dbName);
            billoperationlogDal = new BillOperationLogDal(_dbName);
            couponrecordDal = new CouponRecordDal(_dbName);
            commissionGrantDal = new DistributionCommissionGrantDal(_dbName);
            pointLogDal = new MemberPointCustomerLogDal(_dbName);
            productDal = new ProductDataDal(_dbName);
            // Used only for delivery orders, to move quantities back on the supplier product rows.
            var supplierProductDal = new SupplierProductDal(_dbName);

            // Used only to delete the commission grant log rows in the staff self-order return
            // case.
            var distributionCommissionGrantLogDal = new DistributionCommissionGrantLogDal(_dbName);//分销提成发放记录表
            var stockInDal = new StockInDal(_dbName);//入库
            var stockInDetailDal = new StockInDetailDal(_dbName);//入库明细

            // Ids of connected orders to cancel along with this one; 0 means there is none.
            long supplierOrderId = 0, shopOrderId = 0;

            #region 获取专送订单
            // For delivery orders, the connected supplier and shop orders are found before the
            // transaction opens, through the OrderConnectData group this order belongs to.
            if (orderData.IsDeliverOrder)
            {
                // Selects every released connection row that shares a CustomerOrderId with a
                // connection whose ConnectOrderId is this order.
                var connectOrderList = DataTableHelper.DataTableToList<Model.OrderConnectData>(new OrderConnectData(_dbName)
                    .GetList(string.Format(" Release=1 AND CustomerOrderId IN (SELECT CustomerOrderId FROM OrderConnectData WHERE ConnectOrderId={0})", orderId))).ToList();

                // With one row or none, only this order is cancelled.
                if (connectOrderList.Count > 1)
                {
                    // When this order is the ClientBillPage member, the first SupplierOrder-type
                    // member becomes the supplier order to cancel.
                    if (connectOrderList.Exists(t => t.ConnectOrderId == orderId && t.QuarazoType == (int)AffiliationType.ClientBillPage))
                    {
                        Model.OrderConnectData obj = connectOrderList.Where(t => t.QuarazoType == (int)AffiliationType.SupplierOrder).FirstOrDefault();
                        if (obj != null)
                        {
                            supplierOrderId = obj.ConnectOrderId;
                        }
                    }
                    // For a finished order, every other connected order is classified:
                    // ShopBillPage rows set shopOrderId and all other rows set supplierOrderId, so
                    // with several of a kind the last one read wins.
                    if (orderData.OrderState == (int)OrderState.Finish)
                    {
                        foreach (var item in connectOrderList.Where(t => t.ConnectOrderId != orderData.Id))
                        {
                            if (item.QuarazoType == (int)AffiliationType.ShopBillPage)
                            {
                                shopOrderId = item.ConnectOrderId;
                            }
                            else
                            {
                                supplierOrderId = item.ConnectOrderId;
                            }
                        }
                    }
                }
            }
            #endregion

            // The out values are set before the transaction, so they hold 0 and false on any
            // failure path.
            unloadingChargeMoney = 0m;
            isReturnCoupon = false;//优惠券是否退回
            bool isSuccess = false;
            // One transaction covers the state change, stock records, refund, promotion, coupon
            // and commission updates; points are reduced only after the commit.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The order is read through the base GetModel before the state changes;
                        // the refund, invalidation and coupon steps read its values.
                        var model = GetModel(orderId);

                        // The cancel state is written only if the order belongs to quarazoDataId
                        // and is released; otherwise no row changes, and the method carries on.
                        Update(string.Format("[OrderState]={0}", (int)OrderState.Cancel),
                            string.Format("[ManufacturersId]='{0}' AND [Id]={1} AND [Release]=1", quarazoDataId, orderId), trans);

                        // The connected supplier order is cancelled by id alone, with no
                        // manufacturer filter.
                        if (supplierOrderId > 0)
                        {
                            //作废供货方订单
                            Update(string.Format("[OrderState]={0}", (int)OrderState.Cancel), string.Format(" [Id]={0}", supplierOrderId), trans);
                        }

                        // The shop order is a SupplierOrder row whose FeedbackState becomes
                        // Shopcanceled instead of an OrderData state change.
                        if (shopOrderId > 0)
                        {
                            //作废门店配货单
                            new SupplierOrder(_dbName).Update(string.Format("FeedbackState={0}", (int)SupplierOrderFeedbackState.Shopcanceled), string.Format("Id={0}", shopOrderId), trans);
                        }

                        #region 订单作废 出库数量转入库数量 及其记录
                        // Each stock-out detail becomes an inbound stock record for the seller,
                        // and each stock-in detail becomes an outbound record for the buying
                        // customer, so the cancelled order's movements are reversed.
                        StockRecordDal stockrecordDal = new StockRecordDal();
                        // Records for listStockOut are kept under quarazoDataId as both
                        // manufacturer and customer.
                        foreach (var e in listStockOut)
                        {
                            Model.StockRecord stockrecordModel = new Model.StockRecord();
                            stockrecordModel.Id = GetRandomId.CreateModelId();
                            stockrecordModel.ManufacturersId = quarazoDataId;
                            // OldStockQty is written as 0, and Type and the "+" sign below mark
                            // the record as stock coming in.
                            stockrecordModel.CustomerId = quarazoDataId;
                            stockrecordModel.CreateTime = DateTime.Now;
                            stockrecordModel.ProductId = e.ProductId;
                            stockrecordModel.StockRoomId = e.RoomId;
                            stockrecordModel.StockQty = e.Qty;
                            stockrecordModel.OldStockQty = 0;
                            stockrecordModel.Type = 2;
                            stockrecordModel.Remark = "订单作废入库";
                            stockrecordModel.Source = source;
                            stockrecordModel.Creater = "系统生成";
                            // A failed record insert is logged with order number, product and
                            // quantity, but the cancel continues.
                            if (!stockrecordDal.InsertStockRecord(trans, stockrecordModel, "+"))
                            {
                                ExceptionHandler.HandleException(string.Format("订单作废，记录库存失败。订单号：【{0}】，商品Id：【{1}】，入库数量：【{2}】",
                                    orderData.OrderNo, stockrecordModel.ProductId, stockrecordModel.StockQty));
                            }
                            // When the out detail points at a stock-in detail, that detail's
                            // CustomeOutQty is reduced by the same quantity: Qty 4 subtracts 4.
                            if (e.StockInDetailId != Guid.Empty)
                            {
                                stockInDetailDal.Update(string.Format("CustomeOutQty=CustomeOutQty-{0}", e.Qty), string.Format("ID='{0}'", e.StockInDetailId), trans);
                            }
                        }

                        // Records for listStockIn are kept under the order's customer, with the
                        // "-" sign for stock going out.
                        foreach (var e in listStockIn)
                        {
                            Model.StockRecord stockrecordModel = new Model.StockRecord();
                            stockrecordModel.Id = GetRandomId.CreateModelId();
                            stockrecordModel.ManufacturersId = orderData.CustomerId;
                            stockrecordModel.CustomerId = orderData.CustomerId;
                            stockrecordModel.CreateTime = DateTime.Now;
                            stockrecordModel.ProductId = e.ProductId;
                            stockrecordModel.StockRoomId = e.RoomId;
                            stockrecordModel.StockQty = e.Qty;
                            stockrecordModel.OldStockQty = 0;
                            stockrecordModel.Type = 1;
                            stockrecordModel.Remark = "订单作废出库";
                            stockrecordModel.Source = source;
                            stockrecordModel.Creater = "系统生成";
                            // As above, a failed insert is only logged.
                            if (!stockrecordDal.InsertStockRecord(trans, stockrecordModel, "-"))
                            {
                                ExceptionHandler.HandleException(string.Format("订单作废，记录库存失败。订单号：【{0}】，商品Id：【{1}】，出库数量：【{2}】",
                                    orderData.OrderNo, stockrecordModel.ProductId, stockrecordModel.StockQty));
                            }
                            // The source stock-in bill gets BillStatusId 3 and a remark saying the
                            // inbound bill was cancelled because the order was voided.
                            stockInDal.Update(string.Format("BillStatusId=3,Remark='作废订单，取消入库单'", e.ProductId),
                                string.Format("ID='{0}'", e.BillId), trans);
                        }
                        #endregion

                        #region 是否转预存，退款
                        // All payment records of the order are read first; the refund runs only if
                        // there is at least one.
                        var proceedsData = proceedsDal.GetOrderPayMoneyData(string.Format(" [OrderId]={0} ", orderId));
                        // A refund to deposit runs only when the caller asks for it (isDeposit)
                        // and the order was found; without isDeposit the payment records are left
                        // unchanged.
                        if (isDeposit && model != null && model.Id > 0 && proceedsData != null && proceedsData.Count > 0)
                        {
                            //返还预存款
                            Model.ProceedsData proceedsModel = proceedsData[0];
                            // The amount to return comes from the paid total of the order's
                            // payment records, not from the order's price fields.
                            unloadingChargeMoney = proceedsDal.GetOrderPaidMoney(_dbName, orderId);//根据付款记录获取付款金额
                            // Both ids are drawn before the amount check, so the invalidation
                            // query below can always exclude them, even when nothing was inserted.
                            long dproceedsid = GetRandomId.CreateModelId();

                            long dproceedminid = GetRandomId.CreateModelId();
                            // A zero or negative paid amount inserts no refund rows and changes no
                            // deposit, but the remaining payment rows are still invalidated.
                            if (unloadingChargeMoney > 0)
                            {
                                // The first of two proceeds rows is added next: a negative entry
                                // against the order, with the customer's deposit before the
                                // increase as its Balance and the original ProceedsType and
                                // Release.
                                Model.CustomerData cmodel = customerDal.GetModel(model.CustomerId);

                                //为了保持和其它的收款保持一致，退款时，需要在收款记录里面添加一条退款记录
                                proceedsDal.Add(new Model.ProceedsData()
                                {
                                    Id = dproceedsid,
                                    ManufacturersId = quarazoDataId,
                                    OrderId = model.Id,
                                    OrderNo = model.OrderNo,
                                    CustomerId = model.CustomerId,
                                    BankAccountId = 0,
                                    PaymentNo = bllNoFormulateDal.GetNoFunc(quarazoDataId, BillType.Proceeds),
                                    Money = 0 - unloadingChargeMoney,
                                    PaymentType = (int)PaymentType.TransferAccounts,
                                    ProceedsType = proceedsModel.ProceedsType,
                                    LogTime = DateTime.Now,
                                    CheckTime = DateTime.Now,
                                    CreateTime = DateTime.Now,
                                    State = (int)ProceedsState.Normal,
                                    ProceedsInfo = (int)ProceedsInfo.OrderCanceledRefund,
                                    Remark = "订单取消或作废支付金额转预存款",
                                    Balance = cmodel.Deposit,
                                    Release = proceedsModel.Release,
                                    CreaterId = operaterId,
                                    CreaterName = operaterName,
                                    CheckerId = operaterId,
                                    CheckerName = operaterName
                                }, trans);

                                // Each GetNoFunc draw for a proceeds number is followed by
                                // UpdateSetting for the same bill type before the next draw.
                                bllNoFormulateDal.UpdateSetting(quarazoDataId, BillType.Proceeds);

                                // The in-memory deposit is raised to match the SQL below; isnull
                                // treats a NULL deposit as 0. Deposit 50 and a refund of 30 give
                                // 80.
                                cmodel.Deposit += unloadingChargeMoney;
                                // The SQL increment is applied to the stored value rather than
                                // writing the in-memory total, so it adds to whatever deposit the
                                // row holds at that moment.
                                customerDal.Update(string.Format(" Deposit=isnull(Deposit,0) + {0}", unloadingChargeMoney), string.Format(" Id='{0}'", model.CustomerId), trans);
                                // An operation log entry records the amount moved to deposit.
                                billoperationlogDal.Add(new Model.BillOperationLog()
                                {
                                    Id = Guid.NewGuid(),
                                    ManufacturersId = quarazoDataId,
                                    CustomerId = quarazoDataId,
                                    OrderId = orderId,
                                    Position = "/Order/OrderCancel",
                                    ActionName = "",
                                    ControllersName = "Order",
                                    BillType = (int)BillType.Order,
                                    OpType = (int)BillOpType.Others,
                                    OpTypeName = "订单取消或作废",
                                    Message = "订单取消或作废支付金额转预存款,金额为：" + unloadingChargeMoney.ToString(),
                                    CreateTime = DateTime.Now,
                                    Creater = operaterName
                                }, trans);

                                // The second row's Balance is the deposit after the increase (80
                                // in the example above).
                                decimal balance = cmodel.Deposit;
                                // The second proceeds row is the positive deposit entry: OrderId 0
                                // keeps it off the order's own payments, and the order number
                                // appears in its remark.
                                proceedsDal.Add(new Model.ProceedsData()
                                {
                                    Id = dproceedminid,
                                    ManufacturersId = quarazoDataId,
                                    OrderId = 0,
                                    OrderNo = model.OrderNo,
                                    CustomerId = model.CustomerId,
                                    BankAccountId = 0,
                                    PaymentNo = bllNoFormulateDal.GetNoFunc(quarazoDataId, BillType.Proceeds),
                                    Money = unloadingChargeMoney,
                                    PaymentType = (int)PaymentType.TransferAccounts,
                                    ProceedsType = 2,
                                    LogTime = DateTime.Now,
                                    CheckTime = DateTime.Now,
                                    CreateTime = DateTime.Now,
                                    State = (int)ProceedsState.Normal,
                                    ProceedsInfo = (int)ProceedsInfo.OrderCanceledRefundToDeposit,
                                    Remark = "订单【" + model.OrderNo + "】取消或作废支付金额退回预存款",
                                    Balance = balance,
                                    Release = true,
                                    CreaterId = operaterId,
                                    CreaterName = operaterName,
                                    CheckerId = operaterId,
                                    CheckerName = operaterName
                                }, trans);
                                // Advances the proceeds number setting after the second draw as
                                // well.
                                bllNoFormulateDal.UpdateSetting(quarazoDataId, BillType.Proceeds);

                                // A second operation log entry records the return to deposit.
                                billoperationlogDal.Add(new Model.BillOperationLog()
                                {
                                    Id = Guid.NewGuid(),
                                    ManufacturersId = quarazoDataId,
                                    CustomerId = quarazoDataId,
                                    OrderId = model.Id,
                                    Position = "/Order/OrderCancel",
                                    ActionName = "",
                                    ControllersName = "Order",
                                    BillType = (int)BillType.Order,
                                    OpType = (int)BillOpType.Others,
                                    OpTypeName = "订单取消或作废",
                                    Message = "订单取消或作废支付金额退回预存款,金额为：" + unloadingChargeMoney.ToString(),
                                    CreateTime = DateTime.Now,
                                    Creater = operaterName
                                }, trans);
                            }

                            // Every other waiting or normal, released payment of the order is
                            // marked Invalid. Excluded are the two rows just created and rows
                            // whose ProceedsInfo is DepositPayment or
                            // OrderCanceledRefundToDeposit.
                            proceedsDal.Update(string.Format(" State={0},Remark='{1}'", (int)ProceedsState.Invalid, "订单取消或作废时自动作废"), string.Format(@" [OrderId]={0}
                                                AND [ManufacturersId]='{1}' 
                                                AND ([State]={2} or [State]={3}) 
                                                AND [Release]=1 
                                                AND Id not in({4},{5})
                                                AND ProceedsInfo not in({6},{7})", model.Id, quarazoDataId, (int)ProceedsState.WaitCheck, (int)ProceedsState.Normal,
                                dproceedminid, dproceedsid, (int)ProceedsInfo.DepositPayment, (int)ProceedsInfo.OrderCanceledRefundToDeposit), trans);
                        }
                        #endregion


                        //恢复库存
                        strockDal.UpdateStockOrder(0, quarazoDataId, orderId, 0, 0, Guid.Empty, trans);

                        // Lines are read after the stock call above so that promotion counts and
                        // delivery stock can be reversed line by line.
                        var modsDataTable = opmidDal.GetList(string.Format("OrderId={0}", orderId));
                        //修改促销商品销售量
                        foreach (DataRow row in modsDataTable.Rows)
                        {
                            // Conversion is read from the line and multiplied by UnitCount to get
                            // the base quantity.
                            long slaseId = Transform.TransInt64(row["SalesPresellId"]);
                            decimal unitCount = Convert.ToDecimal(row["UnitCount"]);
                            long productId = Transform.TransInt64(row["ProductId"]);
                            decimal conversion = Convert.ToDecimal(row["Conversion"]);
                            // A presell line hands its whole count back: UpdateSoldQty(id, old
                            // count, 0).
                            if (slaseId > 0)
                            {
                                salespresellDal.UpdateSoldQty(slaseId, unitCount, 0, trans);
                            }
                            // For delivery orders the base quantity moves from DeliverSaleQty back
                            // to DeliverStockQty: 2 units at conversion 12 move 24.
                            if (orderData.IsDeliverOrder)
                            {
                                productDal.Update(string.Format(@"DeliverStockQty+={0},DeliverSaleQty-={1}", unitCount * conversion, unitCount * conversion),
                                    string.Format("Id={0}", productId), trans);
                                // The same shift is applied to the supplier product row, keyed by
                                // the same product id.
                                supplierProductDal.Update(string.Format(@"DeliverStockQty+={0},DeliverSaleQty-={1}", unitCount * conversion, unitCount * conversion),
                                    string.Format("Id={0}", productId), trans);
                            }
                        }

                        // The coupon is handed back, and whether that worked is reported to the
                        // caller through isReturnCoupon.
                        isReturnCoupon = couponrecordDal.UpdateCouponNoUse(quarazoDataId, model.CustomerId, model.Id, trans);

                        //更改分佣记录
                        if (ConfigHelper.GetConfig("utility", "DistributionSetting", "AllowDistribution") == "1")
                        {
                            // When refunding to deposit, the commission amounts are zeroed
                            // together with the status change.
                            string dSql = isDeposit ? ",OrderAmount=0,SalesOneAmount=0,SalesTwoAmount=0" : "";
                            // Example: isDeposit true produces
                            // "SettlementStatus=<Cancel>,OrderAmount=0,SalesOneAmount=0,SalesTwoAmount=0".
                            string upDSql = string.Format("SettlementStatus={0}{1}", (int)CommissionSettlementType.Cancel, dSql);
                            // Only the first commission row of the order is examined.
                            DataTable dtCom = commissionGrantDal.GetList(string.Format("OrderId={0}", orderId));
                            // If the order has no commission row, nothing more happens in this
                            // block.
                            if (dtCom != null && dtCom.Rows.Count > 0)
                            {
                                // Id, settlement status and SelfType of that row choose one of the
                                // cases below.
                                long comId = Transform.TransInt64(dtCom.Rows[0]["Id"].ToString());
                                int statementStatus = Transform.TransInt32(dtCom.Rows[0]["SettlementStatus"].ToString());
                                int selfType = Transform.TransInt32(dtCom.Rows[0]["SelfType"].ToString());
                                // A row not yet settled is simply marked cancelled, with the
                                // amounts zeroed when refunding.
                                if (statementStatus == (int)CommissionSettlementType.NotSettlement)
                                {
                                    //修改提成记录中的订单状态为作废
                                    if (!commissionGrantDal.Update(upDSql, "Id=" + comId, trans))
                                    {
                                        trans.Rollback();
                                        return false;
                                    }
                                }
                                else if (selfType > 0)
                                {
                                    // Staff self-order (SelfType > 0): the handling depends on how
                                    // many sales ids are set and how far settlement went.
                                    long sOneId = Transform.TransInt64(dtCom.Rows[0]["SalesOneId"].ToString());
                                    long sTwoId = Transform.TransInt64(dtCom.Rows[0]["SalesTwoId"].ToString());

                                    #region 员工自下单

                                    // With both sales ids set: a returned row is cancelled and its
                                    // grant logs are deleted; a mid-paid row only loses
                                    // OrderAmount, and only when refunding to deposit.
                                    if (sOneId > 0 && sTwoId > 0)
                                    {
                                        if (statementStatus == (int)CommissionSettlementType.Return)//退单，退余额
                                        {
                                            //记录流水（退单产生的余额往前转）
                                            if (!commissionGrantDal.Update(upDSql, "Id=" + comId, trans))
                                            {
                                                trans.Rollback();
                                                return false;
                                            }
                                            // The grant log rows of this commission row are
                                            // removed in the same transaction.
                                            distributionCommissionGrantLogDal.DeleteByWhere(string.Format("CommissionGrantId={0}", comId), trans);
                                        }
                                        else if (statementStatus == (int)CommissionSettlementType.PayMiddle)
                                        {
                                            if (isDeposit)
                                            {
                                                upDSql = "OrderAmount=0";
                                                if (!commissionGrantDal.Update(upDSql, "Id=" + comId))
                                                {
                                                    trans.Rollback();
                                                    return false;
                                                }
                                            }
                                        }
                                    }
                                    else if (sOneId > 0 || sTwoId > 0)
                                    {
                                        // With exactly one sales id set, only a mid-paid row is
                                        // updated; other statuses are left unchanged.
                                        if (statementStatus == (int)CommissionSettlementType.PayMiddle)//已中途结提成
                                        {
                                            if (!commissionGrantDal.Update(upDSql, "Id=" + comId, trans))
                                            {
                                                trans.Rollback();
                                                return false;
                                            }
                                        }
                                    }

                                    #endregion
                                }
                                else if (isDeposit)
                                {
                                    // Settled rows that are not staff self-orders only have
                                    // OrderAmount zeroed, and only when refunding to deposit.
                                    upDSql = "OrderAmount=0";
                                    if (!commissionGrantDal.Update(upDSql, "Id=" + comId, trans))
                                    {
                                        trans.Rollback();
                                        return false;
                                    }
                                }
                            }
                        }

                        // Everything inside the transaction is committed before the points step.
                        trans.Commit();
                        // Points are reduced after the commit, outside the transaction, so this
                        // step is not part of the rollback above.
                        pointLogDal.ReducePointOrder( orderData.ManufacturersId, orderData.CustomerId, orderData.Id,orderData.OrderNo);//扣减客户积分
                        isSuccess = true;
                    }
                    catch (Exception ex)
                    {
                        // Exceptions are logged and rolled back, and the method returns false with
                        // the out values as last set.
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
                conn.Close();
            }
            return isSuccess;
        }

        /// <summary>
        /// 更新--审核
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool UpdateOrderCheck(Guid manufacturersId, Model.OrderData item, List<Model.Order_product_mid> midList, List<Model.OutputData> outputList, List<Model.OrderRecord> recList, out decimal unloadingChargeMoney,
            Guid createrId, string createrName, bool isUpdateProceeds, int stockRecordSource)
        {
            #region 更新活动商品ID
            // Same UnitId fill as in UpdateOrderAll: lines with UnitId 0 get the product's UnitId
            // from one batch query, and failures are only logged.
            if (midList != null && midList.Count > 0)
            {
                try
                {
                    if (midList.Where(m => m.UnitId == 0).Count() > 0)
                    {
                        productDal = new ProductDataDal(_dbName);
                        string productIds = "";
                        midList.Where(m => m.UnitId == 0).ToList().ForEach(pid => { productIds = productIds + pid.ProductId.ToString() + ","; });
                        var productList = DataTableHelper.DataTableToList<Model.ProductData>(productDal.GetList(0, "Id,UnitId", string.Format(" Id in({0})", productIds + "-1"), " Id "));
                        Model.ProductData product = null;
                        foreach (var opm in midList)
                        {
                            if (opm.UnitId == 0)
                            {
                                product = productList.Where(p => p.Id == opm.ProductId).FirstOrDefault();
                                if (product != null)
                                {
                                    opm.UnitId = product.UnitId;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                }
            }
            #endregion

            // These collaborators share the transaction opened below.
            opmidDal = new Order_product_mid(_dbName);
            outputDal = new OutputData(_dbName);
            strockDal = new StockDal(_dbName);
            salespresellDal = new SalesPresellDal(_dbName);
            stocksettingDal = new StockSettingDal(_dbName);
            logisticsDal = new LogisticsDataDal();
            logisticsmidDal = new Product_logistics_mid(_dbName);
            couponrecordDal = new CouponRecordDal(_dbName);
            mergeoutputDal = new MergeOutputDal(_dbName);
            productDal = new ProductDataDal(_dbName);

            #region 订单新增商品编码
            // Handles the stock records tied to custom-spec line codes when a received order is
            // edited.
            var stockInCustomSpecDal = new StockInCustomSpecDal(_dbName);
            #endregion
            // Stays false unless OrderCheckCalc succeeds; the commit depends on it.
            bool isSuccess = false;
            unloadingChargeMoney = 0;
            #region 批量取供货价
            // Cost prices are refreshed only when the caller's manufacturer owns the order: every
            // line whose product has a non-empty SupplierId takes that product's CostPrice.
            if (manufacturersId == item.ManufacturersId)
            {
                var productList = DataTableHelper.DataTableToList<Model.ProductData>(productDal.GetList(0, "Id,CostPrice", string.Format(" ID IN ({0}) AND SupplierId<>'{1}'", string.Join(",", midList.Select(t => t.ProductId)), Guid.Empty), "Id"));
                foreach (var mid in midList)
                {
                    Model.ProductData item2 = productList
                        .FirstOrDefault(t => t.Id == mid.ProductId);
                    if (item2 != null)
                    {
                        mid.OrderCostPrice = item2.CostPrice;
                    }
                }
            }
            #endregion
            // One transaction covers the rewrite, the stock corrections and the check procedure.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Only existing orders are processed; for an unknown id nothing is
                        // written, and the method returns false after committing nothing.
                        if (Exists(item.Id))//判断是否存在.存在则为更新
                        {
                            // The loading fee is recomputed from the lines unless edited by hand;
                            // a null line list gives 0.
                            if (!item.IsChangeLoadingFee)
                            {
                                item.LoadingFeePrice = midList != null ? midList.Sum(m => m.UnitLoadingFee * m.UnitCount) : 0;
                            }
                            // Two-decimal AwayFromZero rounding: 2.345 becomes 2.35.
                            item.OldSumPrice = Math.Round(item.OldSumPrice, 2, MidpointRounding.AwayFromZero);
                            item.PrivilegePrice = Math.Round(item.PrivilegePrice, 2, MidpointRounding.AwayFromZero);
                            item.SpecialPrice = Math.Round(item.SpecialPrice, 2, MidpointRounding.AwayFromZero);
                            item.CouponPrice = Math.Round(item.CouponPrice, 2, MidpointRounding.AwayFromZero);
                            item.LoadingFeePrice = Math.Round(item.LoadingFeePrice, 2, MidpointRounding.AwayFromZero);
                            // For special-price orders, SpecialPrice is derived first from the
                            // caller's NewSumPrice. With Old 100, New 80, Privilege 5, Coupon 10,
                            // Distribution 0 and LoadingFee 3 it is 8.
                            if (item.IsSpecial)
                            {
                                item.SpecialPrice = item.OldSumPrice - item.NewSumPrice - item.PrivilegePrice - item.CouponPrice - item.DistributionPrice + item.LoadingFeePrice;
                            }
                            // NewSumPrice is then derived from the parts; for a special order this
                            // reproduces the caller's total (100-5-8-10-0+3 = 80).
                            if (!item.IsZeroOrder)
                            {
                                item.NewSumPrice = item.OldSumPrice - item.PrivilegePrice - item.SpecialPrice - item.CouponPrice - item.DistributionPrice + item.LoadingFeePrice;
                            }

                            // An unset CompleteTime is raised to SqlMinTime before the write.
                            if (item.CompleteTime < TimeHelper.SqlMinTime)
                            {
                                item.CompleteTime = TimeHelper.SqlMinTime;
                            }

                            // The order row is updated without checking the returned flag.
                            Update(item, trans);

                            // The logistics rows are read before the lines change; the mergeoutput
                            // step at the end uses them.
                            var logisticsList = DataTableHelper.DataTableToList<Model.LogisticsData>(logisticsDal.GetList(string.Format("OrderId={0}", item.Id), trans));

                            // Lines, custom-spec codes and LiveIds are rebuilt only when lines
                            // were supplied.
                            if (midList != null && midList.Count > 0)
                            {
                                Model.Order_product_mid mid = null;
                                #region 为了分销保存sku信息
                                // The snapshot includes OrderCount, CustomSpecs, LiveId and cost
                                // price, because the custom-spec stock steps and the id reuse need
                                // them.
                                var mdt = opmidDal.GetList(string.Format("[OrderId]={0}", item.Id));
                                IList<Model.Order_product_mid> midDataList = new List<Model.Order_product_mid>();
                                for (int i = 0; i < mdt.Rows.Count; i++)
                                {
                                    midDataList.Add(new Model.Order_product_mid()
                                    {
                                        Id = Transform.TransInt64(mdt.Rows[i]["id"].ToString()),
                                        ProductId = Transform.TransInt64(mdt.Rows[i]["productId"].ToString()),
                                        IsGift = (mdt.Rows[i]["isGift"].ToString() == "True"),
                                        UnitCount = Transform.TransDecimal(mdt.Rows[i]["UnitCount"]),
                                        OrderCount = Transform.TransDecimal(mdt.Rows[i]["OrderCount"]),
                                        CustomSpecs = mdt.Rows[i]["CustomSpecs"].ToString(),
                                        LiveId = Transform.TransInt64(mdt.Rows[i]["LiveId"].ToString()),
                                        OrderCostPrice=Transform.TransDecimal(mdt.Rows[i]["OrderCostPrice"])
                                    });
                                }
                                #region 订单编码
                                // Custom-spec stock rows are loaded for all old line ids at once
                                // and converted by hand into models.
                                var stockInCustomSpecDt = stockInCustomSpecDal.GetList(string.Format("opmId IN ({0})", string.Join(",", midDataList.Select(t => t.Id))));
                                List<Model.StockInCustomSpec> stockInCustomSpecDataList = new List<Model.StockInCustomSpec>();
                                // Only Id, OpmId, StockInQty, StockInState and RoomId are copied.
                                for (int i = 0; i < stockInCustomSpecDt.Rows.Count; i++)
                                {
                                    stockInCustomSpecDataList.Add(new Model.StockInCustomSpec()
                                    {
                                        Id = Transform.TransGuid(stockInCustomSpecDt.Rows[i]["id"].ToString()),
                                        OpmId = Transform.TransInt64(stockInCustomSpecDt.Rows[i]["opmId"].ToString()),
                                        StockInQty = Transform.TransDecimal(stockInCustomSpecDt.Rows[i]["StockInQty"].ToString()),
                                        StockInState = Transform.TransInt32(stockInCustomSpecDt.Rows[i]["StockInState"].ToString()),
                                        RoomId = Transform.TransGuid(stockInCustomSpecDt.Rows[i]["RoomId"].ToString())
                                    });
                                }

                                #endregion
                                #endregion

                                //先删除原先的订单商品
                                opmidDal.DeleteByWhere(string.Format("[OrderId]={0}", item.Id), trans);
                                //添加订单商品
                                string specialsIds = "";
                                for (int i = 0; i < midList.Count; i++)
                                {

                                    #region 为了分销保存sku信息
                                    // The predecessor of a line is the first old line with the
                                    // same ProductId and IsGift.
                                    mid = midDataList.Where(om => om.ProductId == midList[i].ProductId && om.IsGift == midList[i].IsGift).FirstOrDefault();
                                    if (mid != null && mid.Id > 0)
                                    {
                                        // Line Id, LiveId and cost price carry over from the
                                        // predecessor.
                                        midList[i].Id = mid.Id;
                                        midList[i].LiveId = mid.LiveId;
                                        // Every matched old line adds its LiveId, including 0, so
                                        // two matches with LiveIds 0 and 7 give "0,7".
                                        specialsIds = specialsIds + (string.IsNullOrEmpty(specialsIds) ? "" : ",") + mid.LiveId;
                                        midList[i].OrderCostPrice = mid.OrderCostPrice;
                                    }
                                    #endregion

                                    // The Add result is not checked.
                                    opmidDal.Add(midList[i], trans);
                                    if (midList[i].SalesPresellId > 0)
                                    {
                                        // Presell counts move from the predecessor's count to the
                                        // new one, or from 0 when there is no predecessor.
                                        salespresellDal.UpdateSoldQty(midList[i].SalesPresellId, mid != null ? mid.UnitCount : 0, midList[i].UnitCount, trans);
                                    }

                                    #region 订单收货后编辑订单
                                    // Once the order has reached WaitFinanceCheck or later, a line
                                    // with custom specs has its stock codes adjusted against its
                                    // predecessor, which may be null; a false result aborts the
                                    // whole check.
                                    if (item.OrderState >= (int)OrderState.WaitFinanceCheck && !string.IsNullOrEmpty(midList[i].CustomSpecs))
                                    {
                                        if (!stockInCustomSpecDal.UpdateStock_Edit(manufacturersId, item.ManufacturersId, mid, midList[i], stockInCustomSpecDataList, trans))
                                        {
                                            trans.Rollback();
                                            return false;
                                        }
                                    }
                                    #endregion
                                }

                                #region 为了保存直播标记
                                // LiveIds is overwritten with the ids gathered above.
                                Update(string.Format("LiveIds='{0}'", specialsIds), string.Format("Id={0}", item.Id), trans);
                                #endregion

                                #region 订单收货后编辑订单
                                //删除订单编码
                                if (item.OrderState >= (int)OrderState.WaitFinanceCheck && stockInCustomSpecDataList.Count > 0)
                                {
                                    // Old non-gift lines with custom specs whose product has no
                                    // non-gift line any more are handed to UpdateStock_Delete, so
                                    // their codes are removed.
                                    var stockInCustomSpecMidList = midDataList.Where(t => !t.IsGift && !string.IsNullOrEmpty(t.CustomSpecs) && midList.Where(k => !k.IsGift).FirstOrDefault(k => k.ProductId == t.ProductId) == null);
                                    // A false result rolls back everything done so far.
                                    if (!stockInCustomSpecDal.UpdateStock_Delete(manufacturersId, item.ManufacturersId, stockInCustomSpecMidList.ToList(), stockInCustomSpecDataList, trans))
                                    {
                                        trans.Rollback();
                                        return false;
                                    }
                                }
                                #endregion
                            }

                            // Outputs are reconciled only when new output rows were supplied.
                            if (outputList != null && outputList.Count() > 0)
                            {
                                // Per-product quantities to give back: each is added to
                                // StockSetting.StockQty and subtracted from CustomeOutQty on the
                                // source stock-in detail.
                                Dictionary<long, decimal> updateroomdic = new Dictionary<long, decimal>();//经过库存设置，出库数量大的商品的出库减去的设置量
                                #region 获取修改订单之前出库单信息 以及 相应的库存设置和产品的出库数量
                                // Stored outputs are read once, both as a table for the DataView
                                // filter and as models for the loops.
                                var outputdt = outputDal.GetList(string.Format("[OrderId]={0}", item.Id));
                                IList<Model.OutputData> dataModelList = DataTableHelper.DataTableToList<Model.OutputData>(outputdt);
                                #endregion

                                // Collects copies of the old gift rows; they are merged into the
                                // new totals further down.
                                IList<Model.OutputData> tempOutput = new List<Model.OutputData>();

                                Model.OutputData model = null;
                                #region 减库存
                                // For every old output the stock call with first argument 0 runs,
                                // then gifts and dropped products are sorted out.
                                foreach (var outputItem in dataModelList)
                                {
                                    strockDal.UpdateStockOrder(0, item.ManufacturersId, outputItem.OrderId, outputItem.ProductId, outputItem.OrderCount, Guid.Empty, trans);

                                    // Gift rows are cloned into tempOutput rather than compared.
                                    if (outputItem.IsGift)
                                    {
                                        //赠品直接放到最后
                                        tempOutput.Add(Utility.Clone<Model.OutputData>(outputItem));
                                    }
                                    else
                                    {
                                        // A non-gift row counts as dropped when no new output has
                                        // the same product, or the match has Id 0 or less.
                                        model = outputList.Where(op => op.ProductId == outputItem.ProductId && op.IsGift == outputItem.IsGift).FirstOrDefault();
                                        if (model == null || model.Id <= 0)
                                        {
                                            if (!updateroomdic.ContainsKey(outputItem.ProductId))
                                            {
                                                updateroomdic.Add(outputItem.ProductId, 0);
                                            }
                                            // The dropped row's OutputCount is added up per
                                            // product: a removed product with 3 already output
                                            // gives dic[product] = 3.
                                            updateroomdic[outputItem.ProductId] += outputItem.OutputCount;
                                        }
                                    }
                                }
                                #endregion
                                //添加出库单信息
                                for (int i = 0; i < outputList.Count(); i++)
                                {
                                    // The output rows are not deleted here. A new output is
                                    // inserted only when no stored row has the same productid and
                                    // IsGift; existing rows stay as stored.
                                    System.Data.DataView dv = outputdt.DefaultView;
                                    // bool prints as "True" or "False", which the DataView
                                    // expression accepts as a boolean literal, for example
                                    // "productid=5 and IsGift=True".
                                    dv.RowFilter = "productid=" + outputList[i].ProductId + " and IsGift=" + outputList[i].IsGift;
                                    if (dv.Count == 0)
                                    {
                                        outputDal.Add(outputList[i], trans);
                                    }
                                }
                                // The totals are built from a deep copy of the new outputs, so
                                // adding old gift rows does not change the caller's list.
                                var tempList = Utility.Clone<List<Model.OutputData>>(outputList);
                                foreach (var outputM in tempOutput)
                                {
                                    // An old gift row is appended only when no new row with the
                                    // same product, gift flag and positive Id exists.
                                    model = tempList.Where(lm => lm.ProductId == outputM.ProductId && lm.IsGift == outputM.IsGift).FirstOrDefault();
                                    if (model != null && model.Id > 0)
                                    {
                                        model = model.OrderCount > outputM.OrderCount ? model : outputM;
                                    }
                                    else
                                    {
                                        tempList.Add(outputM);
                                    }
                                }

                                #region  分离库存操作(先减后增操作)
                                // New totals per product, including the appended old gifts.
                                var outputlist1 = from x in tempList
                                                  group x by x.ProductId
                                                      into g
                                                      select new { g.Key, OrderId = g.First().OrderId, ProductId = g.First().ProductId, OrderCount = g.Sum(s => s.OrderCount), OutputCount = g.Sum(s => s.OutputCount) };
                                // Old totals per product, from the stored output rows.
                                var outputlist2 = from x in dataModelList
                                                  group x by x.ProductId
                                                      into g
                                                      select new { g.Key, OrderId = g.First().OrderId, ProductId = g.First().ProductId, OrderCount = g.Sum(s => s.OrderCount), OutputCount = g.Sum(s => s.OutputCount) };

                                foreach (var outputItem in outputlist1)
                                {
                                    // Each new total is applied to stock with first argument 1
                                    // after every old row was handled with 0.
                                    strockDal.UpdateStockOrder(1, item.ManufacturersId, outputItem.OrderId, outputItem.ProductId, outputItem.OrderCount, Guid.Empty, trans);
                                    // A quantity cut below what was already output counts as
                                    // returned stock. Old OrderCount 10 and OutputCount 10 against
                                    // a new OrderCount of 6 give 4 to add back.
                                    var edit = outputlist2.FirstOrDefault(s => s.Key > 0 && s.ProductId == outputItem.ProductId && s.OrderCount > outputItem.OrderCount && s.OutputCount > outputItem.OrderCount);
                                    if (edit != null && edit.Key > 0)
                                    {
                                        if (!updateroomdic.ContainsKey(outputItem.ProductId))
                                        {
                                            updateroomdic.Add(outputItem.ProductId, 0);
                                        }
                                        updateroomdic[outputItem.ProductId] += (edit.OutputCount - outputItem.OrderCount);
                                    }
                                }
                                // Each product's collected quantity is applied once, after all
                                // outputs are compared.
                                foreach (var outitem in updateroomdic)
                                {
                                    // The manufacturer's stock setting row for the product grows
                                    // by the collected amount.
                                    stocksettingDal.Update(string.Format(" StockQty=StockQty+{0}", outitem.Value), string.Format(" CustomerId='{0}' and ProductId={1}", item.ManufacturersId, outitem.Key), trans);
                                    // Only the first old output of the product that names a
                                    // stock-in detail has its CustomeOutQty reduced.
                                    var sourceitem = dataModelList.FirstOrDefault(t => t.ProductId == outitem.Key && t.StockInDetailId != Guid.Empty);
                                    if (sourceitem != null)
                                    {
                                        new StockInDetailDal(_dbName).Update(string.Format("CustomeOutQty=CustomeOutQty-{0}", outitem.Value), string.Format("Id='{0}'", sourceitem.StockInDetailId), trans);
                                    }
                                }
                                #endregion
                            }

                            // Order operation records from the caller are added in order within
                            // the transaction.
                            OrderRecord recDal = new OrderRecord();
                            //订单操作记录
                            if (recList != null && recList.Count > 0)
                            {
                                for (int i = 0; i < recList.Count(); i++)
                                {
                                    recDal.Add(recList[i], trans);
                                }
                            }

                            //分配、取消优惠券处理
                            if (item.CouponId > 0 && !item.IsCoupon)
                            {
                                // A coupon that is no longer applied is handed back.
                                couponrecordDal.UpdateCouponNoUse(item.ManufacturersId, item.CustomerId, item.Id, trans);
                            }

                            //插入提成数据
                            DistributionOrderProductDal distributionOrderProductDal = new DistributionOrderProductDal(_dbName);
                            #region 提成规则
                            List<Model.DistributionOrderProduct> distributionOrderProductList = new List<Model.DistributionOrderProduct>();
                            // The rule update returns the rows that OrderCheckCalc passes on to
                            // the commission update.
                            if (!distributionOrderProductDal.UpdateDistributionProductRule(item, midList, trans, out distributionOrderProductList))
                            {
                                trans.Rollback();
                                return false;
                            }
                            #endregion

                            #region 订单审核
                            // Lines and rule rows travel on the item so that OrderCheckCalc can
                            // pass them to the commission update.
                            item.ProductDetailList = midList;
                            item.DistributionOrderProductList = distributionOrderProductList;
                            // The check procedure runs inside this transaction; its success
                            // decides the commit below, and it also fills unloadingChargeMoney.
                            isSuccess = OrderCheckCalc(trans, item.Id, out unloadingChargeMoney, createrId, createrName, isUpdateProceeds, stockRecordSource, item);
                            #endregion

                            #region 更新专送配送单批次的数据状态
                            // Logistics rows tied to a merged output are handed to CheckDelete
                            // whatever the check result; a rollback undoes this as well.
                            foreach (var logistics in logisticsList)
                            {
                                if (logistics.MergeOutputId != Guid.Empty)
                                {
                                    mergeoutputDal.CheckDelete(manufacturersId, item.ManufacturersId, createrName, logistics, trans);
                                }
                            }
                            #endregion

                            // Commit depends only on OrderCheckCalc; the earlier unchecked writes
                            // commit with it.
                            if (isSuccess)
                            {
                                trans.Commit();
                            }
                            else
                            {
                                trans.Rollback();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
                conn.Close();
            }
            return isSuccess;
        }

        /// <summary>
        /// 订单审核计算 - 其中包含 订单审核和修改
        /// </summary>
        /// <param name="trans">事物</param>
        /// <param name="orderid">订单ID</param>
        /// <param name="unloadingChargeMoney">应还款金额</param>
        /// <param name="createrId">创建人ID</param>
        /// <param name="createrName">创建人名称</param>
        /// <param name="isUpdateProceeds">是否更新收款记录</param>
        /// <param name="stockRecordSource">库存操作来源</param>
        /// <returns>是否成功</returns>
        public bool OrderCheckCalc(SqlTransaction trans, long orderid, out decimal unloadingChargeMoney,
            Guid createrId, string createrName, bool isUpdateProceeds, int stockRecordSource, Model.OrderData item)
        {
            // Stays false if the procedure call throws before a result is read.
            bool res = false;
            unloadingChargeMoney = 0;
            DataTable dt = null;
            try
            {
                // The parameter order is fixed, and the indexes below must match it.
                SqlParameter[] parameters = new SqlParameter[] { 
                    new SqlParameter("@orderid", SqlDbType.BigInt,8),
                    new SqlParameter("@createrId", SqlDbType.VarChar,100),
                    new SqlParameter("@createrName", SqlDbType.VarChar,100),
                    new SqlParameter("@isUpdateProceeds", SqlDbType.Bit,1),
                    new SqlParameter("@StockRecordSource", SqlDbType.Int, 1)
                };
                parameters[0].Value = orderid;
                parameters[1].Value = createrId.ToString();
                parameters[2].Value = createrName;
                parameters[3].Value = isUpdateProceeds;
                parameters[4].Value = stockRecordSource;

                // With a caller transaction the command must run on that transaction's connection
                // with Transaction assigned, because SqlClient rejects a command on a connection
                // with a pending local transaction unless it is enlisted.
                if (trans != null)
                {
                    DataSet ds = new DataSet();
                    string CommandText = "Proc_OrderCheckCalc";
                    // The command is built on trans.Connection, so it sees the order changes not
                    // yet committed by UpdateOrderCheck.
                    SqlCommand cmd = BuildQueryCommand(trans.Connection, CommandText, parameters);
                    // Assigning the transaction enlists the command; without it SqlClient throws.
                    cmd.Transaction = trans;
                    new SqlDataAdapter(cmd).Fill(ds);

                    dt = ds.Tables[0];
                }
                else
                {
                    string CommandText = "Proc_OrderCheckCalc";
                    // Without a transaction the helper runs the procedure on its own.
                    dt = RunProcedureOutDataSet(CommandText, parameters).Tables[0];
                }

                // The procedure's first row carries the success flag in column 0 and the refund
                // amount in column 1.
                res = Convert.ToBoolean(dt.Rows[0][0]);
                // Math.Round with two decimals and no mode uses banker's rounding here, unlike the
                // AwayFromZero rounding of the prices: 12.345 becomes 12.34.
                unloadingChargeMoney = Math.Round(Convert.ToDecimal(dt.Rows[0][1]),2);

                //更新分佣表数据
                if (res && ConfigHelper.GetConfig("utility", "DistributionSetting", "AllowDistribution") == "1")
                {
                    // Commission data is updated only after a successful check and with
                    // AllowDistribution set to "1", and the result replaces res.
                    commissionGrantDal = new DistributionCommissionGrantDal(_dbName);
                    // The item carries the lines and rule rows set by the caller; the last
                    // argument is true only when a transaction was passed in.
                    res = commissionGrantDal.UpdateDistributionOrderData(item, isUpdateProceeds, item.DistributionOrderProductList, trans, trans != null);
                }
            }
            catch (Exception ex)
            {
                // An exception is logged, and res is returned as it stood when the exception
                // occurred.
                ExceptionHandler.HandleException(ex);
            }
            return res;
        }

        /// <summary>
        /// 订单修改金额调整计算
        /// </summary>
        /// <param name="trans">事物</param>
        /// <param name="orderid">订单ID</param>
        /// <param name="createrId">操作人ID</param>
        /// <param name="createrName">操作人姓名</param>
        /// <param name="unloadingChargeMoney">应退款金额</param>
        /// <param name="isUpdateProceeds">是否需要修改财务数据</param>
        /// <returns>是否成功修改</returns>
        public bool OrderUpdateCalc(SqlTransaction trans, long orderid, Guid createrId, string createrName, out decimal unloadingChargeMoney, bool isUpdateProceeds)
        {
            // Stays false if the procedure call throws before its result is read.
            bool res = false;
            unloadingChargeMoney = 0;
            try
            {
                // The order is read before the procedure runs, so the commission update receives
                // its values from before the recalculation.
                var setItem = GetModel(orderid);

                SqlParameter[] CalcParams = new SqlParameter[] { 
                    new SqlParameter("@orderid", SqlDbType.BigInt,8),
                    new SqlParameter("@createrId", SqlDbType.VarChar,100),
                    new SqlParameter("@createrName", SqlDbType.VarChar,100),
                    new SqlParameter("@isUpdateProceeds", SqlDbType.Bit,1)
                };
                CalcParams[0].Value = orderid;
                CalcParams[1].Value = createrId.ToString();
                CalcParams[2].Value = createrName;
                CalcParams[3].Value = isUpdateProceeds;

                string CommandText = "Proc_OrderUpdateCalc";
                DataTable dt;
                // The procedure runs on the caller's transaction.
                dt = RunProcedureOutDataSet(trans, CommandText, CalcParams).Tables[0];

                // Row 0 holds the success flag and the refund amount, the same shape as
                // Proc_OrderCheckCalc.
                res = Convert.ToBoolean(dt.Rows[0][0]);
                // Default banker's rounding to two decimals: 7.125 becomes 7.12.
                unloadingChargeMoney = Math.Round(Convert.ToDecimal(dt.Rows[0][1]),2);

                if (res && ConfigHelper.GetConfig("utility", "DistributionSetting", "AllowDistribution") == "1")
                {
                    commissionGrantDal = new DistributionCommissionGrantDal(_dbName);
                    // The commission update gets null as its rule list.
                    commissionGrantDal.UpdateDistributionOrderData(setItem, isUpdateProceeds, null, trans);
                }

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return res;
        }
        #endregion

        #region 待审核的订单查询
        /// <summary>
        /// 待审核的订单查询
        /// </summary>
        /// <param name="AffidataId"></param>
        /// <param name="wheres"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public List<View_OrderDetail> GetOrderProductData(Guid quarazoDataId, Guid staffId, string where, DateTime ShipmentsTimeBegin, DateTime ShipmentsTimeEnd, string roomId, int cusOrderBy, string orderBy, int pageSize, int pageIndex, string rowIds, int type, out int counts, out OrderProductInfoSum sumItem)
        {
            // Rows converted before an exception stay in this list and are returned.
            var ret = new List<View_OrderDetail>();
            try
            {
                where = SQLHelper.whereSQLFilterKeyWord(where);
                // Thirteen positional parameters; @Counts at index 10 is the output, and the two
                // shipment dates come after it.
                SqlParameter[] parameters = new SqlParameter[] { 
                    new SqlParameter("@QuarazoDataId", SqlDbType.VarChar,100),
                    new SqlParameter("@StaffId", SqlDbType.VarChar,100),
                    new SqlParameter("@whereStr", SqlDbType.VarChar,1000000),
                    new SqlParameter("@roomId", SqlDbType.VarChar,100),
                    new SqlParameter("@cusOrderBy", SqlDbType.Int,4),
                    new SqlParameter("@orderByStr", SqlDbType.VarChar,500),
                    new SqlParameter("@pageSize", SqlDbType.Int,4),
                    new SqlParameter("@pageIndex", SqlDbType.Int,4),
                    new SqlParameter("@rowIds", SqlDbType.VarChar,1000000),
                    new SqlParameter("@type", SqlDbType.Int,4),
                    new SqlParameter("@Counts", SqlDbType.Int),
                    new SqlParameter("@ShipmentsTimeBegin", SqlDbType.DateTime),
                    new SqlParameter("@ShipmentsTimeEnd", SqlDbType.DateTime),
                };
                parameters[0].Value = quarazoDataId.ToString();
                // An empty staff id is sent as an empty string rather than as the text of
                // Guid.Empty.
                parameters[1].Value = (staffId == Guid.Empty ? "" : staffId.ToString());
                parameters[2].Value = where;
                parameters[3].Value = roomId;
                parameters[4].Value = cusOrderBy;
                parameters[5].Value = orderBy;
                parameters[6].Value = pageSize;
                parameters[7].Value = pageIndex;
                parameters[8].Value = rowIds;
                parameters[9].Value = type;
                // Only @Counts is an output; RunProcedure returns its value through counts.
                parameters[10].Direction = ParameterDirection.Output;
                parameters[11].Value = ShipmentsTimeBegin;
                parameters[12].Value = ShipmentsTimeEnd;

                // The procedure returns two tables: the page of rows, then the overall totals.
                DataSet ds = RunProcedure("Proc_GetOrderProductData", parameters, "ds", out counts);
                DataTable dt = ds.Tables[0];
                // With no rows the list stays empty, but the totals table is still read.
                int count = dt.Rows.Count;
                if (count > 0)
                {
                    View_OrderDetail model;
                    for (int i = 0; i < count; i++)
                    {
                        model = new View_OrderDetail();
                        // type decides which columns are read: 0 reads full order detail, 1
                        // customer and staff names, 2 product fields; any other value reads only
                        // the shared quantities below.
                        switch (type)
                        {
                            case 0:
                                string orderStateStr = string.Empty;
                                string paymentStateStr = string.Empty;
                                // State numbers 1 to 7 map to readable labels; any other value
                                // leaves the label empty.
                                switch (Transform.TransInt32(dt.Rows[i]["OrderState"].ToString()))
                                {
                                    case 1:
                                        orderStateStr = "待订单审核";
                                        break;
                                    case 2:
                                        orderStateStr = "待财务审核";
                                        break;
                                    case 3:
                                        orderStateStr = "待出库";
                                        break;
                                    case 4:
                                        orderStateStr = "待发货";
                                        break;
                                    case 5:
                                        orderStateStr = "待收货";
                                        break;
                                    case 6:
                                        orderStateStr = "已完成";
                                        break;
                                    case 7:
                                        orderStateStr = "已作废";
                                        break;
                                }
                                // Payment state 1 is unpaid, 2 partly paid and 3 paid; other
                                // values leave it empty.
                                switch (Transform.TransInt32(dt.Rows[i]["PaymentState"].ToString()))
                                {
                                    case 3:
                                        paymentStateStr = "已付款";
                                        break;
                                    case 1:
                                        paymentStateStr = "待付款";
                                        break;
                                    case 2:
                                        paymentStateStr = "部分付款";
                                        break;
                                }
                                // Both dates default to SqlMinTime, which means empty for display.
                                DateTime receiveDt = TimeHelper.SqlMinTime;
                                DateTime createDt = TimeHelper.SqlMinTime;

                                model.OrderNo = dt.Rows[i]["OrderNo"].ToString();
                                model.OrderStateStr = orderStateStr;
                                model.PaymentStateStr = paymentStateStr;
                                model.ProductCode = dt.Rows[i]["ProductCode"].ToString();
                                model.ModelNum = dt.Rows[i]["ModelNum"].ToString();
                                model.ProductName = dt.Rows[i]["ProductName"].ToString();
                                model.UnitName = dt.Rows[i]["UnitName"].ToString();
                                receiveDt = Transform.TransDateTime(dt.Rows[i]["ReceiveTime"].ToString());
                                // A receive time equal to SqlMinTime is shown as an empty string;
                                // otherwise it is formatted from year to second.
                                model.ReceiveTime = receiveDt != TimeHelper.SqlMinTime ? Transform.TimeToString(receiveDt, TimeTransCategory.YearToSecond) : string.Empty;
                                model.ShipmentsTime = dt.Rows[i]["ShipmentsTime"].ToString();
                                createDt = Transform.TransDateTime(dt.Rows[i]["CreateTime"].ToString());
                                model.CreateTime = createDt != TimeHelper.SqlMinTime ? Transform.TimeToString(createDt, TimeTransCategory.YearToSecond) : string.Empty;
                                model.isGift = Transform.TransBool(dt.Rows[i]["isGift"].ToString());
                                model.ProductId = Transform.TransInt64(dt.Rows[i]["ProductId"].ToString());
                                model.AffiliationId = dt.Rows[i]["AffiliationId"].ToString();
                                model.ImgName = dt.Rows[i]["ImgName"].ToString();
                                model.Price = Transform.TransDecimal(dt.Rows[i]["price"].ToString());
                                model.CustomerName = dt.Rows[i]["CustomerName"].ToString();
                                model.StaffName = dt.Rows[i]["StaffName"].ToString();
                                model.ProductRemark = dt.Rows[i]["ProductRemark"].ToString();
                                model.OrderId = Transform.TransInt64(dt.Rows[i]["OrderId"].ToString());
                                model.PaymethodName = dt.Rows[i]["PaymethodName"].ToString();
                                model.Consignee = dt.Rows[i]["Consignee"].ToString();
                                model.OrderPartName = dt.Rows[i]["OrderPartName"].ToString();
                                model.StaffCommissionerName = dt.Rows[i]["StaffCommissionerName"].ToString();
                                // SupplierName is optional in the result set, so it is read only
                                // when the column exists.
                                if (dt.Columns.Contains("SupplierName"))
                                {
                                    model.SupplierName = dt.Rows[i]["SupplierName"].ToString();
                                }
                                break;
                            // The grouped-by-customer view carries only names and the pay method.
                            case 1:
                                model.CustomerName = dt.Rows[i]["CustomerName"].ToString();
                                model.StaffName = dt.Rows[i]["StaffName"].ToString();
                                model.StaffCommissionerName = dt.Rows[i]["StaffCommissionerName"].ToString();
                                model.PaymethodName = dt.Rows[i]["PaymethodName"].ToString();
                                break;
                            // The grouped-by-product view carries only product fields.
                            case 2:
                                model.ProductId = Transform.TransInt64(dt.Rows[i]["ProductId"].ToString());
                                model.AffiliationId = dt.Rows[i]["AffiliationId"].ToString();
                                model.ProductName = dt.Rows[i]["ProductName"].ToString();
                                model.ProductCode = dt.Rows[i]["ProductCode"].ToString();
                                model.ModelNum = dt.Rows[i]["ModelNum"].ToString();
                                model.UnitName = dt.Rows[i]["UnitName"].ToString();
                                model.ImgName = dt.Rows[i]["ImgName"].ToString();
                                break;
                        }
                        // These quantities and sums are read for every type, so each result shape
                        // must include these columns.
                        model.RowId = Transform.TransInt32(dt.Rows[i]["RowId"].ToString());
                        model.StockQty = Transform.TransDecimal(dt.Rows[i]["StockQty"].ToString());
                        model.FactQty = Transform.TransDecimal(dt.Rows[i]["FactQty"].ToString());
                        model.OrderCount = Transform.TransDecimal(dt.Rows[i]["orderCount"].ToString());
                        model.OutputCount = Transform.TransDecimal(dt.Rows[i]["outputCount"].ToString());
                        model.NotOutputCount = Transform.TransDecimal(dt.Rows[i]["notOutputCount"].ToString());
                        model.OldSumPrice = Transform.TransDecimal(dt.Rows[i]["orderPriceSum"].ToString());
                        model.OutputPrice = Transform.TransDecimal(dt.Rows[i]["outputPriceSum"].ToString());
                        model.NotOutputPrice = Transform.TransDecimal(dt.Rows[i]["notOutputPriceSum"].ToString());
                        // Optional columns are tested with Columns.Contains, so the procedure may
                        // leave them out; a missing ProductCustomerId becomes Guid.Empty.
                        model.ProductCustomerId = dt.Columns.Contains("ProductCustomerId") ? Transform.TransGuid(dt.Rows[i]["ProductCustomerId"].ToString()) : Guid.Empty;
						if (dt.Columns.Contains("CustomType"))
                        {
                            model.CustomType = Transform.TransInt32(dt.Rows[i]["CustomType"].ToString());
                        }
                        if (dt.Columns.Contains("CustomSpecs"))
                        {
                            model.CustomSpecs = dt.Rows[i]["CustomSpecs"].ToString();
                        }
                        if (dt.Columns.Contains("IsFromSupply"))
                        {
                            model.IsFromSupply = Transform.TransBool(dt.Rows[i]["IsFromSupply"].ToString());
                        }
                        if (dt.Columns.Contains("SupplierId"))
                        {
                            model.SupplierId = Transform.TransGuid(dt.Rows[i]["SupplierId"].ToString());
                        }
                        ret.Add(model);
                    }
                }
                // The totals table is read from row 0 without a row check, so the procedure must
                // always return one totals row.
                DataTable sumdt = ds.Tables[1];
                sumItem = new OrderProductInfoSum();
                sumItem.OrderCountSum = Transform.TransDecimal(sumdt.Rows[0]["orderCountAllSum"].ToString());
                sumItem.OutputCountSum = Transform.TransDecimal(sumdt.Rows[0]["outputCountAllSum"].ToString());
                sumItem.NotOutputCountSum = Transform.TransDecimal(sumdt.Rows[0]["notOutputCountAllSum"].ToString());
                sumItem.OrderPriceSum = Transform.TransDecimal(sumdt.Rows[0]["orderPriceAllSum"].ToString());
                sumItem.OutputPriceSum = Transform.TransDecimal(sumdt.Rows[0]["outputPriceAllSum"].ToString());
                sumItem.NotOutputPriceSum = Transform.TransDecimal(sumdt.Rows[0]["notOutputPriceAllSum"].ToString());

            }
            catch (Exception ex)
            {
                // On failure the totals are blank and counts is 0, but the rows already converted
                // are still returned.
                counts = 0;
                sumItem = new OrderProductInfoSum();
                ExceptionHandler.HandleException(ex);
            }
            return ret;
        }

        /// <summary>
        /// 根据组类型获取相应商品 订单列表
        /// </summary>
        /// <param name="AffidataId">最新用户ID</param>
        /// <param name="GropuType">分组类型  0：客户; 1：经理; 2：商品'; 3：订单'</param>
        /// <param name="wheres"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetOrderProductList(Guid AffidataId, int GropuType, string wheres, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // The condition is filtered before it is sent as @strWhere.
                wheres = SQLHelper.whereSQLFilterKeyWord(wheres);
                // Counts is set first, so it holds 0 if building the parameters fails.
                Counts = 0;

                SqlParameter[] parameters = new SqlParameter[] { 
                    new SqlParameter("@AffidataId", SqlDbType.VarChar,100),
                    new SqlParameter("@strWhere", SqlDbType.VarChar,1000000),
                    new SqlParameter("@GropuType", SqlDbType.Int,1),
                    new SqlParameter("@pageSize", SqlDbType.VarChar,50),
                    new SqlParameter("@pageIndex", SqlDbType.VarChar,50),
                    new SqlParameter("@Counts", SqlDbType.Int)
                };
                parameters[0].Value = AffidataId.ToString();
                parameters[1].Value = wheres;
                parameters[2].Value = GropuType;
                parameters[3].Value = pageSize;
                parameters[4].Value = pageIndex;
                parameters[5].Direction = ParameterDirection.Output;

                // Grouping is chosen by the procedure from GropuType; the page is the first table.
                return RunProcedure("Proc_OrderProductList", parameters, "ds", out Counts).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                // Returns null, not an empty table, on failure.
                return null;
            }
        }
        #endregion

        /// <summary>
        /// 判断是否为首次下单
        /// </summary>
        /// <param name="AffidataId"></param>
        /// <param name="CustomerId"></param>
        /// <param name="OrderId"></param>
        /// <returns></returns>
        public bool IsFirstSingle(Guid AffidataId, Guid CustomerId, long OrderId)
        {
            // Looks for any other order of the same manufacturer and customer, excluding the given
            // id, with no release or state filter.
            string strWhere = string.Format(" ManufacturersId='{0}'  and CustomerId = '{1}' and Id <> {2}", AffidataId, CustomerId, OrderId);
            // True means no other order exists, so with OrderId 0 the result is true only if the
            // customer has no orders at all.
            return !Exists(strWhere);
        }

        /// <summary>
        /// 判断订单是否已出库
        /// </summary>
        /// <param name="orderId">订单ID</param>
        /// <param name="trans">事物处理</param>
        /// <returns>有无出库</returns>
        public bool CheckUpdateOrderState(long orderId, SqlTransaction trans)
        {
            // Decides the order's next state from its outputs and logistics, inside the caller's
            // transaction.
            outputdataDal = new OutputDataDal(_dbName);
            bool res = false;

            //判断是否有出库
            if (outputdataDal.Exists(string.Format("[OrderId]={0} AND [IsAllOutput]=0", orderId), trans))
            {
                // Any output row not fully output keeps the order waiting for output, whatever its
                // logistics rows say.
                res = Update(string.Format("[OrderState]={0}", (int)OrderState.WaitOutput), string.Format("[Id]={0}", orderId), trans);
            }
            else
            {
                // Logistics are read only when everything is output.
                logisticsDal = new LogisticsDataDal(_dbName);
                // All logistics rows of the order are read within the same transaction.
                IList<Model.LogisticsData> lists = DataTableHelper.DataTableToList<Model.LogisticsData>(logisticsDal.GetList(string.Format("[OrderId]={0}", orderId), trans));
                // Precedence: any row with State 2 gives WaitShipments; otherwise any row with 3
                // gives WaitReceive; otherwise the order finishes.
                if (lists.ToList().Where(a => a.State == 2).Count() > 0)
                {
                    res = Update(string.Format("[OrderState]={0}", (int)OrderState.WaitShipments), string.Format("[Id]={0}", orderId), trans);
                }
                else if (lists.ToList().Where(a => a.State == 3).Count() > 0)
                {
                    // Reached only when no row has State 2.
                    res = Update(string.Format("[OrderState]={0}", (int)OrderState.WaitReceive), string.Format("[Id]={0}", orderId), trans);
                }
                else
                {
                    // With no logistics rows at all the order is finished, and CompleteTime is
                    // written as the current local time formatted into the SQL text.
                    res = Update(string.Format("[OrderState]={0},[CompleteTime]='{1}'", (int)OrderState.Finish, DateTime.Now), string.Format("[Id]={0}", orderId), trans);
                }
            }
            // Returns the flag from whichever Update ran.
            return res;
        }


        /// <summary>
        /// 根据Id获取订单对象
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public Model.OrderData GetModel(long orderId, SqlTransaction tran)
        {
            // Wraps the id into an Id= condition for the transactional lookup.
            return GetModel(string.Format("Id={0}", orderId), tran);
        }

        /// <summary>
        /// 根据where条件获取订单对象
        /// </summary>
        /// <param name="where"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public Model.OrderData GetModel(string @where, SqlTransaction tran)
        {
            // The query runs inside the given transaction, so it sees uncommitted changes of that
            // transaction.
            var data = DataTableHelper.DataTableToList<Model.OrderData>(GetList(@where, tran));
            // Never returns null: no row, or a null list, gives a new OrderData with default
            // values.
            if (data == null || data.Count <= 0)
            {
                // Callers must test a field such as Id to tell "not found" from a real order.
                return new Model.OrderData();
            }
            else
            {
                return data[0];
            }
        }

        /// <summary>
        /// 根据不同条件获取订单表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public DataTable GetList(string strWhere, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM OrderData ");
                // A null strWhere throws at Trim, and the catch turns that into a null result;
                // whitespace-only means no filter.
                if (strWhere.Trim() != "")
                {
                    // The condition text is appended as given.
                    strSql.Append(" where " + strWhere);
                }
                // QueryTran runs the SELECT on the transaction's connection.
                return QueryTran(strSql.ToString(), tran).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Returns null on failure, so the GetModel above relies on its null check.
                return null;
            }
        }

        /// <summary>
        /// 根据条件获取订单数量
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public int GetOrderCount(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(Id) ");
                strSql.Append(" FROM OrderData ");
                // As in GetList, whitespace means no filter, and null ends in the catch, which
                // returns 0.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // COUNT yields one row, so Rows[0] exists after a successful query.
                DataTable dt = Query(strSql.ToString()).Tables[0];
                if (dt != null && dt.Rows != null)
                {
                    // The count is converted through Transform.TransInt32 from the first cell.
                    return Transform.TransInt32(dt.Rows[0][0]);
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

        /// <summary>
        /// 订单关联的配货单备货单是否被供货方审核
        /// 如果供货方已经审核，则返回true,否则false
        /// </summary>
        /// <param name="orderId">订单ID</param>
        /// <returns>true表示被供货方审核，false则去表示没有</returns>
        public bool IsPreparedGoods(long orderId)
        {
            // Counts supplier orders that reached at least SupplierPrepared and whose OrderId text
            // contains this order's id.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT COUNT(0) FROM [SupplierOrder]");
            // CharIndex matches the id's digits anywhere inside the OrderId column text, so the
            // column is searched as a string rather than compared as a number.
            strSql.AppendFormat("WHERE CharIndex('{0}',[OrderId]) > 0 ", orderId);
            // The feedback state is compared with >=, so every later state also counts as
            // prepared.
            strSql.AppendFormat(" AND FeedbackState >= {0} ", (int)SupplierOrderFeedbackState.SupplierPrepared);
            DataSet ds = Query(strSql.ToString());
            // True only when the single count cell is above 0.
            return ds.Tables != null && ds.Tables[0].Rows.Count > 0 && Transform.TransInt32(ds.Tables[0].Rows[0][0].ToString()) > 0 ? true : false;
        }

        /// <summary>
        /// 订单自动审核方法
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="orderItem"></param>
        /// <returns></returns>
        public bool AutoOrderCheck(Guid manufacturersId, Model.OrderData orderItem)
        {
            // Sets the order to WaitOutput and writes one or two system log entries in one
            // transaction.
            billoperationlogDal = new BillOperationLogDal(_dbName);
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The state is set to WaitOutput whatever state the order was in.
                        if (!Update(string.Format("OrderState={0}", (int)OrderState.WaitOutput), string.Format("Id={0}", orderItem.Id), trans))
                        {
                            // Returning here leaves the using block, which disposes the
                            // uncommitted transaction; SqlClient rolls it back on dispose.
                            return false;
                        }
                        // The order-check entry is logged only when the caller's copy of the order
                        // was still in WaitOrderCheck.
                        if (orderItem.OrderState == (int)OrderState.WaitOrderCheck)
                        {
                            Model.BillOperationLog operationLog = new Model.BillOperationLog();
                            operationLog.Id = Guid.NewGuid();
                            operationLog.ManufacturersId = manufacturersId;
                            operationLog.CustomerId = orderItem.ManufacturersId;
                            operationLog.OrderId = orderItem.Id;
                            operationLog.Position = "AutoOrderCheck";
                            operationLog.ActionName = "";
                            operationLog.ControllersName = "";
                            operationLog.BillType = (int)BillType.Order;
                            operationLog.OpType = (int)BillOpType.CheckOrder;
                            operationLog.OpTypeName = BillOpTypeName.ToName(BillOpType.CheckOrder);
                            operationLog.Message = "自动订单审核";
                            operationLog.CreateTime = DateTime.Now;
                            operationLog.Creater = "系统";

                            if (!billoperationlogDal.Add(operationLog, trans))
                            {
                                trans.Rollback();
                                return false;
                            }
                        }

                        // The finance-check entry is always logged.
                        Model.BillOperationLog operationLog2 = new Model.BillOperationLog();
                        operationLog2.Id = Guid.NewGuid();
                        operationLog2.ManufacturersId = manufacturersId;
                        operationLog2.CustomerId = orderItem.ManufacturersId;
                        operationLog2.OrderId = orderItem.Id;
                        operationLog2.Position = "AutoOrderCheck";
                        operationLog2.ActionName = "";
                        operationLog2.ControllersName = "";
                        operationLog2.BillType = (int)BillType.Order;
                        operationLog2.OpType = (int)BillOpType.FinanceCheck;
                        operationLog2.OpTypeName = BillOpTypeName.ToName(BillOpType.FinanceCheck);
                        operationLog2.Message = "自动财务审核";
                        operationLog2.CreateTime = DateTime.Now;
                        operationLog2.Creater = "系统";
                        // A failed log insert rolls back the state change as well.
                        if (!billoperationlogDal.Add(operationLog2, trans))
                        {
                            trans.Rollback();
                            return false;
                        }
                        // The commit happens only after both log steps succeeded.
                        trans.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        ExceptionHandler.HandleException(ex);
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// 专送订单审核
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="orderItem"></param>
        /// <param name="userAccount"></param>
        /// <returns></returns>
        public bool OrderCheckDeliver(Guid manufacturersId, Model.OrderData orderItem, string userAccount)
        {
            // The package log records the check in the same transaction as the state change.
            var orderPackageLogDal = new OrderPackageLog(_dbName);
            // The commission is computed on the caller's object before the transaction opens, and
            // the Update below writes it.
            SetDeliverOrderCommission(manufacturersId, orderItem);
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // State, DeliverCommission and DeliverPaymentState are written in one
                        // statement; the payment state starts as NotPayment.
                        if (!Update(string.Format("OrderState={0},DeliverCommission={1},DeliverPaymentState={2}", (int)OrderState.WaitOutput, orderItem.DeliverCommission, (int)DeliverPaymentState.NotPayment), string.Format("Id={0}", orderItem.Id), trans))
                        {
                            // Returning without a commit leaves the rollback to the transaction's
                            // dispose.
                            return false;
                        }
                        // CreaterType is Customer when the caller's manufacturer owns the order,
                        // and Manufacturers otherwise.
                        Model.OrderPackageLog packageModel = new Model.OrderPackageLog()
                        {
                            Id = GetRandomId.CreateModelId(),
                            OrderId = orderItem.Id,
                            ConnectOrderId = 0,
                            BillType = (int)BillType.Order,
                            OpType = (int)OpType.BillCheck,
                            OpTypeName = "审核",
                            Message = "审核通过",
                            Creater = userAccount,
                            CreaterType = orderItem.ManufacturersId == manufacturersId ? (int)BillCreaterType.Customer : (int)BillCreaterType.Manufacturers,
                            CreateTime = DateTime.Now
                        };
                        // A failed log insert undoes the state change.
                        if (!orderPackageLogDal.Add(packageModel, trans))
                        {
                            trans.Rollback();
                            return false;
                        }
                        // Commit happens after both writes succeeded.
                        trans.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        ExceptionHandler.HandleException(ex);
                        return false;
                    }
                }
            }
        }


        /// <summary>
        /// 设置专送订单提成
        /// </summary>
        /// <param name="item"></param>
        public void SetDeliverOrderCommission(Guid manufacturersId, Model.OrderData item)
        {
            // Collaborators are created before the try block, and every failure inside it is only
            // logged.
            opmidDal = new Order_product_mid(_dbName);
            productDal = new ProductDataDal(_dbName);
            try
            {
                // The commission is computed only for delivery orders of the caller's own
                // manufacturer whose DeliverQuarazoType is Shop; otherwise the item is left
                // unchanged.
                if (manufacturersId == item.ManufacturersId && item.IsDeliverOrder && item.DeliverQuarazoType == (int)AffiliationType.Shop)
                {
                    decimal commission = 0;
                    // Lines are read from the database, not from the caller's object.
                    var opmList = DataTableHelper.DataTableToList<Model.Order_product_mid>(opmidDal.GetList(string.Format("OrderId={0}", item.Id)));
                    // Products for all lines are fetched in one query by id.
                    var productList = DataTableHelper.DataTableToList<Model.ProductData>(productDal.GetList("Id IN (" + string.Join(",", opmList.Select(t => t.ProductId)) + ")"));
                    foreach (var opm in opmList)
                    {
                        // A line whose product is missing falls back to a new ProductData.
                        var product = productList.FirstOrDefault(t => t.Id == opm.ProductId) ?? new Model.ProductData();
                        // Each line adds CostPrice × CommissionPercent × OrderCount / 100, rounded
                        // to two decimals with banker's rounding: cost 50, 10 percent and 3 units
                        // add 15.00.
                        commission += Math.Round(product.CostPrice * product.CommissionPercent * opm.OrderCount / 100, 2);
                    }
                    // The total is written only to the object; OrderCheckDeliver stores it.
                    item.DeliverCommission = commission;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 获取门店提成单信息(获取数据库实时数据)
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetDeliverCommissinList(string strWhere, string orderBy)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM View_DeliverCommissinList ");
                // An empty condition or sort is simply left out of the SQL.
                if (!string.IsNullOrEmpty(strWhere))
                {
                    strSql.Append(" where " + strWhere);
                }
                // The sort text is appended after ORDER BY as given.
                if (!string.IsNullOrEmpty(orderBy))
                {
                    strSql.Append(" order by " + orderBy);
                }
                // Reads the whole view without paging.
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Returns null on failure.
                return null;
            }
        }

        /// <summary>
        /// 获取门店提成单信息(获取数据库实时数据)
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetDeliverCommissinList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // The condition is filtered and then paged by GetListByPager over the same view.
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                // Counts is filled by GetListByPager.
                return GetListByPager("View_DeliverCommissinList", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }


        /// <summary>
        /// 获取门店提成单信息汇总(获取数据库实时数据)
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetDeliverCommissinSum(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // The condition is filtered before it is placed after WHERE, so it must not be
                // empty.
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                // Groups commission per delivering store and numbers the groups by
                // DeliverAffidataId with ROW_NUMBER, giving each group a stable RowNum for paging.
                string sql = @"SELECT ROW_NUMBER() OVER (ORDER BY DeliverAffidataId) RowNum,
                                DeliverAffidataId,ISNULL(ShopName,'') ShopName,
                                SUM(DeliverCommission) DeliverCommission,SUM(PayDeliverCommission) PayDeliverCommission
                                FROM View_DeliverCommissinList
                                WHERE " + strWhere + @"
                                GROUP BY DeliverAffidataId,ShopName";

                // The grouped query is wrapped as a derived table named temp and paged by RowNum
                // with a "1=1" condition.
                return GetListByPager("(" + sql + ")temp", "*", "1=1", "RowNum", pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取门店提成单信息综合合计(获取数据库实时数据)
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public Model.OrderData GetDeliverCommissinSum(string strWhere)
        {
            // Stays null when the query fails or returns no row.
            Model.OrderData model = null;
            try
            {
                // Totals of commission and paid commission over the view, optionally filtered.
                StringBuilder strSql = new StringBuilder(@"SELECT SUM(DeliverCommission) DeliverCommission,SUM(PayDeliverCommission) PayDeliverCommission FROM [View_DeliverCommissinList]");
                // Without a condition the totals cover the whole view.
                if (!string.IsNullOrEmpty(strWhere))
                {
                    strSql.AppendFormat(" WHERE {0}", strWhere);
                }
                DataTable dt = Query(strSql.ToString()).Tables[0];
                // An aggregate without GROUP BY yields one row, and SUM over no rows gives NULL,
                // which prints as an empty string.
                if (dt != null && dt.Rows.Count > 0)
                {
                    model = new Model.OrderData();
                    // TransDecimal is given 0 as its second argument for each total.
                    model.DeliverCommission = Transform.TransDecimal(dt.Rows[0]["DeliverCommission"].ToString(), 0);
                    model.PayDeliverCommission = Transform.TransDecimal(dt.Rows[0]["PayDeliverCommission"].ToString(), 0);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
            return model;
        }

        /// <summary>
        /// 更新打印次数
        /// </summary>
        /// <param name="id"></param>
        /// <param name="isSupplier"></param>
        /// <returns></returns>
        public bool UpdataPrintCount(long id, bool isSupplier)
        {
            StringBuilder strSql = new StringBuilder();
            // The supplier form matches SupplierOrder rows on OrderId, while the other form
            // matches OrderData on id.
            if (isSupplier)
            {
                strSql.Append("UPDATE SupplierOrder SET DeliverPrintCount = DeliverPrintCount + 1 WHERE OrderId = @id");
            }
            else
            {
                strSql.Append("UPDATE OrderData SET DeliverPrintCount = DeliverPrintCount + 1 WHERE id = @id");
            }
            // The id is sent as a parameter of type NVarChar(50) holding its text.
            SqlParameter[] parameters = { new SqlParameter("@id", SqlDbType.NVarChar, 50) };
            parameters[0].Value = id.ToString();
            // True when at least one row's count was raised.
            return ExecuteSql(strSql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// 更新打印次数
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="isSupplier"></param>
        /// <returns></returns>
        public bool UpdataPrintCount(string ids, bool isSupplier)
        {
            StringBuilder strSql = new StringBuilder();
            // An empty or null id list returns false without touching the database.
            if (string.IsNullOrEmpty(ids))
            {
                return false;
            }
            if (isSupplier)
            {
                // Supplier ids are quoted as text literals with single quotes doubled: ",5,7,"
                // becomes "'5','7'" after the commas are trimmed.
                string strIds = "'" + string.Join("','", ids.Trim(',').Split(',').Select(s => s.Replace("'", "''")).ToList()) + "'";
                strSql.Append("UPDATE SupplierOrder SET DeliverPrintCount = DeliverPrintCount + 1 WHERE OrderId IN (" + strIds + ")");
            }
            else
            {
                // Order ids are parsed to Int64 after trimming the outer commas: ",5,7," becomes
                // "5,7".
                string safeIds = string.Join(",", ids.Trim(',').Split(',').Select(s => Transform.TransInt64(s)));
                strSql.Append("UPDATE OrderData SET DeliverPrintCount = DeliverPrintCount + 1 WHERE id IN (" + safeIds + ")");
            }
            // True when any row was updated.
            return ExecuteSql(strSql.ToString()) > 0;
        }

        #region 测试订单（临时）
        /// <summary>
        /// 新增测试订单
        /// </summary>
        /// <returns></returns>
        public bool AddOrderTest()
        {
            bllNoFormulateDal = new BillNoFormulateDal("");
            bllNoFormulateDal.ConnectionString = "server=203.0.113.10;database=TestOrderDB;user=sa;pwd=<password>";

            using (SqlConnection conn = new SqlConnection("server=203.0.113.10;database=TestOrderDB;user=sa;pwd=<password>"))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        Model.OrderData item = new Model.OrderData();
                        // The id comes from the current tick count.
                        item.Id = DateTime.Now.Ticks;
                        item.ManufacturersId = Transform.TransGuid("4C31C5E8-8CDF-468E-BEE3-F9FEB0F19F39");
                        item.CustomerId = Transform.TransGuid("4C31C5E8-8CDF-468E-BEE3-F9FEB0F19F39");
                        item.CreateTime = DateTime.Parse("2000-01-01");
                        item.ReceiveTime = DateTime.Parse("2000-01-01");
                        // The test order is saved as not released.
                        item.Release = false;
                        item.LiveIds = "";

                        // A fresh model has no OrderNo, so a number is always drawn from the
                        // generator inside the transaction.
                        if (item.OrderNo == null || string.IsNullOrEmpty(item.OrderNo.Trim()))
                        {
                            item.OrderNo = bllNoFormulateDal.GetBillNoAndUpdate(item.ManufacturersId, BillType.Order, trans);
                        }
                        // Pauses for half a second with the transaction open, between drawing the
                        // number and inserting the order.
                        System.Threading.Thread.Sleep(500);
                        //添加订单
                        if (!Add(item, trans))
                        {
                            trans.Rollback();
                            return false;
                        }
                        trans.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
            }
            // Reached only after the catch has logged the exception and rolled back.
            return false;
        }
        #endregion
    }
}
