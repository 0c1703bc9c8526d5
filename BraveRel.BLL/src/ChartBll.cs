/*
 * Builds the figures behind the report and chart screens: order totals per day, area, customer,
 * salesperson and supplier, product and category sales, profit tables, and customer and promotion
 * analyses. Most report methods build a SQL WHERE string from their filter arguments and fetch raw
 * rows through the ChartDal held in dal. They then group, total, sort and page those rows in
 * memory, set each row's share of the grand total, and return an OrderChartBase or
 * ProductChartBase wrapper. The analysis methods instead pass a DTO to one ChartDal call, where
 * the DTO's Operate value selects the kind of result. They either map the first table to model
 * lists or write it out as a JavaScript object-literal array string for a chart. Exceptions in
 * those methods go to ExceptionHandler and are replaced by an empty result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// Report service for one database. Every public report method stands alone, and no method
    /// depends on an earlier call to another.
    /// </summary>
    public class ChartBll
    {
        /// <summary>
        /// Database key from the constructor. Every helper business object created below receives
        /// it, so those objects read the same database as dal.
        /// </summary>
        private string _dbName;
        /// <summary>
        /// Data-access object that runs every query and stored analysis. It is created once in the
        /// constructor and reused by all methods.
        /// </summary>
        private ChartDal dal;
        /// <summary>
        /// The four helper fields are reassigned at the start of each method that uses them. Their
        /// values only matter inside the call that created them.
        /// </summary>
        private AttributionAreaDataBll areaBll;
        private ProductCategoryDataBll categoryBll;
        private ProductDataBll productBll;
        private StaffDataBll staffBll;
        /// <summary>
        /// Leaves the key empty and builds the ChartDal without a key. Helper objects created later
        /// receive that same empty key.
        /// </summary>
        public ChartBll()
        {
            _dbName = "";
            dal = new ChartDal();
        }
        /// <summary>
        /// Keyed constructor. The same key goes to ChartDal here and to every helper business
        /// object created by the report methods.
        /// </summary>
        public ChartBll(string dbkey)
        {
            _dbName = dbkey;
            dal = new ChartDal(dbkey);
        }
        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<Model.OrderData> GetOrderChart(string wheres)
        {
            // Every order-based chart fetches its rows through this pass-through. The WHERE text
            // must be a complete condition on the order rows the DAL reads.
            return dal.GetOrderChart(wheres);
        }
        /// <summary>
        /// 获取业务员回款金额
        /// </summary>
        public decimal GetOrderReturnPriceChart(Guid orderstaffid, string orderwheres)
        {
            // Called once per salesperson by GetOrderStaffChartData. It receives the staff id and
            // the full order filter for that person, and the DAL computes the repaid amount.
            return dal.GetOrderReturnPriceChart(orderstaffid, orderwheres);
        }
        #region 报表分析客户订单统计
        /// <summary>
        /// 数据
        /// </summary>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public List<OrderChartReturnData> GetDayOrderChart(string wheres)
        {
            // Straight pass-through. No day grouping is done here, unlike GetOrderChartData.
            return dal.GetDayOrderChart(wheres);
        }
        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<Model.CustomerData> GetCustomerForChart(string wheres)
        {
            // Used by GetCustomerChartData with the customer-side filter. The customers it returns
            // decide which rows that chart has.
            return dal.GetCustomerForChart(wheres);
        }
        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<Model.Order_product_mid> GetProductChart(string wheres)
        {
            // Returns order-product rows that the product and category charts group and total in
            // memory.
            return dal.GetProductChart(wheres);
        }
        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<ProductSaleProfitChart> GetSaleProfitChart(string whereSql, string Orderby, string Ordertype, Guid staffId, Guid quarazoDataId, Guid customerId, int pageIndex, int pageSize, string sfAgency, out int count, out int orderProductSum, out decimal orderPriceSum, out decimal orderCostMoney, out decimal orderTotalProfit)
        {
            // Paging, sorting and all five totals are done by the DAL. This layer only forwards
            // the prebuilt condition and returns the page through the out parameters.
            return dal.GetSaleProfitChart(whereSql, Orderby, Ordertype, staffId, quarazoDataId, customerId, pageIndex, pageSize, sfAgency, out count, out orderProductSum, out orderPriceSum, out orderCostMoney, out orderTotalProfit);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<ProductSaleProfitChart> GetMultiLevelProductSaleProfitChart(string whereSql, string Orderby, string Ordertype, Guid staffId, Guid quarazoDataId, Guid customerId, int pageIndex, int pageSize,  out int count, out int orderProductSum, out decimal orderPriceSum, out decimal orderCostMoney, out decimal orderTotalProfit)
        {
            // Same pass-through as GetSaleProfitChart for the multi-level variant. It has no
            // sfAgency argument.
            return dal.GetMultiLevelProductSaleProfitChart(whereSql, Orderby, Ordertype, staffId, quarazoDataId, customerId, pageIndex, pageSize, out count, out orderProductSum, out orderPriceSum, out orderCostMoney, out orderTotalProfit);
        }

        /// <summary>
        /// 订单统计数据
        /// </summary>
        /// <param name="whereSql"></param>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="levelId"></param>
        /// <param name="areaId"></param>
        /// <param name="customerId"></param>
        /// <param name="agencyId"></param>
        /// <param name="isOrderByDesc"></param>
        /// <returns></returns>
        public OrderChartBase<OrderChartReturnData> GetOrderChartData(string whereSql, DateTime beginTime, DateTime endTime, Guid quarazoDataId, long levelId, long areaId, Guid customerId, Guid agencyId, bool isOrderByDesc)
        {
            // Unpaged overload. It passes pageIndex 0, pageSize 0 and isUsePage false, so the full
            // day list is returned and the zeros are never used for slicing.
            return GetOrderChartData(whereSql, beginTime, endTime, quarazoDataId, levelId, areaId, customerId, agencyId, isOrderByDesc, 0, 0, false);
        }

        /// <summary>
        /// 订单统计数据
        /// </summary>
        /// <param name="whereSql"></param>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="levelId"></param>
        /// <param name="areaId"></param>
        /// <param name="customerId"></param>
        /// <param name="agencyId"></param>
        /// <param name="isOrderByDesc"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="isUsePage"></param>
        /// <returns></returns>
        public OrderChartBase<OrderChartReturnData> GetOrderChartData(string whereSql, DateTime beginTime, DateTime endTime, Guid quarazoDataId, long levelId, long areaId, Guid customerId, Guid agencyId, bool isOrderByDesc, int pageIndex, int pageSize, bool isUsePage)
        {
            // Created per call so that area lookups use this instance's database key.
            areaBll = new AttributionAreaDataBll(_dbName);
            int _dataCount = 0;
            decimal _orderPriceCount = 0;
            StringBuilder _sbWheres = new StringBuilder();
            // An agency id, when given, replaces quarazoDataId as the owner. Every order is then
            // matched on ManufacturersId equal to that id.
            Guid _staffId = (agencyId != Guid.Empty) ? agencyId : quarazoDataId;
            // Base filter: released, owned by the chosen id, not cancelled, and created between
            // beginTime and the day after endTime, so the whole last day is included. For example,
            // begin day D and end day D+2 give an upper bound of D+3.
            _sbWheres.AppendFormat("[Release]=1 AND [ManufacturersId]='{0}' AND [OrderState] != {1} AND [CreateTime] BETWEEN '{2}' AND '{3}'", _staffId, (int)OrderState.Cancel, beginTime, endTime.AddDays(1));
            // A levelId of 0 means no level filter. Any other value must match LevelId exactly.
            if (levelId != 0)
            {
                _sbWheres.AppendFormat(" AND [LevelId] = {0}", levelId);
            }
            // A chosen area is expanded to the ids returned by GetChild, joined with commas. For
            // example, areas 3, 5 and 8 give "3,5,8". If GetChild returns nothing, no area
            // condition is added.
            if (areaId != 0)
            {
                string _areaIdStr = string.Empty;
                List<Model.AttributionAreaData> _areaList = areaBll.GetChild(areaId, quarazoDataId);
                for (int i = 0; i < _areaList.Count; i++)
                {
                    _areaIdStr += _areaList[i].Id;
                    if (i < (_areaList.Count - 1))
                        _areaIdStr += ",";
                }
                if (!string.IsNullOrEmpty(_areaIdStr))
                {
                    _sbWheres.AppendFormat(" AND [AttributionAreaId] IN ({0})", _areaIdStr);
                }
            }
            // The customer filter is applied only for a non-empty Guid. The empty Guid means all
            // customers.
            if (customerId != Guid.Empty)
            {
                _sbWheres.AppendFormat(" AND [CustomerId] = '{0}'", customerId);
            }
            // The caller's extra condition is appended after AND exactly as given. It must
            // therefore be a complete boolean SQL expression over the order columns.
            if (!string.IsNullOrEmpty(whereSql))
            {
                _sbWheres.AppendFormat(" AND {0}", whereSql);
            }
            //获取订单列表
            List<Model.OrderData> _orderList = GetOrderChart(_sbWheres.ToString());
            //获取日期间隔
            TimeSpan ts = endTime.AddDays(1).Subtract(beginTime);
            // ts spans beginTime to the day after endTime, and ts.Days gives one row per calendar
            // day, including days with no orders. For example, begin D and end D+2 give 3 rows. An
            // endTime before beginTime gives no rows.
            List<OrderChartReturnData> _all = new List<OrderChartReturnData>();
            for (int i = 0; i < ts.Days; i++)
            {
                decimal _dayPriceCount = 0;
                DateTime _thTime = beginTime.AddDays(i);
                DateTime _nextTime = beginTime.AddDays(i + 1);
                // Each day's orders are picked from the one fetched list with strict bounds on
                // both sides. The database is not queried again per day.
                List<Model.OrderData> _thOrderList = _orderList.Where(a => a.CreateTime > _thTime && a.CreateTime < _nextTime).ToList();
                for (int j = 0; j < _thOrderList.Count; j++)
                {
                    // Day total is the sum of NewSumPrice. It is kept unrounded until the row is
                    // built.
                    _dayPriceCount += _thOrderList[j].NewSumPrice;
                }
                _orderPriceCount += _dayPriceCount;
                // Each day row holds its date label, distinct customers that day, order count and
                // price rounded to 2 places. _orderPriceCount accumulates the same totals
                // unrounded.
                _all.Add(new OrderChartReturnData()
                {
                    DateTime = _thTime.ToString("yyyy-MM-dd"),
                    OrderCustomer = _thOrderList.Select(a => a.CustomerId).Distinct().Count(),
                    OrderCount = _thOrderList.Count,
                    OrderPrice = Math.Round(_dayPriceCount, 2)
                });
            }
            // DataSum counts every day row before paging, so the caller can compute the page
            // count.
            _dataCount = _all.Count;
            // Labels are yyyy-MM-dd strings, so sorting them as text gives chronological order.
            if (isOrderByDesc)
            {
                _all = _all.OrderByDescending(a => a.DateTime).ToList();
            }
            else
            {
                _all = _all.OrderBy(a => a.DateTime).ToList();
            }
            List<OrderChartReturnData> _newAll = new List<OrderChartReturnData>();
            // pageIndex is 1-based. For example, pageIndex 2 with pageSize 7 skips 7 days and
            // takes the next 7.
            if (isUsePage)
            {
                _newAll = _all.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            }
            // Totals use the full day list, not the page. OrderCustomerSum counts distinct
            // customers over the whole range, so a customer ordering on two days adds 1 to each
            // day row but only 1 here. OrderPriceSum adds the already rounded day prices, rounds
            // again, and is returned as text.
            OrderChartBase<OrderChartReturnData> _retVal = new OrderChartBase<OrderChartReturnData>()
            {
                DataSum = _dataCount,
                OrderCountSum = _all.Sum(s => s.OrderCount),
                OrderCustomerSum = _orderList.Select(a => a.CustomerId).Distinct().Count(),
                OrderPriceSum = Math.Round(_all.Sum(s => s.OrderPrice), 2).ToString(),
                List = isUsePage ? _newAll : _all
            };
            return _retVal;
        }

        /// <summary>
        /// 订单统计数据
        /// </summary>
        /// <param name="whereSql"></param>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="levelId"></param>
        /// <param name="areaId"></param>
        /// <param name="agencyId"></param>
        /// <returns></returns>
        public OrderChartBase<OrderAreaChartReturnData> GetOrderAreaChartData(string whereSql, DateTime beginTime, DateTime endTime, Guid quarazoDataId, long levelId, long areaId, Guid agencyId)
        {
            // Unpaged overload. It passes isUsePage false so every area row is returned.
            return GetOrderAreaChartData(whereSql, beginTime, endTime, quarazoDataId, levelId, areaId, agencyId, 0, 0, false);
        }

        /// <summary>
        /// 订单统计数据
        /// </summary>
        /// <param name="whereSql"></param>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="levelId"></param>
        /// <param name="areaId"></param>
        /// <param name="agencyId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="isUsePage"></param>
        /// <returns></returns>
        public OrderChartBase<OrderAreaChartReturnData> GetOrderAreaChartData(string whereSql, DateTime beginTime, DateTime endTime, Guid quarazoDataId, long levelId, long areaId, Guid agencyId, int pageIndex, int pageSize, bool isUsePage)
        {
            // Created per call. Its GetModelList, GetModel and GetChild calls supply the rows of
            // this chart.
            areaBll = new AttributionAreaDataBll(_dbName);
            int _orderSumCount = 0;
            int _orderCustomerSum = 0;
            decimal _orderPriceSum = 0;
            int _dataCount = 0;
            // The agency id, when given, overrides quarazoDataId as the owner. That owner filters
            // both the orders and the top-level area lists.
            Guid _staffId = (agencyId != Guid.Empty) ? agencyId : quarazoDataId;
            List<OrderAreaChartReturnData> _all = new List<OrderAreaChartReturnData>();
            List<Model.AttributionAreaData> _areaList = new List<Model.AttributionAreaData>();
            List<Model.AttributionAreaData> _childAreaList = new List<Model.AttributionAreaData>();
            StringBuilder _sbWheres = new StringBuilder();
            // Same base order filter as the daily chart. The area condition is added per row
            // inside the loop, not here.
            _sbWheres.AppendFormat("[Release]=1 AND [ManufacturersId]='{0}' AND [OrderState]!={1} AND [CreateTime] BETWEEN '{2}' AND '{3}'", _staffId, (int)OrderState.Cancel, beginTime, endTime.AddDays(1));
            if (levelId != 0)
            {
                _sbWheres.AppendFormat(" AND [LevelId] = {0}", levelId);
            }
            //获取区域列表
            if (areaId != 0)
            {
                // With an area chosen, the rows are its direct children under the same owner, so
                // the chart drills down one level.
                _areaList = areaBll.GetModelList(string.Format("[Release]=1 AND [ManufacturersId]='{0}' AND [Parent]={1}", _staffId, areaId));
                if (_areaList.Count == 0)
                {
                    // A chosen area with no direct children becomes the only row, so a leaf area
                    // still shows its own totals.
                    _areaList.Add(areaBll.GetModel(areaId));
                }
            }
            else
            {
                // Without an area, the rows are the owner's top-level areas, which have Parent 0.
                _areaList = areaBll.GetModelList(string.Format("[Release]=1 AND [ManufacturersId]='{0}' AND [Parent]=0", _staffId));
            }
            if (!string.IsNullOrEmpty(whereSql))
            {
                _sbWheres.AppendFormat(" AND {0}", whereSql);
            }

            //所有区总列表
            if (areaId == 0)
            {
                // Only when no area is chosen, a pseudo area with Id 0 is appended. Its row
                // collects the orders whose AttributionAreaId is 0.
                _areaList.Add(new Model.AttributionAreaData()
                {
                    Id = 0,
                    Name = "无区域"
                });
            }
            // Each area row runs its own order query. The cost grows with the number of rows
            // shown.
            for (int i = 0; i < _areaList.Count; i++)
            {
                string _areaIdStr = string.Empty;
                decimal _areaPriceSum = 0;
                int _customerCount = 0;
                string _wheres = null;
                //子区域列表
                if (_areaList[i].Id == 0)
                    _childAreaList = new List<Model.AttributionAreaData>() { new Model.AttributionAreaData() { Id = 0, Name = "无区域" } };
                else
                    _childAreaList = areaBll.GetChild(_areaList[i].Id, quarazoDataId);
                // Builds the id list for this row from GetChild. The pseudo area yields just "0".
                for (int j = 0; j < _childAreaList.Count; j++)
                {
                    _areaIdStr += _childAreaList[j].Id;
                    if (j < (_childAreaList.Count - 1))
                        _areaIdStr += ",";
                }
                //获取订单列表
                if (!string.IsNullOrEmpty(_areaIdStr))
                {
                    // Restricts this row's orders to the row's area ids.
                    _wheres = string.Format("{0} AND [AttributionAreaId] IN ({1})", _sbWheres.ToString(), _areaIdStr);
                }
                else
                {
                    // When GetChild returns no ids, the row gets no area condition. That row then
                    // counts every order matching the base filter.
                    _wheres = _sbWheres.ToString();
                }
                // Separate database fetch for this area row.
                List<Model.OrderData> _newList = GetOrderChart(_wheres);
                //计算
                for (int j = 0; j < _newList.Count; j++)
                {
                    _areaPriceSum += _newList[j].NewSumPrice;
                }
                // Distinct customers in this area, found by grouping on CustomerId.
                _customerCount = _newList.GroupBy(a => a.CustomerId).Count();
                _all.Add(new OrderAreaChartReturnData()
                {
                    Area = _areaList[i].Name,
                    OrderCustomer = _customerCount,
                    OrderCount = _newList.Count,
                    OrderPrice = Math.Round(_areaPriceSum, 2)
                });
                // The grand totals are sums of the per-area figures. A customer who ordered in two
                // areas therefore counts twice in _orderCustomerSum.
                _orderSumCount += _newList.Count;
                _orderCustomerSum += _customerCount;
                _orderPriceSum += _areaPriceSum;
            }
            // DataSum is the number of area rows before paging.
            _dataCount = _all.Count;
            // Areas are sorted by rounded order price, highest first.
            _all = _all.OrderByDescending(a => a.OrderPrice).ToList();
            // Optional 1-based page slice. It is taken before the percentages are set, so only the
            // returned rows get a PricePercent.
            if (isUsePage)
            {
                _all = _all.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            }
            // The zero check avoids dividing by zero when no area has sales. PricePercent is the
            // fraction of the grand total over all areas, to 4 places. For example, 250 out of
            // 1000 gives 0.25.
            if (_orderPriceSum != 0)
            {
                //计算总价分布
                for (int i = 0; i < _all.Count; i++)
                {
                    _all[i].PricePercent = Math.Round(_all[i].OrderPrice / _orderPriceSum, 4);
                }
            }

            // The totals come from the unpaged figures. OrderPriceSum is rounded to 2 places and
            // returned as text.
            OrderChartBase<OrderAreaChartReturnData> _retVal = new OrderChartBase<OrderAreaChartReturnData>()
            {
                DataSum = _dataCount,
                OrderCountSum = _orderSumCount,
                OrderCustomerSum = _orderCustomerSum,
                OrderPriceSum = Math.Round(_orderPriceSum, 2).ToString(),
                List = _all
            };
            return _retVal;
        }

        /// <summary>
        /// 客户统计数据
        /// </summary>
        /// <param name="whereSql">订单查询条件</param>
        /// <param name="whereSqlForA">客户查询条件</param>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="levelId"></param>
        /// <param name="areaId"></param>
        /// <param name="customerId"></param>
        /// <param name="agencyId"></param>
        /// <returns></returns>
        public OrderChartBase<OrderCustomerChartReturnData> GetCustomerChartData(string whereSql, string whereSqlForA, DateTime beginTime, DateTime endTime, Guid quarazoDataId, long levelId, long areaId, Guid customerId, Guid agencyId)
        {
            // Unpaged overload. whereSqlForA is forwarded as the customer-side extra condition.
            return GetCustomerChartData(whereSql, whereSqlForA, beginTime, endTime, quarazoDataId, levelId, areaId, customerId, agencyId, 0, 0, false);
        }

        /// <summary>
        /// 客户统计数据
        /// </summary>
        /// <param name="whereSql"></param>
        /// <param name="whereSqlForC"></param>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="levelId"></param>
        /// <param name="areaId"></param>
        /// <param name="customerId"></param>
        /// <param name="agencyId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="isUsePage"></param>
        /// <returns></returns>
        public OrderChartBase<OrderCustomerChartReturnData> GetCustomerChartData(string whereSql, string whereSqlForC, DateTime beginTime, DateTime endTime, Guid quarazoDataId, long levelId, long areaId, Guid customerId, Guid agencyId, int pageIndex, int pageSize, bool isUsePage)
        {
            // Created per call and used only to expand the chosen area.
            areaBll = new AttributionAreaDataBll(_dbName);
            int _dataCount = 0;
            Guid _staffId = (agencyId != Guid.Empty) ? agencyId : quarazoDataId;
            StringBuilder _sbWheres = new StringBuilder();
            StringBuilder _sbWheresForC = new StringBuilder();
            // Two filters are built side by side. The order filter matches orders of the owner,
            // and the customer filter matches customers whose ParentId is that owner. Both exclude
            // AccountType 4.
            _sbWheres.AppendFormat("[Release]=1 AND [AccountType]!=4 AND [ManufacturersId]='{0}' AND [OrderState] != {1} AND [CreateTime] BETWEEN '{2}' AND '{3}'", _staffId, (int)OrderState.Cancel, beginTime, endTime.AddDays(1));
            // Customer-side base filter. It has no date range, so customers without orders in the
            // range still get a row.
            _sbWheresForC.AppendFormat("[Release]=1 AND [AccountType]!=4 AND [ParentId]='{0}'", _staffId);
            if (levelId != 0)
            {
                _sbWheres.AppendFormat(" AND [LevelId] = {0}", levelId);
                // The level restriction is applied to both orders and customers so the two lists
                // agree.
                _sbWheresForC.AppendFormat("  AND [LevelId] = {0}", levelId);
            }
            if (areaId != 0)
            {
                string _areaIdStr = string.Empty;
                List<Model.AttributionAreaData> _areaList = areaBll.GetChild(areaId, quarazoDataId);
                for (int i = 0; i < _areaList.Count; i++)
                {
                    _areaIdStr += _areaList[i].Id;
                    if (i < (_areaList.Count - 1))
                        _areaIdStr += ",";
                }
                if (!string.IsNullOrEmpty(_areaIdStr))
                {
                    _sbWheres.AppendFormat(" AND [AttributionAreaId] IN ({0})", _areaIdStr);
                    // The same expanded area ids restrict both orders and customers.
                    _sbWheresForC.AppendFormat(" AND [AttributionAreaId] IN ({0})", _areaIdStr);
                }
            }
            if (customerId != Guid.Empty)
            {
                // For a single customer, orders match on CustomerId and customers match on Id.
                _sbWheres.AppendFormat(" AND [CustomerId] = '{0}'", customerId);
                _sbWheresForC.AppendFormat(" AND [Id] = '{0}'", customerId);
            }
            // whereSql is added only to the order filter. whereSqlForC is added only to the
            // customer filter.
            if (!string.IsNullOrEmpty(whereSql))
            {
                _sbWheres.AppendFormat(" AND {0}", whereSql);
            }
            if (!string.IsNullOrEmpty(whereSqlForC))
            {
                _sbWheresForC.AppendFormat(" AND {0}", whereSqlForC);
            }
            // The customer list decides which rows exist. Orders from customers outside this list
            // appear in no row but still count in OrderCountSum.
            List<Model.CustomerData> customerList = GetCustomerForChart(_sbWheresForC.ToString());
            //获取订单列表
            List<Model.OrderData> _orderList = GetOrderChart(_sbWheres.ToString());
            decimal _orderPriceCount = 0;
            List<OrderCustomerChartReturnData> _all = new List<OrderCustomerChartReturnData>();
            for (int i = 0; i < customerList.Count; i++)
            {
                decimal _customerPriceCount = 0;
                // Each customer's orders are picked from the one fetched list by CustomerId with a
                // linear scan.
                List<Model.OrderData> _thOrderList = _orderList.Where(a => a.CustomerId == customerList[i].Id).ToList();

                for (int j = 0; j < _thOrderList.Count; j++)
                {
                    _customerPriceCount += _thOrderList[j].NewSumPrice;
                }
                // The per-customer total is rounded to 2 places for display. The unrounded value
                // feeds _orderPriceCount on the next lines.
                decimal _price = Math.Round(_customerPriceCount, 2);
                string _customerName = customerList[i].CustomerName;
                // The order count is stored as decimal to match the OrderCount type of the return
                // row.
                decimal _orderCount = _thOrderList.Count;
                _orderPriceCount += _customerPriceCount;
                _all.Add(new OrderCustomerChartReturnData()
                {
                    CustomerName = _customerName,
                    OrderCount = _orderCount,
                    OrderPrice = Math.Round(_price, 2)
                });
            }
            // DataSum counts customers before paging, including those with zero orders.
            _dataCount = _all.Count;
            // Customers are sorted by order price, highest first.
            _all = _all.OrderByDescending(a => a.OrderPrice).ToList();
            // Optional 1-based page slice, taken before the percentages.
            if (isUsePage)
            {
                _all = _all.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            }
            // The zero guard skips percentages when nothing was sold. Each share is relative to
            // the total of all listed customers, rounded to 4 places.
            if (_orderPriceCount != 0)
            {
                //计算总价分布
                for (int i = 0; i < _all.Count; i++)
                {
                    _all[i].PricePercent = Math.Round(_all[i].OrderPrice / _orderPriceCount, 4);
                }
            }
            // The count totals come from every fetched order, not only the listed customers.
            // OrderCustomerSum is the number of distinct CustomerIds among them.
            OrderChartBase<OrderCustomerChartReturnData> _retVal = new OrderChartBase<OrderCustomerChartReturnData>()
            {
                DataSum = _dataCount,
                OrderCountSum = _orderList.Count,
                OrderCustomerSum = _orderList.Select(a => a.CustomerId).Distinct().Count(),
                OrderPriceSum = Math.Round(_orderPriceCount, 2).ToString(),
                List = _all
            };
            return _retVal;
        }

        /// <summary>
        /// 产品统计数据
        /// </summary>
        /// <param name="whereSql"></param>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="levelId"></param>
        /// <param name="areaId"></param>
        /// <param name="categoryId"></param>
        /// <param name="customerId"></param>
        /// <param name="agencyId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public ProductChartBase<ProductChartReturnData> GetProductChartData(string whereSql, DateTime beginTime, DateTime endTime, Guid quarazoDataId, long levelId, long areaId, string categoryId, Guid customerId, Guid agencyId, int pageIndex, int pageSize, Guid supplierId = default(Guid))
        {
            // The three helpers are created per call. productBll is used per product row for its
            // spec text.
            areaBll = new AttributionAreaDataBll(_dbName);
            categoryBll = new ProductCategoryDataBll(_dbName);
            productBll = new ProductDataBll(_dbName);
            decimal _productCountSum = 0;
            decimal _productPriceSum = 0;
            int _dataCount = 0;
            // The agency id, when non-empty, replaces quarazoDataId as the owner.
            Guid _staffId = (agencyId != Guid.Empty) ? agencyId : quarazoDataId;
            List<ProductChartReturnData> _all = new List<ProductChartReturnData>();
            StringBuilder _sbWheres = new StringBuilder();
            // Gift lines are excluded. The dates are written as yyyy-MM-dd and the upper bound is
            // the day after endTime, so the whole last day is included.
            _sbWheres.AppendFormat("[IsGift]=0 AND [Release]=1 AND [ManufacturersId]='{0}' AND [OrderState] != {1} AND [CreateTime] BETWEEN '{2}' AND '{3}'", _staffId, (int)OrderState.Cancel, beginTime.ToString("yyyy-MM-dd"), endTime.AddDays(1).ToString("yyyy-MM-dd"));
            if (levelId != 0)
            {
                _sbWheres.AppendFormat(" AND [LevelId] = {0}", levelId);
            }
            // Area expansion is the same as in the order charts. An empty child list adds no
            // condition.
            if (areaId != 0)
            {
                string _areaIdStr = string.Empty;
                List<Model.AttributionAreaData> _areaList = areaBll.GetChild(areaId, quarazoDataId);
                for (int i = 0; i < _areaList.Count; i++)
                {
                    _areaIdStr += _areaList[i].Id;
                    if (i < (_areaList.Count - 1))
                        _areaIdStr += ",";
                }
                if (!string.IsNullOrEmpty(_areaIdStr))
                {
                    _sbWheres.AppendFormat(" AND [AttributionAreaId] IN ({0})", _areaIdStr);
                }
            }
            // A null, empty, "0" or "all" category means no filter. "-1" forces no rows. Any other
            // value is read as a comma-separated list of category ids.
            if (!string.IsNullOrEmpty(categoryId) && categoryId != "0" && categoryId != "all")
            {
                if (categoryId == "-1")
                {
                    // The always-false condition 1=0 keeps the query valid while returning
                    // nothing.
                    _sbWheres.Append(" AND 1=0 ");
                }
                else
                {
                    string whereString_in = string.Empty;
                    string[] sArray = categoryId.Split(',');
                    foreach (string i in sArray)
                    {
                        // Entries that do not parse, or parse to 0 or less, are skipped. For
                        // example, "5,x,-2" keeps only 5.
                        long categoryid_ = Transform.TransInt64(i, 0);
                        if (categoryid_ > 0)
                        {
                            // Each listed category is widened to the list GetChild returns for it.
                            // A test is then added for every id in that list.
                            List<Model.ProductCategoryData> categoryList = categoryBll.GetChild(categoryid_);
                            for (int j = 0; j < categoryList.Count; j++)
                            {
                                if (string.IsNullOrEmpty(whereString_in))
                                {
                                    // MultipleCategoryId is wrapped in commas so that only whole
                                    // ids match. For example, "5,12,30" becomes ",5,12,30,", which
                                    // contains ",12," but not ",1,".
                                    whereString_in = string.Format(" CHARINDEX(',{0},',','+MultipleCategoryId+',')>0 ", categoryList[j].Id);
                                }
                                else
                                {
                                    whereString_in += string.Format(" or CHARINDEX(',{0},',','+MultipleCategoryId+',')>0 ", categoryList[j].Id);
                                }
                            }
                        }
                    }
                    // If no listed category produced any id, 1=0 makes the chart empty instead of
                    // unfiltered.
                    if (string.IsNullOrEmpty(whereString_in))
                    {
                        _sbWheres.Append(" AND 1=0 ");
                    }
                    else
                    {
                        // The OR tests are bracketed so that they bind as one term of the AND
                        // chain.
                        _sbWheres.Append(" AND (" + whereString_in + ") ");
                    }
                }
            }
            if (customerId != Guid.Empty)
            {
                _sbWheres.AppendFormat(" AND [CustomerId] ='{0}'", customerId);
            }
            if (!string.IsNullOrEmpty(whereSql))
            {
                _sbWheres.AppendFormat(" AND {0}", whereSql);
            }
            //供应商 产品统计内如果添加供应商
            if (supplierId != Guid.Empty)
            {
                // With a supplier given, a line is kept only if that supplier's order details
                // contain the same OrderId and ProductId.
                _sbWheres.AppendFormat(" AND EXISTS\r\n                (\r\n                    SELECT 1 FROM\r\n                    (\r\n                        SELECT SupplierOrderDetail.OrderId oId,SupplierOrderDetail.ProductId pId from SupplierOrder\r\n                        LEFT JOIN SupplierOrderDetail ON SupplierOrder.Id = SupplierOrderId\r\n                        WHERE SupplierId = '{0}'\r\n                    )t WHERE OrderId=oId AND ProductId=pId\r\n                ) ", supplierId);
            }
            //获取订单产品列表
            List<Model.Order_product_mid> _dataList = GetProductChart(_sbWheres.ToString());
            {

                #region NEW
                // The product rows are grouped in memory by distinct ProductId. The order of first
                // appearance sets the order before sorting.
                List<long> productIdList = _dataList.Select(a => a.ProductId).Distinct().ToList();
                for (int i = 0; i < productIdList.Count; i++)
                {
                    // Each product's rows are taken with a linear scan of the fetched list.
                    List<Model.Order_product_mid> _thList = _dataList.Where(a => a.ProductId == productIdList[i]).ToList();
                    if (_thList.Count != 0)
                    {
                        decimal _productCountSum_ = 0;
                        decimal _productPriceSum_ = 0;
                        for (int j = 0; j < _thList.Count; j++)
                        {
                            _productCountSum_ += _thList[j].OrderCount;
                            // Amount is unit price times quantity per line. For example, 3 units
                            // at 12.5 and 2 at 10 give count 5 and amount 57.5.
                            _productPriceSum_ += _thList[j].Price * _thList[j].OrderCount;
                        }
                        _productCountSum += _productCountSum_;
                        _productPriceSum += _productPriceSum_;
                        // The name, code, model, image and customer fields come from the product's
                        // first line. GetSpec is called once per product with that line's Id.
                        _all.Add(new ProductChartReturnData()
                        {
                            ProductName = _thList[0].PName,
                            ProductSpec = productBll.GetSpec(_thList[0].Id),
                            ProductCode = _thList[0].ProductCode,
                            ModelNum = _thList[0].ModelNum,
                            ProductCount = _productCountSum_,
                            ProductPrice = Math.Round(_productPriceSum_, 2),
                            ProductImage = _thList[0].ImgName,
                            ProductId = _thList[0].ProductId,
                            ProductCustomerId = _thList[0].ProductCustomerId
                        });
                    }
                }
                #endregion
                // DataSum counts products before paging.
                _dataCount = _all.Count;
                // This method always pages. pageIndex is 1-based, and a pageSize of 0 returns an
                // empty list.
                _all = _all.OrderByDescending(a => a.ProductPrice).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
                // Shares are relative to the total amount of all products, not just the page,
                // rounded to 4 places.
                if (_productPriceSum != 0)
                {
                    //计算总价分布
                    for (int i = 0; i < _all.Count; i++)
                    {
                        _all[i].PricePercent = Math.Round(_all[i].ProductPrice / _productPriceSum, 4);
                    }
                }
            }
            // ProductCountSum is formatted with Transform.DecimalToString and format "0".
            // ProductPriceSum is "0.00" when nothing was sold, otherwise the total rounded to 2
            // places.
            ProductChartBase<ProductChartReturnData> _retVal = new ProductChartBase<ProductChartReturnData>()
            {
                DataSum = _dataCount,
                ProductCountSum = Transform.DecimalToString(_productCountSum, "0"),
                ProductPriceSum = _productPriceSum != 0 ? Math.Round(_productPriceSum, 2).ToString() : "0.00",
                List = _all
            };
            return _retVal;
        }

        /// <summary>
        /// 按产品分类统计数据
        /// </summary>
        /// <param name="whereSql"></param>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="levelId"></param>
        /// <param name="areaId"></param>
        /// <param name="categoryId"></param>
        /// <param name="customerId"></param>
        /// <param name="agencyId"></param>
        /// <returns></returns>
        public ProductChartBase<ProductCategoryChartReturnData> GetProductCategoryChartData(string whereSql, DateTime beginTime, DateTime endTime, Guid quarazoDataId, long levelId, long areaId, string categoryId, Guid customerId, Guid agencyId)
        {
            // Unpaged overload. It passes isUsePage false so all category rows are returned.
            return GetProductCategoryChartData(whereSql, beginTime, endTime, quarazoDataId, levelId, areaId, categoryId, customerId, agencyId, 0, 0, false);
        }

        /// <summary>
        /// 按产品分类统计数据
        /// </summary>
        /// <param name="whereSql"></param>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="levelId"></param>
        /// <param name="areaId"></param>
        /// <param name="categoryId"></param>
        /// <param name="customerId"></param>
        /// <param name="agencyId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="isUsePage"></param>
        /// <returns></returns>
        public ProductChartBase<ProductCategoryChartReturnData> GetProductCategoryChartData(string whereSql, DateTime beginTime, DateTime endTime, Guid quarazoDataId, long levelId, long areaId, string categoryId, Guid customerId, Guid agencyId, int pageIndex, int pageSize, bool isUsePage)
        {
            // Both helpers are created per call. categoryBll selects the category rows and their
            // descendants.
            areaBll = new AttributionAreaDataBll(_dbName);
            categoryBll = new ProductCategoryDataBll(_dbName);
            decimal _productCountSum = 0;
            decimal _productPriceSum = 0;
            int _dataCount = 0;
            Guid _staffId = (agencyId != Guid.Empty) ? agencyId : quarazoDataId;
            List<ProductCategoryChartReturnData> _all = new List<ProductCategoryChartReturnData>();
            List<Model.ProductCategoryData> _categoryList = new List<Model.ProductCategoryData>();
            StringBuilder _sbWheres = new StringBuilder();
            // Gift lines are excluded. The date bound is the day after endTime, as in the other
            // charts.
            _sbWheres.AppendFormat("[IsGift]=0 AND [Release]=1 AND [ManufacturersId]='{0}' AND [OrderState] != {1} AND [CreateTime] BETWEEN '{2}' AND '{3}'", _staffId, (int)OrderState.Cancel, beginTime, endTime.AddDays(1));
            if (levelId != 0)
            {
                _sbWheres.AppendFormat(" AND [LevelId] = {0}", levelId);
            }
            if (customerId != Guid.Empty)
            {
                _sbWheres.AppendFormat(" AND [CustomerId] = '{0}'", customerId);
            }
            if (areaId != 0)
            {
                string _areaIdStr = string.Empty;
                List<Model.AttributionAreaData> _areaList = areaBll.GetChild(areaId, quarazoDataId);
                for (int i = 0; i < _areaList.Count; i++)
                {
                    _areaIdStr += _areaList[i].Id;
                    if (i < (_areaList.Count - 1))
                        _areaIdStr += ",";
                }
                if (!string.IsNullOrEmpty(_areaIdStr))
                {
                    _sbWheres.AppendFormat(" AND [AttributionAreaId] IN ({0})", _areaIdStr);
                }
            }
            //获取分类列表
            if (!string.IsNullOrEmpty(categoryId) && categoryId != "0" && categoryId != "all")
            {
                // "-1" adds 1=0 and leaves _categoryList empty, so the result has no rows and zero
                // totals.
                if (categoryId == "-1")
                {
                    _sbWheres.Append(" AND 1=0 ");
                }
                else
                {
                    // Single quotes are doubled before the id list goes into the SQL literal. The
                    // first try selects the categories whose Parent is one of the listed ids. For
                    // example, "3,7" becomes ",3,7," and matches Parent 3 as ",3,".
                    _categoryList = categoryBll.GetModelList(string.Format(" Parent>0 AND CHARINDEX(','+cast(Parent as varchar(50))+',',',{0},')>0 AND [Release]=1", categoryId.Replace("'", "''")));
                    if (_categoryList.Count == 0)
                    {
                        // If the listed ids have no children, the listed categories themselves
                        // become the rows.
                        _categoryList = categoryBll.GetModelList(string.Format(" Id>0 AND CHARINDEX(','+cast(Id as varchar(50))+',',',{0},')>0 AND [Release]=1", categoryId.Replace("'", "''")));
                    }
                }
            }
            else
            {
                // Without a category filter, the rows are the released top-level categories that
                // are either not agency-owned or owned by quarazoDataId.
                _categoryList = categoryBll.GetModelList(string.Format("[Parent]=0 AND [Release]=1 and (isnull(IsAgency,0)=0 OR CustomerId='{0}')", quarazoDataId));
            }
            if (!string.IsNullOrEmpty(whereSql))
            {
                _sbWheres.AppendFormat(" AND {0}", whereSql);
            }

            string _newsbWheres = null;
            string procateids = "";
            // Maps each row category's Id to its descendants plus itself. Duplicate row ids add to
            // the same entry.
            Dictionary<long, List<Model.ProductCategoryData>> dprochilds = new Dictionary<long, List<Model.ProductCategoryData>>();
            for (int i = 0; i < _categoryList.Count; i++)
            {
                // A null child list from GetChild is replaced by an empty list before use.
                List<Model.ProductCategoryData> chilids = categoryBll.GetChild(_categoryList[i].Id);
                chilids = chilids ?? new List<Model.ProductCategoryData>();
                // The category itself is added so that lines tagged directly with the row's own id
                // also count.
                chilids.Add(new Model.ProductCategoryData() { Id = _categoryList[i].Id });
                if (chilids != null && chilids.Count > 0)
                {
                    if (dprochilds.ContainsKey(_categoryList[i].Id))
                    {
                        dprochilds[_categoryList[i].Id].AddRange(chilids);
                    }
                    else
                    {
                        dprochilds.Add(_categoryList[i].Id, chilids);
                    }

                    for (int j = 0; j < chilids.Count; j++)
                    {
                        // Collects every id into one comma list with a trailing comma, for example
                        // "3,4,5,". It is used for the single database filter below.
                        procateids += chilids[j].Id + ",";
                    }
                }
            }
            if (!string.IsNullOrEmpty(procateids))
            {
                // Restricts the fetch to lines whose MultipleCategoryId shares at least one
                // comma-separated item with procateids. Both lists are split on commas and
                // compared item by item.
                _newsbWheres = string.Format("{0} and exists (\r\n                                                        select top 1 opmc.items from dbo.Split(MultipleCategoryId,',') opmc\r\n                                                        left join dbo.Split('{1}', ',') pmc\r\n                                                         on opmc.items = pmc.items\r\n                                                        where pmc.items is not null\r\n\t                                                )", _sbWheres.ToString(), procateids);
            }
            else
            {
                // With no category ids, the fetch has no category restriction.
                _newsbWheres = _sbWheres.ToString();
            }
            List<Model.Order_product_mid> data = GetProductChart(_newsbWheres);
            // A null result from the DAL is replaced by an empty list.
            data = data ?? new List<Model.Order_product_mid>();
            _productPriceSum = 0;
            _productCountSum = 0;
            // The grand totals count each fetched line once. A line that belongs to two row
            // categories therefore counts once here but in both category rows.
            for (int j = 0; j < data.Count; j++)
            {
                _productPriceSum += data[j].Price * data[j].OrderCount;
                _productCountSum += data[j].OrderCount;
            }
            //计算
            Dictionary<long, long> dprocategories = new Dictionary<long, long>();
            for (int i = 0; i < _categoryList.Count; i++)
            {
                decimal _productCountSum_ = 0;
                decimal _productPriceSum_ = 0;
                // Reset for each row category so that an id repeated in its list is summed only
                // once for that row.
                dprocategories = new Dictionary<long, long>();
                List<Model.ProductCategoryData> _thchildCategorys = dprochilds.ContainsKey(_categoryList[i].Id) ? dprochilds[_categoryList[i].Id] : new List<Model.ProductCategoryData>();

                if (_thchildCategorys != null && _thchildCategorys.Count > 0)
                {
                    foreach (var procategory in _thchildCategorys)
                    {
                        if (!dprocategories.ContainsKey(procategory.Id))
                        {
                            // Lines are matched by a substring test of MultipleCategoryId against
                            // the category's IdStr.
                            IEnumerable<Model.Order_product_mid> _thList = data.Where(d => d.MultipleCategoryId != null && d.MultipleCategoryId.Contains(procategory.IdStr));
                            if (_thList != null && _thList.Count() > 0)
                            {
                                // Quantity and price times quantity are added for every matching
                                // line of this category id.
                                _productCountSum_ += _thList.Sum(d => d.OrderCount);
                                _productPriceSum_ += _thList.Sum(d => (d.Price) * d.OrderCount);
                            }
                            dprocategories.Add(procategory.Id, procategory.Id);
                        }
                    }
                }
                // Every selected category gets a row, even with zero sales.
                _all.Add(new ProductCategoryChartReturnData()
                {
                    ProductCategory = _categoryList[i].Name,
                    ProductCount = _productCountSum_,
                    ProductPrice = Math.Round(_productPriceSum_, 2)
                });
            }
            // DataSum counts category rows before the optional page slice.
            _dataCount = _all.Count;
            _all = _all.OrderByDescending(a => a.ProductPrice).ToList();
            if (isUsePage)
            {
                _all = _all.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            }
            // Shares use the total of all fetched lines, rounded to 4 places. Zero sales leave
            // PricePercent unset.
            if (_productPriceSum != 0)
            {
                //计算总价分布
                for (int i = 0; i < _all.Count; i++)
                {
                    _all[i].PricePercent = Math.Round(_all[i].ProductPrice / _productPriceSum, 4);
                }
            }
            // ProductPriceSum is rounded to 2 places here even when zero. The product chart
            // instead writes a fixed "0.00" for zero.
            ProductChartBase<ProductCategoryChartReturnData> _retVal = new ProductChartBase<ProductCategoryChartReturnData>()
            {
                DataSum = _dataCount,
                ProductCountSum = Transform.DecimalToString(_productCountSum, "0"),
                ProductPriceSum = Math.Round(_productPriceSum, 2).ToString(),
                List = _all
            };
            return _retVal;
        }

        /// <summary>
        /// 业务员统计数据
        /// </summary>
        /// <param name="whereSql"></param>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="areaId"></param>
        /// <param name="staffIds"></param>
        /// <returns></returns>
        public OrderChartBase<OrderStaffChartReturnData> GetOrderStaffChartData(string whereSql, DateTime beginTime, DateTime endTime, Guid quarazoDataId, long areaId, string staffIds)
        {
            // Unpaged overload that returns all salesperson rows.
            return GetOrderStaffChartData(whereSql, beginTime, endTime, quarazoDataId, areaId, staffIds, 0, 0, false);
        }

        /// <summary>
        /// 业务员统计数据
        /// </summary>
        /// <param name="whereSql"></param>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="areaId"></param>
        /// <param name="staffIds"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="isUsePage"></param>
        /// <returns></returns>
        public OrderChartBase<OrderStaffChartReturnData> GetOrderStaffChartData(string whereSql, DateTime beginTime, DateTime endTime, Guid quarazoDataId, long areaId, string staffIds, int pageIndex, int pageSize, bool isUsePage)
        {
            // The area helper expands the chosen area. The staff helper lists the salespeople who
            // become rows.
            areaBll = new AttributionAreaDataBll(_dbName);
            staffBll = new StaffDataBll(_dbName);
            int _orderSumCount = 0;
            int _orderCustomerSum = 0;
            decimal _orderPriceSum = 0;
            int _dataCount = 0;

            // The owner is always quarazoDataId in this chart. There is no agency override.
            Guid _staffId = quarazoDataId;

            List<OrderStaffChartReturnData> _all = new List<OrderStaffChartReturnData>();
            List<Model.AttributionAreaData> _childAreaList = new List<Model.AttributionAreaData>();
            StringBuilder _sbWheres = new StringBuilder();
            // Same base order filter as the other order charts, with the day after endTime as
            // upper bound.
            _sbWheres.AppendFormat("[Release]=1 AND [ManufacturersId]='{0}' AND [OrderState]!={1} AND [CreateTime] BETWEEN '{2}' AND '{3}'", _staffId, (int)OrderState.Cancel, beginTime, endTime.AddDays(1));
            if (areaId != 0)
            {
                // Unlike the other charts, the id list starts with areaId itself, followed by its
                // children. For example, area 4 with children 9 and 10 gives "4,9,10".
                string _areaIdStr = areaId.ToString();
                _childAreaList = areaBll.GetChild(areaId, quarazoDataId);
                for (int i = 0; i < _childAreaList.Count; i++)
                {
                    _areaIdStr += ",";
                    _areaIdStr += _childAreaList[i].Id;
                }
                if (!string.IsNullOrEmpty(_areaIdStr))
                {
                    _sbWheres.AppendFormat(" AND [AttributionAreaId] IN ({0})", _areaIdStr);
                }
            }
            if (!string.IsNullOrEmpty(whereSql))
            {
                _sbWheres.AppendFormat(" AND {0}", whereSql);
            }

            // Each comma-separated staff id is quoted, with inner quotes doubled. For example,
            // "a,b" becomes "'a','b'". staffIds is overwritten with that quoted form.
            if (staffIds.Length > 0)
            {
                string[] iids = staffIds.Split(',');
                staffIds = "";
                for (int i = 0; i < iids.Length; i++)
                {
                    staffIds += string.Format("{0}'{1}'", (i > 0) ? "," : "", iids[i].Replace("'", "''"));
                }
            }
            // Rows are the owner's released staff, cut to the requested ids when any were given.
            string staffsql = string.Format("[Release]=1 AND [ParentId]='{0}'", _staffId);
            if (staffIds.Length > 0)
            {
                staffsql += string.Format(" and id in ({0})", staffIds);
            }
            List<Model.StaffData> staffList = staffBll.GetModelList(staffsql);
            // Only when ids were given are the orders restricted to the staff that were found. If
            // none matched, 1=0 empties the chart.
            if (staffIds.Length > 0)
            {
                if (staffList.Count > 0)
                {
                    _sbWheres.AppendFormat(" AND StaffId IN ('{0}')", string.Join("','", staffList.Select(t => t.Id)));
                }
                else
                {
                    _sbWheres.Append(" AND 1=0 ");
                }
            }
            // All orders are fetched once. Each salesperson's share is then picked out in memory.
            List<Model.OrderData> orderlist = GetOrderChart(_sbWheres.ToString());
            // When any order has no salesperson, a pseudo staff row with the empty Guid is added
            // so those orders get their own row.
            if (orderlist.Exists(t => t.StaffId == Guid.Empty))
            {
                staffList.Add(new Model.StaffData() { Id = Guid.Empty, Name = "无所属业务员" });
            }
            //所有区总列表
            for (int i = 0; i < staffList.Count; i++)
            {
                decimal _staffPriceSum = 0;
                int _customerCount = 0;
                string _wheres = null;
                // Per-staff filter text. It is used only for the repaid-amount query at the end of
                // the row.
                _wheres = string.Format("{0} AND [staffId] = '{1}'", _sbWheres.ToString(), staffList[i].Id);

                //获取订单列表
                List<Model.OrderData> _newList = orderlist.Where(t => t.StaffId == staffList[i].Id).ToList();
                //计算
                for (int j = 0; j < _newList.Count; j++)
                {
                    _staffPriceSum += _newList[j].NewSumPrice;
                }
                // Distinct customers served by this salesperson.
                _customerCount = _newList.GroupBy(a => a.CustomerId).Count();
                _all.Add(new OrderStaffChartReturnData()
                {
                    Staff = staffList[i].Name,
                    OrderCustomer = _customerCount,
                    OrderCount = _newList.Count,
                    OrderPrice = Math.Round(_staffPriceSum, 2),
                    OrderReturnPrice = GetOrderReturnPriceChart(staffList[i].Id, _wheres)
                });
                // The grand totals add the per-staff figures. A customer served by two salespeople
                // counts twice in _orderCustomerSum.
                _orderSumCount += _newList.Count;
                _orderCustomerSum += _customerCount;
                _orderPriceSum += _staffPriceSum;
            }
            // DataSum counts staff rows, including the pseudo row, before paging.
            _dataCount = _all.Count;
            _all = _all.OrderByDescending(a => a.OrderPrice).ToList();
            if (isUsePage)
            {
                _all = _all.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            }
            // Shares are relative to the total of all staff rows, rounded to 4 places. Zero total
            // leaves them unset.
            if (_orderPriceSum != 0)
            {
                //计算总价分布
                for (int i = 0; i < _all.Count; i++)
                {
                    _all[i].PricePercent = Math.Round(_all[i].OrderPrice / _orderPriceSum, 4);
                }
            }
            // The totals come from all staff rows even when only a page is returned.
            OrderChartBase<OrderStaffChartReturnData> _retVal = new OrderChartBase<OrderStaffChartReturnData>()
            {
                DataSum = _dataCount,
                OrderCountSum = _orderSumCount,
                OrderCustomerSum = _orderCustomerSum,
                OrderPriceSum = Math.Round(_orderPriceSum, 2).ToString(),
                List = _all
            };
            return _retVal;
        }

        /// <summary>
        /// Builds two separate conditions: one on order time, and one on customers by id, area and
        /// salesperson. Paging and all totals are left to the DAL.
        /// </summary>
        public DataTable GetAgencyChartData(DateTime beginTime, DateTime endTime, string agencyIdStr, string areaIdStr, string staffIdStr, int pageIndex, int pageSize, Guid quarazoDataId, out int count, out int orderCountSum, out int orderCustomerSum, out decimal orderPriceSum)
        {
            areaBll = new AttributionAreaDataBll(_dbName);
            count = 0;
            StringBuilder sbWheresDetail = new StringBuilder("1=1");
            StringBuilder sbWheresOfCustomerFilter = new StringBuilder("1=1");
            // DateTime.MinValue means the bound is open. Unlike the other charts, endTime is used
            // as given with a strict less-than, not moved to the next day.
            if (beginTime != DateTime.MinValue)
            {
                sbWheresDetail.AppendFormat(" AND [CreateTime]>'{0}'", beginTime);
            }
            if (endTime != DateTime.MinValue)
            {
                sbWheresDetail.AppendFormat(" AND [CreateTime]<'{0}'", endTime);
            }
            // Agency ids are quoted with inner quotes doubled, for example "a,b" becomes
            // "'a','b'". They match the customer Id column.
            if (!string.IsNullOrWhiteSpace(agencyIdStr))
            {
                StringBuilder subIdStr = new StringBuilder();
                string[] ids = agencyIdStr.Split(',');
                for (int i = 0; i < ids.Length; i++)
                {
                    subIdStr.AppendFormat("'{0}'", ids[i].Replace("'", "''"));
                    if (i < ids.Length - 1)
                    {
                        subIdStr.Append(',');
                    }

                }
                if (subIdStr != null)
                {
                    sbWheresOfCustomerFilter.AppendFormat(" AND [Id] IN ({0})", subIdStr.ToString());
                }
            }
            // Each comma-separated area id is expanded through GetChild, and all resulting ids are
            // joined into one IN list on AttributionAreaId.
            if (!string.IsNullOrWhiteSpace(areaIdStr))
            {
                StringBuilder subIdStr = new StringBuilder();
                string[] areaIds = areaIdStr.Split(',');
                for (int i = 0; i < areaIds.Length; i++)
                {
                    // An area id that does not parse becomes 0 and adds no ids of its own.
                    long areaId = Transform.TransInt64(areaIds[i]);
                    if (areaId != 0)
                    {
                        List<Model.AttributionAreaData> _areaList = areaBll.GetChild(areaId, quarazoDataId);
                        for (int j = 0; j < _areaList.Count; j++)
                        {
                            subIdStr.Append(_areaList[j].Id);
                            if (j < (_areaList.Count - 1))
                                subIdStr.Append(",");
                        }
                    }

                    if (i < areaIds.Length - 1)
                    {
                        subIdStr.Append(",");
                    }

                }
                if (subIdStr != null)
                {
                    sbWheresOfCustomerFilter.AppendFormat(" AND [AttributionAreaId] IN ({0})", subIdStr.ToString());
                }
            }
            // Staff ids are quoted the same way as agency ids and matched against StaffId.
            if (!string.IsNullOrWhiteSpace(staffIdStr))
            {
                StringBuilder subIdStr = new StringBuilder();
                string[] ids = staffIdStr.Split(',');
                for (int i = 0; i < ids.Length; i++)
                {
                    subIdStr.AppendFormat("'{0}'", ids[i].Replace("'", "''"));
                    if (i < ids.Length - 1)
                    {
                        subIdStr.Append(",");
                    }

                }
                if (subIdStr != null)
                {
                    sbWheresOfCustomerFilter.AppendFormat(" AND [StaffId] IN ({0})", subIdStr.ToString());
                }
            }

            // The DAL applies both conditions and paging, and returns the page as a DataTable. It
            // fills the count and totals through the out parameters.
            return dal.GetAgencyChartData(sbWheresDetail.ToString(), sbWheresOfCustomerFilter.ToString(), pageIndex, pageSize, out count, out orderCountSum, out orderCustomerSum, out orderPriceSum);
        }
        /// <summary>
        /// 产品销售分析单表
        /// </summary>
        /// <param name="whereSql"></param>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <param name="staffId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="levelId"></param>
        /// <param name="areaId"></param>
        /// <param name="categoryId"></param>
        /// <param name="customerId"></param>
        /// <param name="agencyId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="sfAgency">是否被统计老客户【1】老客户</param>
        /// <returns></returns>
        public List<ProductSaleProfitChart> GetProductSaleProfitChartData(string whereSql, string Orderby, string Ordertype, DateTime beginTime, DateTime endTime, Guid staffId, Guid quarazoDataId, long levelId, long areaId, string categoryId, Guid customerId, Guid agencyId, int pageIndex, int pageSize, string sfAgency, out int count, out int orderProductSum, out decimal orderPriceSum, out decimal orderCostMoney, out decimal orderTotalProfit)
        {
            // All three helpers are created per call. Only areaBll and categoryBll are used in
            // building the condition.
            areaBll = new AttributionAreaDataBll(_dbName);
            categoryBll = new ProductCategoryDataBll(_dbName);
            productBll = new ProductDataBll(_dbName);
            // The agency id, when given, replaces quarazoDataId as the owner.
            Guid _staffId = (agencyId != Guid.Empty) ? agencyId : quarazoDataId;
            StringBuilder _sbWheres = new StringBuilder();
            string startTime = beginTime.ToString("yyyy-MM-dd");
            string EndTime = endTime.ToString("yyyy-MM-dd");
            // Both sides are compared as yyyy-MM-dd text. SQL Server style 120 cuts CreateTime to
            // that form, so BETWEEN includes the whole of endTime's day without adding a day.
            // Columns are qualified with the alias A used by the DAL query.
            _sbWheres.AppendFormat(" A.IsGift=0 AND A.Release=1 AND A.ManufacturersId='{0}' AND A.OrderState != {1} AND Convert(char(10),A.CreateTime,120) BETWEEN '{2}' AND '{3}'", _staffId, (int)OrderState.Cancel, startTime, EndTime);
            if (levelId != 0)
            {
                _sbWheres.AppendFormat(" AND A.LevelId = {0}", levelId);
            }
            if (areaId != 0)
            {
                string _areaIdStr = string.Empty;
                List<Model.AttributionAreaData> _areaList = areaBll.GetChild(areaId, quarazoDataId);
                for (int i = 0; i < _areaList.Count; i++)
                {
                    _areaIdStr += _areaList[i].Id;
                    if (i < (_areaList.Count - 1))
                        _areaIdStr += ",";
                }
                if (!string.IsNullOrEmpty(_areaIdStr))
                {
                    _sbWheres.AppendFormat(" AND A.AttributionAreaId IN ({0})", _areaIdStr);
                }
            }
            // Same category rules as the product chart: empty, "0" or "all" means no filter, "-1"
            // means no rows, and otherwise the listed ids are widened through GetChild and matched
            // with CHARINDEX.
            if (!string.IsNullOrEmpty(categoryId) && categoryId != "0" && categoryId != "all")
            {
                if (categoryId == "-1")
                {
                    _sbWheres.Append(" AND 1=0 ");
                }
                else
                {
                    string whereString_in = string.Empty;
                    string[] sArray = categoryId.Split(',');
                    foreach (string i in sArray)
                    {
                        long categoryid_ = Transform.TransInt64(i, 0);
                        if (categoryid_ > 0)
                        {
                            List<Model.ProductCategoryData> categoryList = categoryBll.GetChild(categoryid_);
                            for (int j = 0; j < categoryList.Count; j++)
                            {
                                if (string.IsNullOrEmpty(whereString_in))
                                {
                                    whereString_in = string.Format(" CHARINDEX(',{0},',','+MultipleCategoryId+',')>0 ", categoryList[j].Id);
                                }
                                else
                                {
                                    whereString_in += string.Format(" or CHARINDEX(',{0},',','+MultipleCategoryId+',')>0 ", categoryList[j].Id);
                                }
                            }
                        }
                    }
                    if (string.IsNullOrEmpty(whereString_in))
                    {
                        _sbWheres.Append(" AND 1=0 ");
                    }
                    else
                    {
                        _sbWheres.Append(" AND (" + whereString_in + ") ");
                    }
                }
            }
            // The customer condition is built from the caller's customerId, before any replacement
            // below.
            if (customerId != Guid.Empty)
            {
                _sbWheres.AppendFormat(" AND A.CustomerId ='{0}'", customerId);
            }
            if (!string.IsNullOrEmpty(whereSql))
            {
                _sbWheres.AppendFormat(" AND {0}", whereSql);
            }

            // When sfAgency is "1", the owner id is sent to the DAL as customerId. The SQL
            // condition above still uses the original customer.
            if (sfAgency == "1")
            {
                customerId = _staffId;
            }

            // The DAL uses the condition, sort field, sort direction and page values. It returns
            // the page and sets the count and totals through the out parameters.
            return GetSaleProfitChart(_sbWheres.ToString(), Orderby, Ordertype, staffId, quarazoDataId, customerId, pageIndex, pageSize,  sfAgency, out  count, out  orderProductSum, out orderPriceSum, out orderCostMoney, out orderTotalProfit);
        }

        /// <summary>
        /// 多级分销产品销售分析单表
        /// </summary>
        /// <param name="whereSql"></param>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <param name="staffId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="levelId"></param>
        /// <param name="areaId"></param>
        /// <param name="categoryId"></param>
        /// <param name="customerId"></param>
        /// <param name="agencyId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public List<ProductSaleProfitChart> GetMultiLevelProductSaleProfitChartData(string whereSql, string Orderby, string Ordertype, DateTime beginTime, DateTime endTime, Guid staffId, Guid quarazoDataId, long levelId, long areaId, string categoryId, Guid customerId, Guid agencyId, int pageIndex, int pageSize, out int count, out int orderProductSum, out decimal orderPriceSum, out decimal orderCostMoney, out decimal orderTotalProfit)
        {
            areaBll = new AttributionAreaDataBll(_dbName);
            categoryBll = new ProductCategoryDataBll(_dbName);
            productBll = new ProductDataBll(_dbName);
            StringBuilder _sbWheres = new StringBuilder();
            string startTime = beginTime.ToString("yyyy-MM-dd");
            string EndTime = endTime.ToString("yyyy-MM-dd");
            // Here the ManufacturersId filter uses customerId rather than an owner chosen from
            // agencyId or quarazoDataId. The date test is the same day-text comparison as the
            // single-level table.
            _sbWheres.AppendFormat(" A.IsGift=0 AND A.Release=1 AND A.ManufacturersId='{0}' AND A.OrderState != {1} AND Convert(char(10),A.CreateTime,120) BETWEEN '{2}' AND '{3}'", customerId, (int)OrderState.Cancel, startTime, EndTime);
            if (levelId != 0)
            {
                _sbWheres.AppendFormat(" AND A.LevelId = {0}", levelId);
            }
            if (areaId != 0)
            {
                string _areaIdStr = string.Empty;
                List<Model.AttributionAreaData> _areaList = areaBll.GetChild(areaId, quarazoDataId);
                for (int i = 0; i < _areaList.Count; i++)
                {
                    _areaIdStr += _areaList[i].Id;
                    if (i < (_areaList.Count - 1))
                        _areaIdStr += ",";
                }
                if (!string.IsNullOrEmpty(_areaIdStr))
                {
                    _sbWheres.AppendFormat(" AND A.AttributionAreaId IN ({0})", _areaIdStr);
                }
            }
            // The category handling repeats the product chart's rules: "-1" or no matching ids
            // gives 1=0, and otherwise whole-id CHARINDEX tests are joined with OR.
            if (!string.IsNullOrEmpty(categoryId) && categoryId != "0" && categoryId != "all")
            {
                if (categoryId == "-1")
                {
                    _sbWheres.Append(" AND 1=0 ");
                }
                else
                {
                    string whereString_in = string.Empty;
                    string[] sArray = categoryId.Split(',');
                    foreach (string i in sArray)
                    {
                        long categoryid_ = Transform.TransInt64(i, 0);
                        if (categoryid_ > 0)
                        {
                            List<Model.ProductCategoryData> categoryList = categoryBll.GetChild(categoryid_);
                            for (int j = 0; j < categoryList.Count; j++)
                            {
                                if (string.IsNullOrEmpty(whereString_in))
                                {
                                    whereString_in = string.Format(" CHARINDEX(',{0},',','+MultipleCategoryId+',')>0 ", categoryList[j].Id);
                                }
                                else
                                {
                                    whereString_in += string.Format(" or CHARINDEX(',{0},',','+MultipleCategoryId+',')>0 ", categoryList[j].Id);
                                }
                            }
                        }
                    }
                    if (string.IsNullOrEmpty(whereString_in))
                    {
                        _sbWheres.Append(" AND 1=0 ");
                    }
                    else
                    {
                        _sbWheres.Append(" AND (" + whereString_in + ") ");
                    }
                }
            }
            if (!string.IsNullOrEmpty(whereSql))
            {
                _sbWheres.AppendFormat(" AND {0}", whereSql);
            }

            // The DAL does the multi-level profit grouping, sorting and paging, and returns the
            // totals through the out parameters.
            return GetMultiLevelProductSaleProfitChart(_sbWheres.ToString(), Orderby, Ordertype, staffId, quarazoDataId, customerId, pageIndex, pageSize, out count, out orderProductSum, out orderPriceSum, out orderCostMoney, out orderTotalProfit);
        }
        #endregion

        #region 客户加权统计
        /// <summary>
        /// 按客户统计购买频次
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public string GetCustomerBehaviorChart(CustomerBehaviorDTO dto, out int iDataCount, out string strErrorInfo)
        {
            // The out values start at zero and empty so they hold defined values even if the DAL
            // call throws.
            iDataCount = 0;
            strErrorInfo = string.Empty;
            try
            {
                // Operate defaults to "chart" only when the caller left it empty. The DTO is
                // changed in place, and a caller-set value is kept.
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "chart";
                }
                DataSet ds = dal.GetCustomerBehaviorAnalysis(dto, out iDataCount, out strErrorInfo);
                StringBuilder builder = new StringBuilder();
                if (ds != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        // Order volume and money totals are computed over all rows with
                        // DataTable.Compute, then converted through their string form.
                        int sumOrderVolume = Transform.TransInt32(dt.Compute("sum(OrderVolume)", null).ToString());
                        // Counts released customers with AccountType other than 4 through a new
                        // CustomerDataBll built without this instance's key. The count is repeated
                        // in every object.
                        DataTable dtCustomer = (new BraveRel.BLL.CustomerDataBll()).GetList(0, "count(1) AS num", "Release=1 AND AccountType<>4", string.Empty);
                        decimal sumOrderMoney = Transform.TransDecimal(dt.Compute("sum(OrderMoney)", null).ToString());
                        // The largest single OrderVolume, written into every object as yMax.
                        int yMax = Transform.TransInt32(dt.Compute("max(OrderVolume)", null).ToString());
                        // Output is a JavaScript object-literal array with unquoted keys and
                        // single-quoted strings. For example, two rows give "[{name:'..',y:3,...}
                        // ,{...} ]".
                        builder.Append("[");
                        foreach (DataRow dr in dt.Rows)
                        {
                            // A comma goes before every object except the first. IndexOf searches
                            // the row collection for each row.
                            builder.Append((dt.Rows.IndexOf(dr) > 0) ? "," : "");
                            builder.Append("{");
                            builder.Append("name:'");
                            // The customer name is escaped with JavaScriptStringEncode so that
                            // quotes in it cannot end the single-quoted literal.
                            builder.Append(System.Web.HttpUtility.JavaScriptStringEncode(Convert.ToString(dr["CustomerName"])));
                            builder.Append("'," + "y:" + Transform.TransInt32(dr["OrderVolume"].ToString()));
                            builder.Append(",description:'");
                            // description holds the position and money separated by a comma. For
                            // example, the first row with 250.5 gives "1,250.5". The position
                            // follows the row order returned by the DAL.
                            builder.Append(dt.Rows.IndexOf(dr) + 1);
                            builder.Append(",");
                            //金额
                            builder.Append(Transform.TransDecimal(dr["OrderMoney"].ToString()).ToString("0.##"));
                            //yMax 次数最多 
                            builder.Append("'" + ",yMax:" + yMax);
                            builder.Append(",SumOrderMoney:" + sumOrderMoney.ToString("0.##"));
                            builder.Append(",SumOrderVolume:" + sumOrderVolume);
                            // The customer count falls back to 0 when the count query returns no
                            // table or no rows.
                            builder.Append(",CustomerCount:" + ((dtCustomer != null && dtCustomer.Rows.Count > 0) ? Transform.TransInt32(dtCustomer.Rows[0]["num"].ToString()) : 0));
                            builder.Append("} ");
                        }
                        builder.Append("]");
                    }
                }
                // No table or no rows returns an empty string rather than "[]".
                return builder.ToString();
            }
            catch (Exception ex)
            {
                // The exception is passed to ExceptionHandler and the chart gets an empty string.
                // The out values keep whatever was set before the failure.
                ExceptionHandler.HandleException(ex);

                return string.Empty;
            }
        }

        /// <summary>
        /// Same analysis with Operate defaulting to "detail". The first returned table is mapped to
        /// model objects.
        /// </summary>
        public IList<CustomerBehaviorAnalysis> GetCustomerBehaviorDetail(CustomerBehaviorDTO dto, out int iDataCount, out string strErrorInfo)
        {
            iDataCount = 0;
            strErrorInfo = string.Empty;
            IList<CustomerBehaviorAnalysis> ilist = new List<CustomerBehaviorAnalysis>();
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "detail";
                }
                DataSet ds = dal.GetCustomerBehaviorAnalysis(dto, out iDataCount, out strErrorInfo);
                if (ds != null && ds.Tables.Count > 0)
                {
                    // DataTableHelper maps the first table's rows to CustomerBehaviorAnalysis
                    // objects. Any other tables are ignored.
                    ilist = DataTableHelper.DataTableToList<CustomerBehaviorAnalysis>(ds.Tables[0]);
                }

                return ilist;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return ilist;
            }
        }

        /// <summary>
        /// Operate defaults to "veidoo". The DAL's count goes to a local variable and is not
        /// returned.
        /// </summary>
        public IList<CustomerBehaviorAnalysis> GetCustomerBehaviorVeidoo(CustomerBehaviorDTO dto, out string strErrorInfo)
        {
            IList<CustomerBehaviorAnalysis> ilist = new List<CustomerBehaviorAnalysis>();
            int iDataCount = 0;
            strErrorInfo = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "veidoo";
                }
                DataSet ds = dal.GetCustomerBehaviorAnalysis(dto, out iDataCount, out strErrorInfo);
                if (ds != null && ds.Tables.Count > 0)
                {
                    ilist = DataTableHelper.DataTableToList<CustomerBehaviorAnalysis>(ds.Tables[0]);
                }
                return ilist;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return ilist;
            }
        }
        #endregion

        #region 客户活跃
        /// <summary>
        /// 按客户统计活跃度
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public string GetCustomerActiveChart(CustomerActiveDTO dto, out int iDataCount, out string strErrorInfo)
        {
            // Same chart pattern as the behaviour chart, fed by the active-customer analysis.
            iDataCount = 0;
            strErrorInfo = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "chart";
                }
                DataSet ds = dal.GetCustomerActiveAnalysis(dto, out iDataCount, out strErrorInfo);
                StringBuilder builder = new StringBuilder();
                if (ds != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        builder.Append("[");
                        foreach (DataRow dr in dt.Rows)
                        {
                            builder.Append((dt.Rows.IndexOf(dr) > 0) ? "," : "");
                            builder.Append("{");
                            builder.Append("name:'");
                            // name is CountName written without escaping. y is CountValue as an
                            // integer, and there is no description.
                            builder.Append(Convert.ToString(dr["CountName"]));
                            builder.Append("'," + "y:" + Transform.TransInt32(dr["CountValue"].ToString()));
                            builder.Append("} ");
                        }
                        builder.Append("]");
                    }
                }
                return builder.ToString();
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return string.Empty;
            }
        }

        /// <summary>
        /// Detail rows of the active-customer analysis, or an empty list on failure or when there
        /// are no tables.
        /// </summary>
        public IList<CustomerActiveAnalysis> GetCustomerActiveDetail(CustomerActiveDTO dto, out int iDataCount, out string strErrorInfo)
        {
            iDataCount = 0;
            strErrorInfo = string.Empty;
            IList<CustomerActiveAnalysis> ilist = new List<CustomerActiveAnalysis>();
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "detail";
                }
                DataSet ds = dal.GetCustomerActiveAnalysis(dto, out iDataCount, out strErrorInfo);
                if (ds != null && ds.Tables.Count > 0)
                {
                    ilist = DataTableHelper.DataTableToList<CustomerActiveAnalysis>(ds.Tables[0]);
                }

                return ilist;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return ilist;
            }
        }

        /// <summary>
        /// Operate defaults to "veidoo". The row count from the DAL is discarded.
        /// </summary>
        public IList<CustomerActiveAnalysis> GetCustomerActiveVeidoo(CustomerActiveDTO dto, out string strErrorInfo)
        {
            IList<CustomerActiveAnalysis> ilist = new List<CustomerActiveAnalysis>();
            int iDataCount = 0;
            strErrorInfo = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "veidoo";
                }
                DataSet ds = dal.GetCustomerActiveAnalysis(dto, out iDataCount, out strErrorInfo);
                if (ds != null && ds.Tables.Count > 0)
                {
                    ilist = DataTableHelper.DataTableToList<CustomerActiveAnalysis>(ds.Tables[0]);
                }
                return ilist;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return ilist;
            }
        }
        #endregion

        #region 客户流失
        /// <summary>
        /// 按客户统计流失度
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public string GetCustomerStillChart(CustomerStillDTO dto, out int iDataCount, out string strErrorInfo)
        {
            // Same name and y layout as the active chart, fed by the lost-customer analysis.
            iDataCount = 0;
            strErrorInfo = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "chart";
                }
                DataSet ds = dal.GetCustomerStillAnalysis(dto, out iDataCount, out strErrorInfo);
                StringBuilder builder = new StringBuilder();
                if (ds != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        builder.Append("[");
                        foreach (DataRow dr in dt.Rows)
                        {
                            builder.Append((dt.Rows.IndexOf(dr) > 0) ? "," : "");
                            builder.Append("{");
                            builder.Append("name:'");
                            builder.Append(Convert.ToString(dr["CountName"]));
                            builder.Append("'," + "y:" + Transform.TransInt32(dr["CountValue"].ToString()));
                            builder.Append("} ");
                        }
                        builder.Append("]");
                    }
                }
                return builder.ToString();
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return string.Empty;
            }
        }

        /// <summary>
        /// Detail rows of the lost-customer analysis, mapped from the first table.
        /// </summary>
        public IList<CustomerStillAnalysis> GetCustomerStillDetail(CustomerStillDTO dto, out int iDataCount, out string strErrorInfo)
        {
            iDataCount = 0;
            strErrorInfo = string.Empty;
            IList<CustomerStillAnalysis> ilist = new List<CustomerStillAnalysis>();
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "detail";
                }
                DataSet ds = dal.GetCustomerStillAnalysis(dto, out iDataCount, out strErrorInfo);
                if (ds != null && ds.Tables.Count > 0)
                {
                    ilist = DataTableHelper.DataTableToList<CustomerStillAnalysis>(ds.Tables[0]);
                }

                return ilist;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return ilist;
            }
        }

        /// <summary>
        /// Operate defaults to "veidoo". Any failure yields an empty list.
        /// </summary>
        public IList<CustomerStillAnalysis> GetCustomerStillVeidoo(CustomerStillDTO dto, out string strErrorInfo)
        {
            IList<CustomerStillAnalysis> ilist = new List<CustomerStillAnalysis>();
            int iDataCount = 0;
            strErrorInfo = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "veidoo";
                }
                DataSet ds = dal.GetCustomerStillAnalysis(dto, out iDataCount, out strErrorInfo);
                if (ds != null && ds.Tables.Count > 0)
                {
                    ilist = DataTableHelper.DataTableToList<CustomerStillAnalysis>(ds.Tables[0]);
                }
                return ilist;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return ilist;
            }
        }
        #endregion

        #region 客户增长
        /// <summary>
        /// 按客户统计增长度
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public string GetCustomerGrowChart(CustomerGrowDTO dto, out int iDataCount, out string strErrorInfo)
        {
            // Customer growth chart with one object per row of the growth analysis.
            iDataCount = 0;
            strErrorInfo = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "chart";
                }
                DataSet ds = dal.GetCustomerGrowAnalysis(dto, out iDataCount, out strErrorInfo);
                StringBuilder builder = new StringBuilder();
                if (ds != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        builder.Append("[");
                        foreach (DataRow dr in dt.Rows)
                        {
                            builder.Append((dt.Rows.IndexOf(dr) > 0) ? "," : "");
                            builder.Append("{");
                            builder.Append("name:'");
                            // name is the CreateTime value as text, and y is EndCustomerTotal as
                            // an integer.
                            builder.Append(Convert.ToString(dr["CreateTime"]));
                            builder.Append("'," + "y:" + Transform.TransInt32(dr["EndCustomerTotal"].ToString()));
                            // description joins the position and four end-of-period totals with
                            // commas. For example: "1,40,10,25,5".
                            builder.Append(",description:'");
                            builder.Append(dt.Rows.IndexOf(dr) + 1);
                            builder.Append(",");
                            builder.Append(Transform.TransDecimal(dr["EndCustomerTotal"].ToString()).ToString("0.##"));
                            builder.Append(",");
                            builder.Append(Transform.TransDecimal(dr["EndRegCustomerTotal"].ToString()).ToString("0.##"));
                            builder.Append(",");
                            builder.Append(Transform.TransDecimal(dr["EndFormalCustomerTotal"].ToString()).ToString("0.##"));
                            builder.Append(",");
                            builder.Append(Transform.TransDecimal(dr["EndMultiCustomerTotal"].ToString()).ToString("0.##"));
                            // yMax carries CustomerTotal here, not a maximum over the rows. Three
                            // more totals follow as separate keys.
                            builder.Append("'" + ",yMax:" + Transform.TransInt32(dr["CustomerTotal"].ToString()));
                            builder.Append(",RegCustomerTotal:" + Transform.TransInt32(dr["RegCustomerTotal"].ToString()));
                            builder.Append(",FormalCustomerTotal:" + Transform.TransInt32(dr["FormalCustomerTotal"].ToString()));
                            builder.Append(",MultiCustomerTotal:" + Transform.TransInt32(dr["MultiCustomerTotal"].ToString()));
                            builder.Append("} ");
                        }
                        builder.Append("]");
                    }
                }
                return builder.ToString();
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return string.Empty;
            }
        }

        /// <summary>
        /// Detail rows of the growth analysis, or an empty list on failure.
        /// </summary>
        public IList<CustomerGrowAnalysis> GetCustomerGrowDetail(CustomerGrowDTO dto, out int iDataCount, out string strErrorInfo)
        {
            iDataCount = 0;
            strErrorInfo = string.Empty;
            IList<CustomerGrowAnalysis> ilist = new List<CustomerGrowAnalysis>();
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "detail";
                }
                DataSet ds = dal.GetCustomerGrowAnalysis(dto, out iDataCount, out strErrorInfo);
                if (ds != null && ds.Tables.Count > 0)
                {
                    ilist = DataTableHelper.DataTableToList<CustomerGrowAnalysis>(ds.Tables[0]);
                }

                return ilist;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return ilist;
            }
        }

        /// <summary>
        /// Operate defaults to "veidoo". The DAL count is discarded.
        /// </summary>
        public IList<CustomerGrowAnalysis> GetCustomerGrowVeidoo(CustomerGrowDTO dto, out string strErrorInfo)
        {
            IList<CustomerGrowAnalysis> ilist = new List<CustomerGrowAnalysis>();
            int iDataCount = 0;
            strErrorInfo = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "veidoo";
                }
                DataSet ds = dal.GetCustomerGrowAnalysis(dto, out iDataCount, out strErrorInfo);
                if (ds != null && ds.Tables.Count > 0)
                {
                    ilist = DataTableHelper.DataTableToList<CustomerGrowAnalysis>(ds.Tables[0]);
                }
                return ilist;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return ilist;
            }
        }
        #endregion

        #region 促销分析
        /// <summary>
        /// 促销数据概览
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public PromotionOverviewAnalysis GetPromotionDataOverview(PromotionOverviewDTO dto, out int iDataCount, out string strErrorInfo)
        {
            // The out values and a default model are set first, so the caller always gets a
            // non-null object.
            iDataCount = 0;
            strErrorInfo = string.Empty;
            PromotionOverviewAnalysis model = new PromotionOverviewAnalysis();
            try
            {
                // Operate is always set to "overview", overwriting any caller value, unlike the
                // methods that set it only when empty.
                dto.Operate = "overview";
                DataSet ds = dal.GetPromotionDataOverview(dto, out iDataCount, out strErrorInfo);
                if (ds != null && ds.Tables.Count > 0)
                {
                    IList<PromotionOverviewAnalysis> ilist = DataTableHelper.DataTableToList<PromotionOverviewAnalysis>(ds.Tables[0]);
                    // Only the first mapped row is returned. With no rows, the empty default model
                    // is returned.
                    if (ilist.Count > 0)
                    {
                        return ilist[0];
                    }
                }

                return model;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return model;
            }
        }
        /// <summary>
        /// 促销走势图点击日期查看对应的数据
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public PromotionOverviewAnalysis GetPromotionKanbanData(PromotionOverviewDTO dto, out int iDataCount, out string strErrorInfo)
        {
            iDataCount = 0;
            strErrorInfo = string.Empty;
            PromotionOverviewAnalysis model = new PromotionOverviewAnalysis();
            try
            {
                // Operate is always set to "kanbandata". The same single-row mapping as the
                // overview follows.
                dto.Operate = "kanbandata";
                DataSet ds = dal.GetPromotionDataOverview(dto, out iDataCount, out strErrorInfo);
                if (ds != null && ds.Tables.Count > 0)
                {
                    IList<PromotionOverviewAnalysis> ilist = DataTableHelper.DataTableToList<PromotionOverviewAnalysis>(ds.Tables[0]);
                    if (ilist.Count > 0)
                    {
                        return ilist[0];
                    }
                }

                return model;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return model;
            }
        }
        /// <summary>
        /// 促销走势图图表数据
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="strSelectField">统计字段--订单量：ActivityOrderVolume 订单金额：ActivityOrderMoney</param>
        /// <returns></returns>
        public string GetPromotionKanbanChart(PromotionOverviewDTO dto, string strSelectField, out int iDataCount, out string strErrorInfo)
        {
            // Operate defaults to "kanbanchart" only when empty.
            iDataCount = 0;
            strErrorInfo = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "kanbanchart";
                }
                DataSet ds = dal.GetPromotionDataOverview(dto, out iDataCount, out strErrorInfo);
                StringBuilder builder = new StringBuilder();
                if (ds != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        // iDataCount is overwritten with the number of rows returned, replacing
                        // the value set by the DAL.
                        iDataCount = dt.Rows.Count;
                        builder.Append("[");
                        foreach (DataRow dr in dt.Rows)
                        {
                            // The date comes from CreateTime if present, otherwise January 1 of
                            // CreateYear, otherwise dto.StartTime.
                            DateTime oCreateTime = dto.StartTime;
                            if (dt.Columns.Contains("CreateTime"))
                            {
                                oCreateTime = Convert.ToDateTime(dr["CreateTime"].ToString());
                            }
                            else if (dt.Columns.Contains("CreateYear"))
                            {
                                oCreateTime = Convert.ToDateTime(dr["CreateYear"].ToString() + "-01-01");
                            }
                            //Name
                            string strName = oCreateTime.ToString("yyyy-MM-dd");
                            // The label depends on GroupType: 20 uses CreateWeek, 30 uses
                            // CreateMonth and 40 uses CreateQuarter, each with the year. Other
                            // values keep the yyyy-MM-dd date.
                            if (dto.GroupType == 20)
                            {
                                strName = oCreateTime.Year + "年第" + dr["CreateWeek"].ToString() + "周";
                            }
                            else if (dto.GroupType == 30)
                            {
                                strName = oCreateTime.Year + "年" + dr["CreateMonth"].ToString() + "月";
                            }
                            else if (dto.GroupType == 40)
                            {
                                strName = oCreateTime.Year + "年第" + dr["CreateQuarter"].ToString() + "季度";
                            }

                            builder.Append((dt.Rows.IndexOf(dr) > 0) ? "," : "");
                            builder.Append("{");
                            builder.Append("name:'");
                            builder.Append(strName);
                            // y comes from the column named by strSelectField. A name not in the
                            // table throws, and the catch below then returns an empty string.
                            builder.Append("'," + "y:" + (Transform.TransDecimal(dr[strSelectField].ToString())).ToString("0.##"));
                            builder.Append(",description:'");
                            builder.Append(oCreateTime.ToString("yyyy-MM-dd"));
                            builder.Append(",");
                            // description is "date,week,month,quarter", with an empty part for
                            // each column the table lacks. For example: "...,12,,".
                            builder.Append(dt.Columns.Contains("CreateWeek") ? dr["CreateWeek"].ToString() : string.Empty);
                            builder.Append(",");
                            builder.Append(dt.Columns.Contains("CreateMonth") ? dr["CreateMonth"].ToString() : string.Empty);
                            builder.Append(",");
                            builder.Append(dt.Columns.Contains("CreateQuarter") ? dr["CreateQuarter"].ToString() : string.Empty);
                            builder.Append("'}");
                        }
                        builder.Append("]");
                    }
                }
                return builder.ToString();
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return string.Empty;
            }
        }
        /// <summary>
        /// 按促销活动分析_订单金额/订单量
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public string GetPromotionTypeTOP(PromotionOverviewDTO dto, out int iDataCount, out string strErrorInfo)
        {
            // Defaults Operate to "type100". There is one object per promotion rule.
            iDataCount = 0;
            strErrorInfo = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "type100";
                }
                DataSet ds = dal.GetPromotionDataOverview(dto, out iDataCount, out strErrorInfo);
                StringBuilder builder = new StringBuilder();
                if (ds != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        builder.Append("[");
                        foreach (DataRow dr in dt.Rows)
                        {
                            // Rules 1 to 7 map to fixed display names. Any other value gives an
                            // empty name.
                            int PromotionRule = Transform.TransInt32(dr["PromotionRule"]);
                            string PromotionName = string.Empty;
                            if (PromotionRule == 1)
                            {
                                PromotionName = "商品满赠";
                            }
                            else if (PromotionRule == 2)
                            {
                                PromotionName = "商品降价";
                            }
                            else if (PromotionRule == 3)
                            {
                                PromotionName = "商品折扣";
                            }
                            else if (PromotionRule == 4)
                            {
                                PromotionName = "全场满赠";
                            }
                            else if (PromotionRule == 5)
                            {
                                PromotionName = "全场满减";
                            }
                            else if (PromotionRule == 6)
                            {
                                PromotionName = "全场满折";
                            }
                            else if (PromotionRule == 7)
                            {
                                PromotionName = "组合促销";
                            }

                            builder.Append((dt.Rows.IndexOf(dr) > 0) ? "," : "");
                            builder.Append("{");
                            builder.Append("name:'");
                            builder.Append(PromotionName);
                            // y is the order money to 2 decimal places at most. description is the
                            // order volume as an integer.
                            builder.Append("'," + "y:" + (Transform.TransDecimal(dr["ActivityOrderMoney"].ToString())).ToString("0.##"));
                            builder.Append(",description:'");
                            builder.Append(Transform.TransInt32(dr["ActivityOrderVolume"].ToString()));
                            builder.Append("'}");
                        }
                        builder.Append("]");
                    }
                }
                return builder.ToString();
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return string.Empty;
            }
        }
        /// <summary>
        /// 按促销活动分析_促销金额TOP100
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public string GetPromotionActivityTOP(PromotionOverviewDTO dto, out int iDataCount, out string strErrorInfo)
        {
            // Defaults Operate to "activity100". There is one object per promotion, named by its
            // escaped PromotionName.
            iDataCount = 0;
            strErrorInfo = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "activity100";
                }
                DataSet ds = dal.GetPromotionDataOverview(dto, out iDataCount, out strErrorInfo);
                StringBuilder builder = new StringBuilder();
                if (ds != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        builder.Append("[");
                        foreach (DataRow dr in dt.Rows)
                        {
                            builder.Append((dt.Rows.IndexOf(dr) > 0) ? "," : "");
                            builder.Append("{");
                            builder.Append("name:'");
                            builder.Append(System.Web.HttpUtility.JavaScriptStringEncode(dr["PromotionName"].ToString()));
                            builder.Append("'," + "y:" + (Transform.TransDecimal(dr["ActivityOrderMoney"].ToString())).ToString("0.##"));
                            builder.Append(",description:'");
                            builder.Append(Transform.TransInt32(dr["ActivityOrderVolume"].ToString()));
                            builder.Append("'}");
                        }
                        builder.Append("]");
                    }
                }
                return builder.ToString();
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return string.Empty;
            }
        }

        /// <summary>
        /// 按促销活动分析_优惠客户金额/优惠客户量
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public string GetPromotionCustomerTOP(PromotionOverviewDTO dto, out int iDataCount, out string strErrorInfo)
        {
            // Defaults Operate to "customer100". y is the discount money per customer, and
            // description is always empty.
            iDataCount = 0;
            strErrorInfo = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "customer100";
                }
                DataSet ds = dal.GetPromotionDataOverview(dto, out iDataCount, out strErrorInfo);
                StringBuilder builder = new StringBuilder();
                if (ds != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        builder.Append("[");
                        foreach (DataRow dr in dt.Rows)
                        {
                            builder.Append((dt.Rows.IndexOf(dr) > 0) ? "," : "");
                            builder.Append("{");
                            builder.Append("name:'");
                            builder.Append(System.Web.HttpUtility.JavaScriptStringEncode(dr["CustomerName"].ToString()));
                            builder.Append("'," + "y:" + (Transform.TransDecimal(dr["ActivityDiscountMoney"].ToString())).ToString("0.##"));
                            builder.Append(",description:''}");
                        }
                        builder.Append("]");
                    }
                }
                return builder.ToString();
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return string.Empty;
            }
        }

        /// <summary>
        /// 按促销活动分析_优惠商品金额/优惠商品量
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public string GetPromotionProductTOP(PromotionOverviewDTO dto, out int iDataCount, out string strErrorInfo)
        {
            // Defaults Operate to "product100". y is the discount money per product, and
            // description is its order volume.
            iDataCount = 0;
            strErrorInfo = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "product100";
                }
                DataSet ds = dal.GetPromotionDataOverview(dto, out iDataCount, out strErrorInfo);
                StringBuilder builder = new StringBuilder();
                if (ds != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        builder.Append("[");
                        foreach (DataRow dr in dt.Rows)
                        {
                            builder.Append((dt.Rows.IndexOf(dr) > 0) ? "," : "");
                            builder.Append("{");
                            builder.Append("name:'");
                            builder.Append(System.Web.HttpUtility.JavaScriptStringEncode(dr["ProductName"].ToString()));
                            builder.Append("'," + "y:" + (Transform.TransDecimal(dr["ActivityDiscountMoney"].ToString())).ToString("0.##"));
                            builder.Append(",description:'");
                            builder.Append(Transform.TransInt32(dr["ActivityOrderVolume"].ToString()));
                            builder.Append("'}");
                        }
                        builder.Append("]");
                    }
                }
                return builder.ToString();
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return string.Empty;
            }
        }

        /// <summary>
        /// 促销订单分析图表
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public string GetPromotionOrderChart(PromotionOrderDTO dto, out int iDataCount, out string strErrorInfo)
        {
            // Order-level chart of the promotion order analysis, one object per order.
            iDataCount = 0;
            strErrorInfo = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "chart";
                }
                DataSet ds = dal.GetPromotionOrderAnalysis(dto, out iDataCount, out strErrorInfo);
                StringBuilder builder = new StringBuilder();
                if (ds != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        builder.Append("[");
                        foreach (DataRow dr in dt.Rows)
                        {
                            builder.Append((dt.Rows.IndexOf(dr) > 0) ? "," : "");
                            builder.Append("{");
                            builder.Append("name:'");
                            // name and the first part of description are OrderNo without escaping.
                            // The second part is ReceivableMoney.
                            builder.Append(Convert.ToString(dr["OrderNo"]));
                            builder.Append("'," + "y:" + (Transform.TransDecimal(dr["BenefitMoney"].ToString())).ToString("0.##"));
                            builder.Append(",description:'");
                            builder.Append(dr["OrderNo"].ToString());
                            builder.Append(",");
                            builder.Append(Transform.TransDecimal(dr["ReceivableMoney"].ToString()).ToString("0.##"));
                            builder.Append("'}");
                        }
                        builder.Append("]");
                    }
                }
                return builder.ToString();
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return string.Empty;
            }
        }

        /// <summary>
        /// Detail rows of the promotion order analysis, mapped from the first table.
        /// </summary>
        public IList<PromotionOrderAnalysis> GetPromotionOrderDetail(PromotionOrderDTO dto, out int iDataCount, out string strErrorInfo)
        {
            iDataCount = 0;
            strErrorInfo = string.Empty;
            IList<PromotionOrderAnalysis> ilist = new List<PromotionOrderAnalysis>();
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "detail";
                }
                DataSet ds = dal.GetPromotionOrderAnalysis(dto, out iDataCount, out strErrorInfo);
                if (ds != null && ds.Tables.Count > 0)
                {
                    ilist = DataTableHelper.DataTableToList<PromotionOrderAnalysis>(ds.Tables[0]);
                }

                return ilist;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return ilist;
            }
        }

        /// <summary>
        /// Operate defaults to "veidoo". The DAL count is discarded.
        /// </summary>
        public IList<PromotionOrderAnalysis> GetPromotionOrderVeidoo(PromotionOrderDTO dto, out string strErrorInfo)
        {
            IList<PromotionOrderAnalysis> ilist = new List<PromotionOrderAnalysis>();
            int iDataCount = 0;
            strErrorInfo = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "veidoo";
                }
                DataSet ds = dal.GetPromotionOrderAnalysis(dto, out iDataCount, out strErrorInfo);
                if (ds != null && ds.Tables.Count > 0)
                {
                    ilist = DataTableHelper.DataTableToList<PromotionOrderAnalysis>(ds.Tables[0]);
                }

                return ilist;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return ilist;
            }
        }
        /// <summary>
        /// 促销客户分析图表
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public string GetPromotionCustomerChart(PromotionCustomerDTO dto, out int iDataCount, out string strErrorInfo)
        {
            // Customer-level promotion chart. y is BenefitMoney for each customer.
            iDataCount = 0;
            strErrorInfo = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "chart";
                }
                DataSet ds = dal.GetPromotionCustomerAnalysis(dto, out iDataCount, out strErrorInfo);
                StringBuilder builder = new StringBuilder();
                if (ds != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        builder.Append("[");
                        foreach (DataRow dr in dt.Rows)
                        {
                            builder.Append((dt.Rows.IndexOf(dr) > 0) ? "," : "");
                            builder.Append("{");
                            builder.Append("name:'");
                            builder.Append(System.Web.HttpUtility.JavaScriptStringEncode(Convert.ToString(dr["CustomerName"])));
                            builder.Append("'," + "y:" + (Transform.TransDecimal(dr["BenefitMoney"].ToString())).ToString("0.##"));
                            builder.Append(",description:'");
                            // description is "position,ReceivableMoney,OrderVolume", where
                            // position is the row index plus one.
                            builder.Append(dt.Rows.IndexOf(dr) + 1);
                            builder.Append(",");
                            builder.Append(Transform.TransDecimal(dr["ReceivableMoney"].ToString()).ToString("0.##"));
                            builder.Append(",");
                            builder.Append(Transform.TransDecimal(dr["OrderVolume"].ToString()).ToString("0.##"));
                            builder.Append("'}");
                        }
                        builder.Append("]");
                    }
                }
                return builder.ToString();
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return string.Empty;
            }
        }

        /// <summary>
        /// Detail rows of the promotion customer analysis, or an empty list on failure.
        /// </summary>
        public IList<PromotionCustomerAnalysis> GetPromotionCustomerDetail(PromotionCustomerDTO dto, out int iDataCount, out string strErrorInfo)
        {
            iDataCount = 0;
            strErrorInfo = string.Empty;
            IList<PromotionCustomerAnalysis> ilist = new List<PromotionCustomerAnalysis>();
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "detail";
                }
                DataSet ds = dal.GetPromotionCustomerAnalysis(dto, out iDataCount, out strErrorInfo);
                if (ds != null && ds.Tables.Count > 0)
                {
                    ilist = DataTableHelper.DataTableToList<PromotionCustomerAnalysis>(ds.Tables[0]);
                }

                return ilist;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return ilist;
            }
        }

        /// <summary>
        /// Operate defaults to "veidoo". Any exception gives an empty list.
        /// </summary>
        public IList<PromotionCustomerAnalysis> GetPromotionCustomerVeidoo(PromotionCustomerDTO dto, out string strErrorInfo)
        {
            IList<PromotionCustomerAnalysis> ilist = new List<PromotionCustomerAnalysis>();
            int iDataCount = 0;
            strErrorInfo = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "veidoo";
                }
                DataSet ds = dal.GetPromotionCustomerAnalysis(dto, out iDataCount, out strErrorInfo);
                if (ds != null && ds.Tables.Count > 0)
                {
                    ilist = DataTableHelper.DataTableToList<PromotionCustomerAnalysis>(ds.Tables[0]);
                }

                return ilist;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return ilist;
            }
        }
        /// <summary>
        /// 促销产品分析图表
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public string GetPromotionProductChart(PromotionProductDTO dto, out int iDataCount, out string strErrorInfo)
        {
            // Product-level promotion chart. name is the escaped ProductCode and y is
            // BenefitMoney.
            iDataCount = 0;
            strErrorInfo = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "chart";
                }
                DataSet ds = dal.GetPromotionProductAnalysis(dto, out iDataCount, out strErrorInfo);
                StringBuilder builder = new StringBuilder();
                if (ds != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        builder.Append("[");
                        foreach (DataRow dr in dt.Rows)
                        {
                            builder.Append((dt.Rows.IndexOf(dr) > 0) ? "," : "");
                            builder.Append("{");
                            builder.Append("name:'" + System.Web.HttpUtility.JavaScriptStringEncode(Convert.ToString(dr["ProductCode"])));
                            builder.Append("'," + "y:" + (Transform.TransDecimal(dr["BenefitMoney"].ToString())).ToString("0.##"));
                            builder.Append(",description:'");
                            // description joins the escaped ProductName, ProductMoney,
                            // BenefitMoney, ProductSalesVolume and ActivitySalesVolume with
                            // commas.
                            builder.Append(System.Web.HttpUtility.JavaScriptStringEncode(dr["ProductName"].ToString()));
                            builder.Append(",");
                            builder.Append(Transform.TransDecimal(dr["ProductMoney"].ToString()).ToString("0.##"));
                            builder.Append(",");
                            builder.Append(Transform.TransDecimal(dr["BenefitMoney"].ToString()).ToString("0.##"));
                            builder.Append(",");
                            builder.Append(Transform.TransDecimal(dr["ProductSalesVolume"].ToString()).ToString("0.##"));
                            builder.Append(",");
                            builder.Append(Transform.TransDecimal(dr["ActivitySalesVolume"].ToString()).ToString("0.##"));
                            builder.Append("'}");
                        }
                        builder.Append("]");
                    }
                }
                return builder.ToString();
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return string.Empty;
            }
        }

        /// <summary>
        /// Detail rows of the promotion product analysis, mapped from the first table.
        /// </summary>
        public IList<PromotionProductAnalysis> GetPromotionProductDetail(PromotionProductDTO dto, out int iDataCount, out string strErrorInfo)
        {
            iDataCount = 0;
            strErrorInfo = string.Empty;
            IList<PromotionProductAnalysis> ilist = new List<PromotionProductAnalysis>();
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "detail";
                }
                DataSet ds = dal.GetPromotionProductAnalysis(dto, out iDataCount, out strErrorInfo);
                if (ds != null && ds.Tables.Count > 0)
                {
                    ilist = DataTableHelper.DataTableToList<PromotionProductAnalysis>(ds.Tables[0]);
                }

                return ilist;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return ilist;
            }
        }

        /// <summary>
        /// Operate defaults to "veidoo". The DAL count is discarded.
        /// </summary>
        public IList<PromotionProductAnalysis> GetPromotionProductVeidoo(PromotionProductDTO dto, out string strErrorInfo)
        {
            IList<PromotionProductAnalysis> ilist = new List<PromotionProductAnalysis>();
            int iDataCount = 0;
            strErrorInfo = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "veidoo";
                }
                DataSet ds = dal.GetPromotionProductAnalysis(dto, out iDataCount, out strErrorInfo);
                if (ds != null && ds.Tables.Count > 0)
                {
                    ilist = DataTableHelper.DataTableToList<PromotionProductAnalysis>(ds.Tables[0]);
                }

                return ilist;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return ilist;
            }
        }
        /// <summary>
        /// 活动分析图表
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public string GetPromotionActivityChart(PromotionActivityDTO dto, out int iDataCount, out string strErrorInfo)
        {
            // Activity chart with one object per promotion. x is always '0' and y is the
            // pre-discount amount OldSumPrice.
            iDataCount = 0;
            strErrorInfo = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "chart";
                }
                DataSet ds = dal.GetPromotionActivityAnalysis(dto, out iDataCount, out strErrorInfo);
                StringBuilder builder = new StringBuilder();
                if (ds != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        builder.Append("[");
                        foreach (DataRow dr in dt.Rows)
                        {
                            builder.Append((dt.Rows.IndexOf(dr) > 0) ? "," : "");
                            builder.Append("{");
                            builder.Append("name:'" + System.Web.HttpUtility.JavaScriptStringEncode(Convert.ToString(dr["PromotionName"])));
                            builder.Append("',x:'0',y:" + (Transform.TransDecimal(dr["OldSumPrice"].ToString())).ToString("0.##"));
                            builder.Append(",description:'");
                            // description is "name,number,old amount,new amount,order count". The
                            // name is escaped, and PromotionNo and OrderNum are written as
                            // returned.
                            builder.Append(System.Web.HttpUtility.JavaScriptStringEncode(Convert.ToString(dr["PromotionName"])));//促销名称
                            builder.Append(",");
                            builder.Append(Convert.ToString(dr["PromotionNo"]));//促销编号
                            builder.Append(",");
                            builder.Append((Transform.TransDecimal(dr["OldSumPrice"].ToString())).ToString("0.##"));//折前金额
                            builder.Append(",");
                            builder.Append((Transform.TransDecimal(dr["NewSumPrice"].ToString())).ToString("0.##"));//折后金额
                            builder.Append(",");
                            builder.Append(Convert.ToString(dr["OrderNum"]));//订单数
                            builder.Append("'}");
                        }
                        builder.Append("]");
                    }
                }
                return builder.ToString();
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return string.Empty;
            }
        }

        /// <summary>
        /// Detail rows of the activity analysis as View_PromotionActivityAnalysis objects.
        /// </summary>
        public IList<View_PromotionActivityAnalysis> GetPromotionActivityDetail(PromotionActivityDTO dto, out int iDataCount, out string strErrorInfo)
        {
            iDataCount = 0;
            strErrorInfo = string.Empty;
            IList<View_PromotionActivityAnalysis> ilist = new List<View_PromotionActivityAnalysis>();
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "detail";
                }
                DataSet ds = dal.GetPromotionActivityAnalysis(dto, out iDataCount, out strErrorInfo);
                if (ds != null && ds.Tables.Count > 0)
                {
                    ilist = DataTableHelper.DataTableToList<View_PromotionActivityAnalysis>(ds.Tables[0]);
                }

                return ilist;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return ilist;
            }
        }

        /// <summary>
        /// Operate defaults to "veidoo". The DAL count is discarded.
        /// </summary>
        public IList<View_PromotionActivityAnalysis> GetPromotionActivityVeidoo(PromotionActivityDTO dto, out string strErrorInfo)
        {
            IList<View_PromotionActivityAnalysis> ilist = new List<View_PromotionActivityAnalysis>();
            int iDataCount = 0;
            strErrorInfo = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "veidoo";
                }
                DataSet ds = dal.GetPromotionActivityAnalysis(dto, out iDataCount, out strErrorInfo);
                if (ds != null && ds.Tables.Count > 0)
                {
                    ilist = DataTableHelper.DataTableToList<View_PromotionActivityAnalysis>(ds.Tables[0]);
                }

                return ilist;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return ilist;
            }
        }
        /// <summary>
        /// 活动类型分析图表
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public string GetPromotionTypeChart(PromotionTypeDTO dto, out int iDataCount, out string strErrorInfo)
        {
            // Promotion-type chart. Its y value depends on the Operate value the caller passes in.
            iDataCount = 0;
            strErrorInfo = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "chart";
                }
                DataSet ds = dal.GetPromotionTypeAnalysis(dto, out iDataCount, out strErrorInfo);
                StringBuilder builder = new StringBuilder();
                if (ds != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        builder.Append("[");
                        foreach (DataRow dr in dt.Rows)
                        {
                            // Rules 1 to 7 map to the same fixed names as GetPromotionTypeTOP.
                            // Other values give an empty name.
                            int PromotionRule = Transform.TransInt32(dr["PromotionRule"]);
                            string PromotionName = string.Empty;
                            if (PromotionRule == 1)
                            {
                                PromotionName = "商品满赠";
                            }
                            else if (PromotionRule == 2)
                            {
                                PromotionName = "商品降价";
                            }
                            else if (PromotionRule == 3)
                            {
                                PromotionName = "商品折扣";
                            }
                            else if (PromotionRule == 4)
                            {
                                PromotionName = "全场满赠";
                            }
                            else if (PromotionRule == 5)
                            {
                                PromotionName = "全场满减";
                            }
                            else if (PromotionRule == 6)
                            {
                                PromotionName = "全场满折";
                            }
                            else if (PromotionRule == 7)
                            {
                                PromotionName = "组合促销";
                            }
                            string yName = string.Empty;
                            // "chartCS" uses ActivityTypeNum, "chartDD" uses OrderNum, "chartDDJ"
                            // uses OldSumPrice and "chartKH" uses OrderCustomerNum. Any other
                            // value, including the default "chart", leaves yName empty, so y has
                            // no value.
                            if (dto.Operate == "chartCS")
                            {
                                yName = Transform.TransInt32(dr["ActivityTypeNum"].ToString()).ToString();
                            }
                            else if (dto.Operate == "chartDD")
                            {
                                yName = Transform.TransInt32(dr["OrderNum"].ToString()).ToString();
                            }
                            else if (dto.Operate == "chartDDJ")
                            {
                                yName = Transform.TransDecimal(dr["OldSumPrice"].ToString()).ToString("0.##");
                            }
                            else if (dto.Operate == "chartKH")
                            {
                                yName = Transform.TransInt32(dr["OrderCustomerNum"].ToString()).ToString();
                            }
                            builder.Append((dt.Rows.IndexOf(dr) > 0) ? "," : "");
                            builder.Append("{");
                            builder.Append("name:'");
                            builder.Append(PromotionName);
                            builder.Append("'," + "y:" + yName);
                            builder.Append(",description:'");
                            // description is "old amount,new amount,activities,customers,orders".
                            // The last three are written as returned.
                            builder.Append(Transform.TransDecimal(dr["OldSumPrice"].ToString()).ToString("0.##"));//折前金额
                            builder.Append(",");
                            builder.Append(Transform.TransDecimal(dr["NewSumPrice"].ToString()).ToString("0.##"));//折后金额
                            builder.Append(",");
                            builder.Append(dr["ActivityTypeNum"].ToString());//活动数
                            builder.Append(",");
                            builder.Append(dr["OrderCustomerNum"].ToString());//客户数
                            builder.Append(",");
                            builder.Append(dr["OrderNum"].ToString());//订单数
                            builder.Append("'}");
                        }
                        builder.Append("]");
                    }
                }
                return builder.ToString();
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return string.Empty;
            }
        }

        /// <summary>
        /// Detail rows of the type analysis as View_PromotionTypeAnalysis objects.
        /// </summary>
        public IList<View_PromotionTypeAnalysis> GetPromotionTypeDetail(PromotionTypeDTO dto, out int iDataCount, out string strErrorInfo)
        {
            iDataCount = 0;
            strErrorInfo = string.Empty;
            IList<View_PromotionTypeAnalysis> ilist = new List<View_PromotionTypeAnalysis>();
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "detail";
                }
                DataSet ds = dal.GetPromotionTypeAnalysis(dto, out iDataCount, out strErrorInfo);
                if (ds != null && ds.Tables.Count > 0)
                {
                    ilist = DataTableHelper.DataTableToList<View_PromotionTypeAnalysis>(ds.Tables[0]);
                }

                return ilist;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return ilist;
            }
        }

        /// <summary>
        /// Operate defaults to "veidoo". Any exception gives an empty list.
        /// </summary>
        public IList<View_PromotionTypeAnalysis> GetPromotionTypeVeidoo(PromotionTypeDTO dto, out string strErrorInfo)
        {
            IList<View_PromotionTypeAnalysis> ilist = new List<View_PromotionTypeAnalysis>();
            int iDataCount = 0;
            strErrorInfo = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "veidoo";
                }
                DataSet ds = dal.GetPromotionTypeAnalysis(dto, out iDataCount, out strErrorInfo);
                if (ds != null && ds.Tables.Count > 0)
                {
                    ilist = DataTableHelper.DataTableToList<View_PromotionTypeAnalysis>(ds.Tables[0]);
                }

                return ilist;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return ilist;
            }
        }
        #endregion

        #region 供应商统计
        /// <summary>
        /// Day-by-day totals of orders received by one supplier. It works like GetOrderChartData
        /// but reads supplier orders and has no customer count.
        /// </summary>
        public OrderChartBase<OrderChartReturnData> GetSupplierOrderData(string whereSql, DateTime beginTime, DateTime endTime, Guid quarazoDataId, bool isOrderByDesc, int pageIndex, int pageSize, bool isUsePage)
        {
            int _dataCount = 0;
            decimal _orderPriceCount = 0;
           
            StringBuilder _sbWheres = new StringBuilder();

            // Filters released supplier orders of supplier quarazoDataId with IsSupplyOrder 0 that
            // are not cancelled by FeedbackState. The upper bound is the day after endTime.
            _sbWheres.AppendFormat("[Release]=1 AND IsSupplyOrder=0 AND [SupplierId]='{0}' AND [FeedbackState] != {1} AND [CreateTime] BETWEEN '{2}' AND '{3}'", quarazoDataId, (int)FeedbackState.Cancel, beginTime, endTime.AddDays(1));
           
            if (!string.IsNullOrEmpty(whereSql))
            {
                _sbWheres.AppendFormat(" AND {0}", whereSql);
            }
            //获取订单列表
            List<Model.SupplierOrder> _orderList = dal.GetSupplierOrderChart(_sbWheres.ToString());
            //获取日期间隔
            TimeSpan ts = endTime.AddDays(1).Subtract(beginTime);
            List<OrderChartReturnData> _all = new List<OrderChartReturnData>();
            // One row per calendar day from beginTime through endTime, including days without
            // orders. For example, a 7-day range gives 7 rows.
            for (int i = 0; i < ts.Days; i++)
            {
                decimal _dayPriceCount = 0;
                DateTime _thTime = beginTime.AddDays(i);
                DateTime _nextTime = beginTime.AddDays(i + 1);
                // Each day's orders are taken with strict bounds from the single fetched list.
                List<Model.SupplierOrder> _thOrderList = _orderList.Where(a => a.CreateTime > _thTime && a.CreateTime < _nextTime).ToList();
                for (int j = 0; j < _thOrderList.Count; j++)
                {
                    _dayPriceCount += _thOrderList[j].NewSumPrice;
                }
                _orderPriceCount += _dayPriceCount;
                _all.Add(new OrderChartReturnData()
                {
                    DateTime = _thTime.ToString("yyyy-MM-dd"),
                    OrderCount = _thOrderList.Count,
                    OrderPrice = Math.Round(_dayPriceCount, 2)
                });
            }
            // DataSum counts day rows before paging.
            _dataCount = _all.Count;
            // yyyy-MM-dd labels sort chronologically as text.
            if (isOrderByDesc)
            {
                _all = _all.OrderByDescending(a => a.DateTime).ToList();
            }
            else
            {
                _all = _all.OrderBy(a => a.DateTime).ToList();
            }
            List<OrderChartReturnData> _newAll = new List<OrderChartReturnData>();
            // Optional 1-based page slice, for example pageIndex 3 with pageSize 10 skips 20 days.
            if (isUsePage)
            {
                _newAll = _all.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            }
            // The totals use all days. OrderCustomerSum is left at its default.
            OrderChartBase<OrderChartReturnData> _retVal = new OrderChartBase<OrderChartReturnData>()
            {
                DataSum = _dataCount,
                OrderCountSum = _all.Sum(s => s.OrderCount),
                OrderPriceSum = Math.Round(_all.Sum(s => s.OrderPrice), 2).ToString(),
                List = isUsePage ? _newAll : _all
            };
            return _retVal;
        }

        /// <summary>
        /// Per-product totals for one supplier's orders, grouped in memory like
        /// GetProductChartData.
        /// </summary>
        public ProductChartBase<ProductChartReturnData> GetSupplierProductData(string whereSql, DateTime beginTime, DateTime endTime, Guid quarazoDataId, int pageIndex, int pageSize)
        {
            productBll = new ProductDataBll(_dbName);
            decimal _productCountSum = 0;
            decimal _productPriceSum = 0;
            int _dataCount = 0;
            List<ProductChartReturnData> _all = new List<ProductChartReturnData>();
            StringBuilder _sbWheres = new StringBuilder();
            // The supplier and time columns are qualified with SupplierOrder, and the upper bound
            // is the day after endTime.
            _sbWheres.AppendFormat(" SupplierOrder.[SupplierId]='{0}' AND [FeedbackState] != {1} AND SupplierOrder.[CreateTime] BETWEEN '{2}' AND '{3}'", quarazoDataId, (int)FeedbackState.Cancel, beginTime, endTime.AddDays(1));

            if (!string.IsNullOrEmpty(whereSql))
            {
                _sbWheres.AppendFormat(" AND {0}", whereSql);
            }
            //获取订单产品列表
            List<Model.Order_product_mid> _dataList = dal.GetSupplierProductChart(_sbWheres.ToString());
            {

                #region NEW
                // Groups the fetched rows by distinct ProductId.
                List<long> productIdList = _dataList.Select(a => a.ProductId).Distinct().ToList();
                for (int i = 0; i < productIdList.Count; i++)
                {
                    List<Model.Order_product_mid> _thList = _dataList.Where(a => a.ProductId == productIdList[i]).ToList();
                    if (_thList.Count != 0)
                    {
                        decimal _productCountSum_ = 0;
                        decimal _productPriceSum_ = 0;
                        for (int j = 0; j < _thList.Count; j++)
                        {
                            _productCountSum_ += _thList[j].OrderCount;
                            // Amount is price times quantity per row. For example, 4 units at 2.5
                            // give 10.
                            _productPriceSum_ += _thList[j].Price * _thList[j].OrderCount;
                        }
                        _productCountSum += _productCountSum_;
                        _productPriceSum += _productPriceSum_;
                        // The descriptive fields come from the first row of the product. GetSpec
                        // runs once per product.
                        _all.Add(new ProductChartReturnData()
                        {
                            ProductName = _thList[0].PName,
                            ProductSpec = productBll.GetSpec(_thList[0].Id),
                            ProductCode = _thList[0].ProductCode,
                            ModelNum = _thList[0].ModelNum,
                            ProductCount = _productCountSum_,
                            ProductPrice = Math.Round(_productPriceSum_, 2),
                            ProductImage = _thList[0].ImgName,
                            ProductId = _thList[0].ProductId,
                            ProductCustomerId = _thList[0].ProductCustomerId
                        });
                    }
                }
                #endregion
                // DataSum counts products before the page slice.
                _dataCount = _all.Count;
                // Always paged. pageIndex is 1-based.
                _all = _all.OrderByDescending(a => a.ProductPrice).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
                if (_productPriceSum != 0)
                {
                    //计算总价分布
                    for (int i = 0; i < _all.Count; i++)
                    {
                        // Shares are of the total over all products, rounded to 2 places here, not
                        // 4 as in the other charts.
                        _all[i].PricePercent = Math.Round(_all[i].ProductPrice / _productPriceSum, 2);
                    }
                }
            }
            // ProductPriceSum is "0.00" when nothing was sold, otherwise rounded to 2 places.
            ProductChartBase<ProductChartReturnData> _retVal = new ProductChartBase<ProductChartReturnData>()
            {
                DataSum = _dataCount,
                ProductCountSum = Transform.DecimalToString(_productCountSum, "0"),
                ProductPriceSum = _productPriceSum != 0 ? Math.Round(_productPriceSum, 2).ToString() : "0.00",
                List = _all
            };
            return _retVal;
        }


        /// <summary>
        /// Totals of supplier orders per supplier of one owner, with one row for each supplier that
        /// has an account.
        /// </summary>
        public OrderChartBase<OrderSupplierChartReturnData> GetSupplierChartData(string whereSql, DateTime beginTime, DateTime endTime, Guid quarazoDataId, Guid supplierId, int pageIndex, int pageSize,bool isUsePage)
        {
            SupplierBll supplierBll = new SupplierBll(_dbName);
            StringBuilder _sbWheres = new StringBuilder();
            StringBuilder _sbWheresForC = new StringBuilder();
            // Supplier orders of owner quarazoDataId that are released and not cancelled by
            // FeedbackState, up to the end of endTime's day.
            _sbWheres.AppendFormat("[Release]=1 AND [ManufacturersId]='{0}' AND [FeedbackState] != {1} AND [CreateTime] BETWEEN '{2}' AND '{3}'", quarazoDataId, (int)FeedbackState.Cancel, beginTime, endTime.AddDays(1));
            // Suppliers of the same owner that are released and have a non-null Account. Only
            // these become rows.
            _sbWheresForC.AppendFormat("[Release]=1 AND [ManufacturersId]='{0}' AND Account IS NOT NULL ", quarazoDataId);
            if (supplierId != Guid.Empty)
            {
                // A single supplier narrows the orders by SupplierId and the supplier list by Id.
                _sbWheres.AppendFormat(" AND SupplierId='{0}'", supplierId);
                _sbWheresForC.AppendFormat(" AND Id='{0}'", supplierId);
            }
            if (!string.IsNullOrEmpty(whereSql))
            {
                _sbWheres.AppendFormat(" AND {0}", whereSql);
            }

            //获取订单列表
            List<Model.SupplierOrder> _orderList = dal.GetSupplierOrderChart(_sbWheres.ToString());
            //获取供应商列表
            List<Model.Supplier> supplierList = supplierBll.GetModelList(_sbWheresForC.ToString());
            int _dataCount = 0;
            decimal _orderPriceCount = 0;
            List<OrderSupplierChartReturnData> _all = new List<OrderSupplierChartReturnData>();
            // Every listed supplier gets a row, even with no orders in the range.
            for (int i = 0; i < supplierList.Count; i++)
            {
                List<Model.SupplierOrder> _thOrderList = _orderList.Where(a => a.SupplierId == supplierList[i].Id).ToList();

                // The supplier's total is rounded to 2 places before it is added to the grand
                // total, so the grand total is a sum of rounded values.
                decimal _price = Math.Round(_thOrderList.Sum(t => t.NewSumPrice), 2);
               string _supplierName = supplierList[i].SupplierName;
                decimal _orderCount = _thOrderList.Count;
                _orderPriceCount += _price;
                _all.Add(new OrderSupplierChartReturnData()
                {
                    SupplierName = _supplierName,
                    OrderCount = _orderCount,
                    OrderPrice = Math.Round(_price, 2)
                });
            }
            // DataSum counts supplier rows before paging.
            _dataCount = _all.Count;
            // Suppliers are sorted by order price, highest first.
            _all = _all.OrderByDescending(a => a.OrderPrice).ToList();
            if (isUsePage)
            {
                _all = _all.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            }
            // Shares are relative to the total of all suppliers, rounded to 4 places. A zero total
            // leaves them unset.
            if (_orderPriceCount != 0)
            {
                //计算总价分布
                for (int i = 0; i < _all.Count; i++)
                {
                    _all[i].PricePercent = Math.Round(_all[i].OrderPrice / _orderPriceCount, 4);
                }
            }
            // OrderCountSum counts all fetched orders, and OrderCustomerSum is fixed at 0.
            // OrderSupplierSum counts rows with at least one order among the rows returned, so
            // with paging it covers only the current page.
            OrderChartBase<OrderSupplierChartReturnData> _retVal = new OrderChartBase<OrderSupplierChartReturnData>()
            {
                DataSum = _dataCount,
                OrderCountSum = _orderList.Count,
                OrderCustomerSum = 0,
                OrderSupplierSum = _all.Count(t => t.OrderCount > 0),
                OrderPriceSum = Math.Round(_orderPriceCount, 2).ToString(),
                List = _all
            };
            return _retVal;
        } 
        #endregion
    }
}
