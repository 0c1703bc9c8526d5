/*
 * Business logic for coupons, built on the Coupon base class. It creates and edits coupons, moves
 * them through their states, lists the coupons a customer can claim or use, and decides which
 * coupons apply to an order and how much they take off. Filters go down as SQL WHERE fragments to
 * CouponDal, BaseDal or other Bll classes, and each of these is created inside the method that
 * needs it. List reads usually end with AdditionalListInfo, and customer-facing lists are pruned
 * by FilterAcrossCoupon. For orders, a GetOrderCouponList overload picks candidate coupons, the
 * four-argument overload evaluates them line by line, and the SetOrderCouponInfo or
 * SetUpdateOrderCouponInfo methods subtract the result from the order and split it across its
 * lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using BraveRel.Model;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model.Enum;
using System.Data.SqlClient;

namespace BraveRel.BLL
{ 
    //Coupon
	public class CouponBll : Coupon
    {
        /// <summary>
        /// Database name captured by the constructors and passed to most DAL and Bll objects
        /// created inside the methods, so they work against the same database; it is an empty
        /// string when the parameterless constructor is used.
        /// </summary>
        private string _dbName = "";

        /// <summary>
        /// Coupon data access, created once by each constructor and used by most methods;
        /// GetCrossLevelCouponOrderData and GetCouponList replace it with a new instance, and later
        /// calls on this object then use that instance.
        /// </summary>
        private CouponDal couponDal = null;
        /// <summary>
        /// These helpers stay null until a method needs one; each method assigns a new instance
        /// immediately before using it, so no value here is relied on from one call to the next.
        /// </summary>
        private BaseDal baseDal = null;
        private CouponRecordBll couponrecordBll = null;
        private CouponPopupRecordBll couponpopuprecordBll = null;
        private CustomerDataBll customerBll = null;
        private ProductDataBll productBll = null;
        private OrderDataBll orderBll = null;
        private OrderDetailBll orderdetailBll = null;
        private ProductCategoryDataBll productCategoryDataBll = null;
        private SalesPresellBll salesPresellBll = null;

        /// <summary>
        /// Leaves the database name empty, and every helper created later with _dbName receives
        /// that empty name.
        /// </summary>
        public CouponBll()
        {
            _dbName = "";

            couponDal = new CouponDal();
        }

        /// <summary>
        /// Passes the database name both to the Coupon base and to CouponDal, so base reads such as
        /// GetModel and GetList and the DAL calls here target the same database.
        /// </summary>
        public CouponBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;

            couponDal = new CouponDal(dbName);
        }

        /// <summary>
        /// 根据生效时间结束时间自动更新优惠券状态为失效
        /// </summary>
        /// <returns>成功返回true，否则返回false</returns>
        public bool UpdateState()
        {
            // The DAL receives null for its only argument; which coupons change, and how, is
            // decided inside CouponDal.UpdateState.
            return couponDal.UpdateState(null);
        }

        /// <summary>
        /// couponIds is handed to the DAL as the caller's raw string, without parsing or validation
        /// here.
        /// </summary>
        public int GetCustomerCanLeadQty(Guid quarazoDataId, Guid customerId,string couponIds)
        {
            return couponDal.GetCustomerCanLeadQty(quarazoDataId, customerId, couponIds);
        }

        /// <summary>
        /// The single record is wrapped in a one-item list so that the list-based
        /// AdditionalListInfo can fill StateName, TypeName, the date strings and CouponRuleDesc.
        /// When the base returns null, null is returned without that step.
        /// </summary>
        public override Model.Coupon GetModel(long couponId)
        {
            List<Model.Coupon> orderlist = new List<Model.Coupon>();
            Model.Coupon orderItem = base.GetModel(couponId);
            if (orderItem == null)
            {
                return orderItem;
            }
            orderlist.Add(orderItem);
            AdditionalListInfo(orderlist);
            return orderlist[0];
        }

        /// <summary>
        /// Returns the coupon with its display fields, plus CustomerList and ProductList loaded
        /// from the comma-separated CustomerIds and ProductIds. Either list is left as the model
        /// has it when its id string is empty, and null is returned when the coupon does not exist.
        /// </summary>
        public Model.Coupon GetCouponInfoModel(Guid affidataId, bool isAgency, long couponId)
        {
            Model.Coupon couponModel = GetModel(couponId);
            if (couponModel != null)
            {
                if (!string.IsNullOrEmpty(couponModel.CustomerIds))
                {
                    customerBll = new CustomerDataBll(_dbName);
                    // Each entry is trimmed and parsed as a Guid. Entries that fail to parse are
                    // dropped, and so is the empty Guid, and the rest are single-quoted for the IN
                    // clause. Two valid Guids and one bad token give an IN list of the two quoted
                    // Guids; if nothing survives, no customer query is made.
                    string customerIds = string.Join(",", couponModel.CustomerIds.Split(',')
                        .Select(id => { Guid g; return Guid.TryParse(id.Trim(), out g) ? g : Guid.Empty; })
                        .Where(g => g != Guid.Empty)
                        .Select(g => "'" + g.ToString() + "'"));
                    if (!string.IsNullOrEmpty(customerIds))
                    {
                        couponModel.CustomerList = customerBll.GetListCustomerModelByView(string.Format(" Id in({0})", customerIds));
                    }
                }
                if (!string.IsNullOrEmpty(couponModel.ProductIds))
                {
                    productBll = new ProductDataBll(_dbName);

                    StringBuilder swhere = new StringBuilder();
                    int total = 0;
                    // The page size is the raw number of comma-separated entries, invalid ones
                    // included, so page 1 of that size can hold every product the id list can
                    // match. The total returned through the out parameter is not used.
                    int pageSum = couponModel.ProductIds.Split(',').Length;
                    // Only entries that Transform.TransInt64 turns into positive numbers are kept,
                    // so "12, -4, 30" gives "12,30". When none remain, "-1" is used so that the IN
                    // clause is never empty.
                    string productIds = string.Join(",", couponModel.ProductIds.Split(',').Select(id => Transform.TransInt64(id.Trim())).Where(id => id > 0));
                    if (string.IsNullOrEmpty(productIds))
                    {
                        productIds = "-1";
                    }
                    swhere.AppendFormat(" Id in({0})", productIds);
                    // For an agency caller the query is also limited to products whose
                    // ManufacturersId is affidataId and goes through the agency view; otherwise
                    // the ordinary view is used with the same id filter. affidataId fills both of
                    // the first two Guid arguments in either call.
                    if (isAgency)
                    {
                        swhere.AppendFormat(" AND [ManufacturersId]='{0}'", affidataId);
                        couponModel.ProductList = productBll.GetListFromViewForAgency(affidataId, affidataId, false, "", false, "", "", "", Guid.Empty, swhere.ToString(), "", pageSum, 1, out total, false);
                    }
                    else
                    {
                        couponModel.ProductList = productBll.GetListFromView(affidataId, affidataId, "", false, "", "", "", false, Guid.Empty, swhere.ToString(), "", pageSum, 1, out total, false);
                    }
                    
                }
            }
            return couponModel;
        }

        /// <summary>
        /// 获取列表数据
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public override List<Model.Coupon> GetModelList(string strWhere)
        {
            // strWhere is a raw SQL condition handed to base.GetList. Each row is converted and
            // then given the display fields from AdditionalListInfo.
            DataTable dt = base.GetList(strWhere);
            List<Model.Coupon> model = DataTableToList(dt);
            AdditionalListInfo(model);
            return model;
        }

        /// <summary>
        /// 添加或修改优惠券
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public ReturnData AddOrUpdate(Model.Coupon item)
        {
            // Inserts or updates by the id the caller supplies: item.Id must already be positive,
            // and whether a row with that id exists decides between Add and Update. The result
            // carries only success, or the message from CheckCoupon; a DAL failure comes back as
            // Result false with no message.
            bool ret = true;
            bool IsUpdate = true;
            bool isEditOpen = false;

            ReturnData ret2 = new ReturnData() { Result = ret };

            if (item == null || item.Id <= 0)
            {
                return new ReturnData() { Result = false, Message = "信息不能为空" };
            }

            Model.Coupon model = couponDal.GetModel(item.Id);

            // New coupon: codes are numbered per manufacturer, Type and ApplyTo. The newest such
            // coupon by CreateTime is read and the second dash-separated part of its CouponCode is
            // parsed, so a latest code ending in "-7" leads to "-8" after the type code from
            // GetTypeCode. With no earlier coupon, or a code without a dash, the count starts at
            // 1. New rows start with State 0 and Release true.
            if (model == null || model.Id <= 0)
            {
                IsUpdate = false;
                int count = 0;
                IList<Model.Coupon> list = this.GetModelList(1, " * ", string.Format(" ManufacturersId='{0}' and Type={1} and ApplyTo={2}", item.ManufacturersId, item.Type, item.ApplyTo), " CreateTime Desc");
                if (list != null && list.Count > 0)
                {
                    string[] arr = list[0].CouponCode.Split('-');
                    if (arr.Length > 1)
                    {
                        count = Transform.TransInt32(arr[1]);
                    }
                }
                count = count + 1;
                model = new Model.Coupon
                {
                    Id = item.Id,
                    CouponCode = GetTypeCode(item.Type) + "-" + count.ToString(),
                    ManufacturersId = item.ManufacturersId,
                    Creater = item.Creater,
                    CreateTime = DateTime.Now,
                    Type = item.Type,
                    ApplyTo = item.ApplyTo,
                    State = 0,
                    Release = true
                };
            }
            else
            {
                // For an existing coupon, State 1 selects a limited edit in which only TotalQty is
                // copied from the input; any other state copies every editable field. On update,
                // the code, type, ApplyTo, manufacturer, creator, creation time and state are
                // never taken from the input.
                isEditOpen = model.State == 1;
            }

            if (isEditOpen)
            {
                model.TotalQty = item.TotalQty;
            }
            else
            {
                model.CouponName = item.CouponName;
                model.NominalValue = item.NominalValue;
                model.Discount = item.Discount;
                model.Threshold = item.Threshold;
                model.EffectiveTimeBegin = item.EffectiveTimeBegin;
                // The end is moved to one second before the following day, so an end at midnight
                // becomes 23:59:59 on the same day and the whole last day lies inside the window.
                // GetOrderCouponList compares DateTime.Now against this stored value. A time part
                // in the input is kept and shifted the same way.
                model.EffectiveTimeEnd = item.EffectiveTimeEnd.AddDays(1).AddSeconds(-1);
                model.IsAllowOverlayCoupon = item.IsAllowOverlayCoupon;
                model.IsAllowOverlaySales = item.IsAllowOverlaySales;
                model.IsAllowNewUser = item.IsAllowNewUser;
                model.TotalQty = item.TotalQty;
                model.MaxQty = item.MaxQty;
                model.PutTimeBegin = item.PutTimeBegin;
                model.PutTimeEnd = item.PutTimeEnd;
                model.PutType = item.PutType;
                model.IsPopup = item.IsPopup;
                model.IsCusOpen = item.IsCusOpen;
                // Null level, area, customer, category, brand, label and product lists are stored
                // as empty strings rather than null. AgencyIds and CustomerScope are copied
                // exactly as given.
                model.LevelIds = item.LevelIds ?? "";
                model.AttributionAreaIds = item.AttributionAreaIds ?? "";
                model.CustomerIds = item.CustomerIds ?? "";
                model.IsProductOpen = item.IsProductOpen;
                model.CategoryIds = item.CategoryIds ?? "";
                model.BrandIds = item.BrandIds ?? "";
                model.LabelIds = item.LabelIds ?? "";
                model.ProductIds = item.ProductIds ?? "";
                model.IsAcross = item.IsAcross;
                model.IsAcrossAllowOverlaySales = item.IsAcrossAllowOverlaySales;
                model.IsOnlinePayment = item.IsOnlinePayment;
                model.AgencyIds = item.AgencyIds;
                model.CustomerScope = item.CustomerScope; //跨界券消费者范围;
                model.IsProductOpen = item.IsProductOpen;

            }
            // Modifier and UpdateTime are set for new coupons and for both kinds of edit.
            model.Modifier = item.Modifier;
            model.UpdateTime = DateTime.Now;

            // Validation runs on the merged model, so a started coupon is checked with its stored
            // State and the new TotalQty. Nothing is written when the check fails.
            var returnData = CheckCoupon(model);

            if (returnData.Result == false)
            {
                return new ReturnData() { Result = false, Message = returnData.Message };
            }

            // IsUpdate is false only when no row with this id was found above.
            if (IsUpdate)
            {
                ret = couponDal.Update(model);
            }
            else
            {
                ret = couponDal.Add(model);
            }
            ret2.Result = ret;
            return ret2;
        }

        /// <summary>
        /// Claiming is ended only for a coupon that passes IsAllowEnd. A single SET fragment sets
        /// State to Enum_CouponState.End and PutTimeEnd to the current time. A missing coupon or
        /// any other state returns false without writing.
        /// </summary>
        public bool CouponEnd(long couponId)
        {
            Model.Coupon item = GetModel(couponId);
            if (item == null || item.Id <= 0 || !IsAllowEnd(item.State))
            {
                return false;
            }
            return couponDal.Update(string.Format(" State={0},PutTimeEnd='{1}'", (int)Enum_CouponState.End, DateTime.Now), string.Format(" Id={0}", couponId));
        }

        /// <summary>
        /// 取消优惠券
        /// </summary>
        /// <param name="couponId"></param>
        /// <returns></returns>
        public bool CouponCancle(long couponId)
        {
            Model.Coupon item = GetModel(couponId);
            // Only a coupon already in Enum_CouponState.End can be cancelled; a missing coupon and
            // every other state return false before CouponDal.CouponCancle is called.
            if (item == null || item.Id <= 0 || item.State != (int)Enum_CouponState.End)
            {
                return false;
            }
            return couponDal.CouponCancle(couponId);
        }

        /// <summary>
        /// 删除优惠券
        /// </summary>
        /// <param name="couponId"></param>
        /// <returns></returns>
        public bool CouponDelete(long couponId)
        {
            Model.Coupon item = GetModel(couponId);
            // Deletion is allowed only in Enum_CouponState.未开始; in any other state, or when the
            // coupon does not exist, nothing is deleted and false is returned.
            if (item == null || item.State != (int)Enum_CouponState.未开始)
            {
                return false;
            }
            return couponDal.Delete(couponId);
        }

        public DataTable GetCouponData(Guid affidataId, long couponId)
        {
            return couponDal.GetCouponData(affidataId, couponId);
        }

        /// <summary>
        /// 是否允许更新相关信息
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool IsAllowUpdate(Model.Coupon item)
        {
            // item must not be null; its State is passed to the overload below.
            return IsAllowUpdate(item.State);
        }

        public bool IsAllowUpdate(int couponState)
        {
            // Editing is allowed in exactly two states, Enum_CouponState.未开始 and 已开始. CheckCoupon,
            // and through it AddOrUpdate, relies on this.
            return (couponState == (int)Enum_CouponState.未开始 || couponState == (int)Enum_CouponState.已开始);
        }

        /// <summary>
        /// 是否允许结束领用
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool IsAllowEnd(Model.Coupon item)
        {
            return IsAllowEnd(item.State);
        }

        public bool IsAllowEnd(int couponState)
        {
            // Only Enum_CouponState.已开始 may be ended; CouponEnd uses this check.
            return (couponState == (int)Enum_CouponState.已开始);
        }

        /// <summary>
        /// 获取优惠券状态名称
        /// </summary>
        /// <param name="couponState"></param>
        /// <returns></returns>
        public string GetStateName(int couponState)
        {
            string name = "";
            // Looks the state up in the list built from CouponStateEnum. The loop does not stop at
            // a match, so if several entries share a value the last one wins; an unknown state
            // gives an empty string.
            foreach (EnumberEntity enu in EnumData.EnumToList<CouponStateEnum>())
            {
                if (couponState == enu.EnumValue)
                {
                    name = enu.Desction;
                }
            }

            return name;
        }

        /// <summary>
        /// 获取优惠券优惠类型名称
        /// </summary>
        /// <param name="couponType"></param>
        /// <returns></returns>
        public string GetTypeName(int couponType)
        {
            string name = "";
            // Same lookup as GetStateName, over CouponTypeEnum, returning the description; an
            // unknown type gives an empty string.
            foreach (EnumberEntity enu in EnumData.EnumToList<CouponTypeEnum>())
            {
                if (couponType == enu.EnumValue)
                {
                    name = enu.Desction;
                }
            }

            return name;
        }

        /// <summary>
        /// 获取优惠券优惠类型对应的代码
        /// </summary>
        /// <param name="couponType"></param>
        /// <returns></returns>
        public string GetTypeCode(int couponType)
        {
            // Returns the Code of the matching CouponTypeEnum entry. AddOrUpdate uses it as the
            // prefix of new coupon codes, so an unknown type gives a code that starts with the
            // dash.
            string name = "";
            foreach (EnumberEntity enu in EnumData.EnumToList<CouponTypeEnum>())
            {
                if (couponType == enu.EnumValue)
                {
                    name = enu.Code;
                }
            }

            return name;
        }

        /// <summary>
        /// 判断优惠券类型是否有效
        /// </summary>
        /// <param name="couponType"></param>
        /// <returns></returns>
        public bool IsValidType(int couponType)
        {
            // True when couponType equals the value of any CouponTypeEnum entry.
            bool ret = false;
            foreach (EnumberEntity enu in EnumData.EnumToList<CouponTypeEnum>())
            {
                if (couponType == enu.EnumValue)
                {
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// Paged read through CouponDal.GetList; Counts is the total reported by the DAL, and the
        /// rows of the returned page get display fields.
        /// </summary>
        public override List<Model.Coupon> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = couponDal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<Model.Coupon> model = DataTableToList(dt);
            AdditionalListInfo(model);
            return model;
        }

        /// <summary>
        /// 获取消费者可领取优惠券的列表
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <param name="productId"></param>
        /// <param name="wheres"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public IList<Model.Coupon> GetCustomerCouponList(Guid quarazoDataId, Guid customerId, long productId, string wheres, string orderBy,
            int pageSize, int pageIndex, out int Counts)
        {
            // Rows come from CouponDal.GetCustomerCouponList for this customer, optionally tied to
            // productId, and are mapped by DataTableHelper. Only display fields are added here, so
            // callers that need the customer-scope rules call FilterAcrossCoupon themselves.
            IList<Model.Coupon> model = DataTableHelper.DataTableToList<Model.Coupon>(couponDal.GetCustomerCouponList(quarazoDataId, customerId, productId, wheres, orderBy,
                 pageSize, pageIndex, out Counts));
            AdditionalListInfo(model);
            return model;
        }

        /// <summary>
        /// Coupons the customer can still claim or use, narrowed in memory to those that apply to
        /// at least one of the given products. When no product id is valid, only the SQL conditions
        /// and FilterAcrossCoupon apply.
        /// </summary>
        public IList<Model.Coupon> GetProductCouponList(Guid quarazoDataId, Guid customerId, string productIds, string strWhere, string orderBy,
            int pageSize, int pageIndex, out int Counts)
        {
            baseDal = new BaseDal(_dbName);
            string ids = "";
            // Each raw entry with a positive TransInt64 value is kept as written and followed by a
            // comma, then "-1" closes the list, so "5,-2,9" gives "5,9,-1". Input with no positive
            // entry leaves ids empty, which turns off the product filter below.
            foreach (string id in productIds.Split(','))
            {
                if (Transform.TransInt64(id) > 0)
                {
                    ids = ids + id + ",";
                }
            }
            ids = string.IsNullOrWhiteSpace(ids) ? "" : ids + "-1";

            // Appended to any caller condition with " and ": rows need NoUseQty > 0 or LeadQty =
            // 0, and also TotalLeadQty < TotalQty or LeadQty > 0. These columns come from the
            // DAL's customer coupon query.
            string str1 = string.Format(@" (NoUseQty > 0  or LeadQty =0) and (TotalLeadQty < TotalQty or LeadQty > 0)");
            strWhere = strWhere + (string.IsNullOrEmpty(strWhere) ? "" : " and ") + str1;

            // productId 0 is passed so the database does not filter by product; product matching
            // is done in memory below. Counts keeps the DAL's figure and does not reflect coupons
            // removed afterwards.
            IList<Model.Coupon> couponList = GetCustomerCouponList(quarazoDataId, customerId, 0, strWhere, orderBy, pageSize, pageIndex, out Counts);

            //去掉商品限制使用的优惠券
            if (!string.IsNullOrWhiteSpace(ids))
            {
                productBll = new ProductDataBll(_dbName);
                IList<Model.ProductData> proModelList = productBll.GetModelList(string.Format(" Id in({0})", ids)) ?? new List<Model.ProductData>();
                bool checkFlag = false;
                // The loop walks a copy so that coupons can be removed from couponList during it.
                // A coupon stays when IsProductCoupon accepts at least one loaded product. An
                // IsAcross coupon also needs at least one loaded product whose CustomerId equals
                // its ManufacturersId, and that test looks at all loaded products, not only the
                // one that matched.
                foreach (Model.Coupon item in couponList.ToList())
                {
                    checkFlag = false;
                    foreach (Model.ProductData productModel in proModelList)
                    {
                        if (IsProductCoupon(productModel, item))
                        {
                            checkFlag = true;
                            break;
                        }
                    }
                    if (checkFlag && item.IsAcross)
                    {
                        //跨界券必须为自营店铺商品
                        if (proModelList.Count(c => c.CustomerId == c.ManufacturersId) < 1)
                        {
                            checkFlag = false;
                        }
                    }
                    if (!checkFlag)
                    {
                        couponList.Remove(item);
                    }

                }
                
            }
            FilterAcrossCoupon(couponList, customerId);
            return couponList;
        }

        /// <summary>
        /// 获取消费者领取优惠券列表
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="customerId"></param>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public IList<Model.Coupon> GetCustomerLeadCouponList(Guid affidataId, Guid customerId, string strWhere, string orderBy,
            int pageSize, int pageIndex, out int Counts)
        {
            baseDal = new BaseDal(_dbName);
            // Coupons open for claiming: PutType 0, state Enum_CouponState.已开始, and either
            // TotalLeadQty < TotalQty or LeadQty > 0. After FilterAcrossCoupon, Counts is
            // overwritten with the size of the returned page, so it no longer carries the DAL's
            // total.
            string str1 = string.Format(" PutType=0 and (TotalLeadQty < TotalQty or LeadQty > 0) and State={0}", (int)Enum_CouponState.已开始);
            strWhere = strWhere + (string.IsNullOrEmpty(strWhere) ? "" : " and ") + str1;

            IList<Model.Coupon> couponList = GetCustomerCouponList(affidataId, customerId, 0, strWhere, orderBy, pageSize, pageIndex, out Counts);
            FilterAcrossCoupon(couponList, customerId);
            Counts = couponList.Count;
            return couponList;

        }

        /// <summary>
        /// 获取商家自动端上的优惠券
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <param name="popupSource"></param>
        /// <returns></returns>
        public IList<Model.Coupon> GetAutoPopupCouponList(Guid quarazoDataId, Guid customerId, int popupSource)
        {
            string strWhere = "";
            // Started coupons with PutType 1, returned straight from the DAL mapping without
            // AdditionalListInfo or FilterAcrossCoupon. Any exception goes to
            // ExceptionHandler.HandleException and the method returns null, so callers must handle
            // a null list.
            strWhere = string.Format(" state={0} and PutType=1 ", (int)Enum_CouponState.已开始);
            try
            {
                return DataTableHelper.DataTableToList<Model.Coupon>(couponDal.GetPopupCouponList(quarazoDataId, customerId, strWhere, "", popupSource));
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return null;
        }

        /// <summary>
        /// Started coupons for the popup source, pruned by FilterAcrossCoupon and given display
        /// fields. For those with PutType Enum_CouponPutType.自动端上, LeadQty is then raised by one
        /// for each CouponRecord this customer has for that coupon, so a coupon read with LeadQty 0
        /// and two records ends with 2.
        /// </summary>
        public IList<Model.Coupon> GetPopupCouponList(Guid quarazoDataId, Guid customerId, int popupSource)
        {
            string strWhere = "";
            strWhere = string.Format(" state={0}", (int)Enum_CouponState.已开始);

            IList<Model.Coupon> couponList = DataTableHelper.DataTableToList<Model.Coupon>(couponDal.GetPopupCouponList(quarazoDataId, customerId, strWhere, "", popupSource));
            FilterAcrossCoupon(couponList, customerId);
            AdditionalListInfo(couponList);
            List<Model.Coupon> poList = couponList.Where(l => l.PutType == (int)Enum_CouponPutType.自动端上).ToList();
            if (poList != null && poList.Count > 0)
            {
                couponrecordBll = new CouponRecordBll(_dbName);
                string couponIds = "";
                // IdStr values are joined with trailing commas and closed by "-1", for example
                // "12,15,-1", so the IN list never ends in a comma.
                poList.ForEach(c => couponIds = couponIds + c.IdStr + ",");
                couponIds += "-1";

                Model.Coupon couponModel = null;
                foreach (Model.CouponRecord recordModel in couponrecordBll.GetModelList(string.Format(" CustomerId='{0}' and  CouponId in({1})", customerId, couponIds)))
                {
                    couponModel = couponList.Where(c => c.Id == recordModel.CouponId).FirstOrDefault();
                    if (couponModel != null)
                    {
                        couponModel.LeadQty = couponModel.LeadQty + 1;
                    }
                }
            }
            return couponList;
        }

        /// <summary>
        /// Removes IsAcross coupons whose CustomerScope does not cover the customer; other coupons
        /// are never removed. Two lookups are made first, and only for a non-empty list: whether
        /// the customer's level has LevelCode 'distribution' and belongs to the customer's
        /// ParentId, and the customer's AccountType, which is 0 when no row is found.
        /// </summary>
        public void FilterAcrossCoupon(IList<Model.Coupon> list, Guid customerId)
        {
            baseDal = new BaseDal(_dbName);
            if (list.Count > 0)
            {
                bool isAgentMember = baseDal.Exists(string.Format(@"select count(0) from CustomerData u where exists(select * from LevelData ld where ld.Id = u.LevelId and ld.LevelCode='distribution' AND ld.ManufacturersId=u.ParentId ) and Id = '{0}'", customerId));

                object obj = baseDal.GetSingle(string.Format(@"select AccountType from CustomerData where Id = '{0}'", customerId));
                int AccountType = int.Parse(obj == null ? "0" : obj.ToString());
                foreach (Model.Coupon item in list.ToList())
                {
                    // A scope of "all" or an empty scope keeps the coupon. Otherwise exactly one
                    // branch applies: a distribution member is kept only if the scope contains
                    // "1"; failing that, a Masses account only if it contains "3"; failing that, a
                    // DayMember or Ordinary account only if it contains "2"; anything else is
                    // removed. Contains is a substring test, so a scope such as "1,3" serves both
                    // of the first two groups.
                    if (item.IsAcross)
                    {
                        //所有商品指定类型
                        if (!item.IsProductOpen)
                        {
                            // Mutates the coupon: an across coupon without a product restriction
                            // becomes restricted when IsProprietary is positive, and the change
                            // stays on the object returned to the caller.
                            item.IsProductOpen = item.IsProprietary > 0;
                        }

                        if (item.CustomerScope == "all" || item.CustomerScope.IsNullOrEmpty())
                        {
                            continue;
                        }
                        else
                        {
                            if (isAgentMember)
                            { 
                                if (item.CustomerScope.Contains("1"))
                                {
                                    continue;
                                }
                            }
                            else if (AccountType == (int)AccountTypeEnum.Masses && item.CustomerScope.Contains("3"))
                            {
                                continue;
                            }
                            else
                            {
                                if ((AccountType == (int)AccountTypeEnum.DayMember ||
                                AccountType == (int)AccountTypeEnum.Ordinary) && item.CustomerScope.Contains("2"))
                                {
                                    continue;
                                }
                            }
                           
                        }
                        list.Remove(item);
                    }
                }
            }
        }

        /// <summary>
        /// 获取商品可用的优惠券列表
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public IList<Model.Coupon> GetProductCouponList(Guid quarazoDataId, Guid customerId, long productId)
        {
            // Started coupons tied to one product by the DAL, requested with page size and index 0
            // and with the count discarded. Display fields are added, but FilterAcrossCoupon is
            // not applied.
            int Counts = 0;

            string strWhere = "";
            strWhere = string.Format(" state={0}", (int)Enum_CouponState.已开始);

            IList<Model.Coupon> couponList = DataTableHelper.DataTableToList<Model.Coupon>(couponDal.GetCustomerCouponList(quarazoDataId, customerId, productId, strWhere, "", 0,
                   0, out Counts));
            AdditionalListInfo(couponList);
            return couponList;
        }

        /// <summary>
        /// 获取消费者可以领取的优惠券的数量
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public int GetNoLeadQty(Guid quarazoDataId, Guid customerId)
        {
            // Both counts come straight from CouponDal and are not filtered or adjusted here.
            return couponDal.GetNoLeadQty(quarazoDataId, customerId);
        }

        /// <summary>
        /// 获取消费者已领取的优惠券的数量
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public int GetLeadQty(Guid quarazoDataId, Guid customerId)
        {
            return couponDal.GetLeadQty(quarazoDataId, customerId);
        }

        /// <summary>
        /// 保存已弹出优惠券或比弹出优惠券
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <param name="popupSource"></param>
        /// <param name="couponIds"></param>
        /// <returns></returns>
        public bool SetPopupedCoupons(Guid quarazoDataId, Guid customerId, int popupSource, string[] couponIds)
        {
            // Records that the listed coupons were shown to the customer. Ids are parsed with
            // TransInt64 and only positive ones are kept; an empty array, or one with no valid id,
            // returns false without touching the database. One CouponPopupRecord with the current
            // time is added for each coupon found, ids without a coupon are skipped, and the
            // result is true if at least one insert succeeded.
            if (couponIds == null || couponIds.Length == 0)
            {
                return false;
            }

            string ids = string.Join(",", couponIds.Select(id => Transform.TransInt64(id)).Where(id => id > 0));
            if (string.IsNullOrEmpty(ids))
            {
                return false;
            }

            couponpopuprecordBll = new CouponPopupRecordBll(_dbName);
            List<Model.Coupon> couponList = GetModelList(" Id in (" + ids + ")");

            bool ret = false;
            foreach (Model.Coupon item in couponList)
            {
                if (couponpopuprecordBll.Add(
                    new Model.CouponPopupRecord()
                    {
                        ManufacturersId = item.ManufacturersId,
                        CustomerId = customerId,
                        PopupSource = popupSource,
                        CouponId = item.Id,
                        PopupTime = DateTime.Now
                    }))
                {
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// 判断优惠券是否与商品相关
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="couponModel"></param>
        /// <returns></returns>
        public bool IsProductCoupon(long productId, Model.Coupon couponModel)
        {
            // Loads the product and applies the model overload, which returns false when the
            // loaded product is null or has no positive Id.
            productBll = new ProductDataBll(_dbName);
            return IsProductCoupon(productBll.GetModel(productId), couponModel);
        }

        /// <summary>
        /// 判断优惠券是否与商品相关
        /// </summary>
        /// <returns></returns>
        public bool IsProductCoupon(Model.ProductData productModel, Model.Coupon couponModel)
        {
            productCategoryDataBll = new ProductCategoryDataBll(_dbName);

            bool isRetTrue = false;
            // A missing product or coupon, or a non-positive id on either, gives false before any
            // list is examined.
            if (productModel == null || productModel.Id <= 0 || couponModel == null || couponModel.Id <= 0)
            {
                return false;
            }
            // A coupon without a product restriction applies to every product.
            if (!couponModel.IsProductOpen)
            {
                isRetTrue = true;
            }
            else
            {
                // The four id lists are trimmed, and null becomes "". The coupon applies when any
                // one rule matches: CategoryIds is "all" or CheckProductCategoryIds accepts
                // MultipleCategoryId; BrandIds is "all" or holds BrandIdStr; LabelIds is "all" or
                // holds LabelIdStr; or ProductIds holds IdStr. ProductIds has no "all" form.
                // Entries are compared after trimming, so BrandIds "3, 8" matches a BrandIdStr of
                // "8".
                string cids = string.IsNullOrEmpty(couponModel.CategoryIds) ? "" : couponModel.CategoryIds.Trim();
                string bids = string.IsNullOrEmpty(couponModel.BrandIds) ? "" : couponModel.BrandIds.Trim();
                string lids = string.IsNullOrEmpty(couponModel.LabelIds) ? "" : couponModel.LabelIds.Trim();
                string pids = string.IsNullOrEmpty(couponModel.ProductIds) ? "" : couponModel.ProductIds.Trim();
                //多类别适用
                bool checkProCat = productCategoryDataBll.CheckProductCategoryIds(cids, productModel.MultipleCategoryId);
                // When the product's brand or label id is not positive, the literal text "BrandId"
                // or "LabelId" is compared instead. Such a product then matches those lists only
                // through "all" or through an entry with exactly that text.
                if ("all".Equals(cids)
        || checkProCat
        || "all".Equals(bids)
        || bids.Split(',').Select(s => s.Trim()).Contains(productModel.BrandId <= 0 ? "BrandId" : productModel.BrandIdStr)
        || "all".Equals(lids)
        || lids.Split(',').Select(s => s.Trim()).Contains(productModel.LabelId <= 0 ? "LabelId" : productModel.LabelIdStr)
        || pids.Split(',').Select(s => s.Trim()).Contains((productModel.Id <= 0 ? "ProductId" : productModel.IdStr)))
                {
                    isRetTrue = true;
                }
            }
            return isRetTrue;
        }

        /// <summary>
        /// 领取优惠券
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <param name="couponId"></param>
        /// <returns></returns>
        public int LeadCoupons(Guid quarazoDataId, Guid customerId, long couponId)
        {
            // A single claim is handled entirely by CouponDal.LeadCoupons, and its integer result
            // is returned unchanged.
            return couponDal.LeadCoupons(quarazoDataId, customerId, couponId);
        }

        /// <summary>
        /// Claims each coupon in turn and returns one summary per positive id, in input order;
        /// invalid ids produce no entry. Each summary holds the id, the coupon's PutType (0 when it
        /// cannot be loaded), the DAL's claim result as LeadQty, and the customer's record count
        /// for that coupon as AlreadyLeadQty, read after the claim call. A null or empty array
        /// returns an empty list.
        /// </summary>
        public IList<Model.Coupon> LeadCoupons(Guid quarazoDataId, Guid customerId, string[] couponIds)
        {
            IList<Model.Coupon> retCouponModelList = new List<Model.Coupon>();

            if (couponIds == null || couponIds.Length == 0)
            {
                return retCouponModelList;
            }

            couponrecordBll = new CouponRecordBll(_dbName);

            long couponId = 0;

            int leadQty = 0;
            int alreadyLeadQty = 0;
            Model.Coupon couponModel = null;
            for (int i = 0; i < couponIds.Length; i++)
            {
                couponId = Transform.TransInt64(couponIds[i]);
                if (couponId > 0)
                {
                    // The model is read only to supply PutType, and the claim is attempted even
                    // when the coupon could not be loaded.
                    couponModel = GetModel(couponId);

                    leadQty = couponDal.LeadCoupons(quarazoDataId, customerId, couponId);

                    alreadyLeadQty = couponrecordBll.LeadCouponQty(customerId, couponId);

                    retCouponModelList.Add(new Model.Coupon() { Id = couponId, PutType = couponModel == null ? 0 : couponModel.PutType, LeadQty = leadQty, AlreadyLeadQty = alreadyLeadQty });
                }
            }
            return retCouponModelList;
        }

        /// <summary>
        /// 附加列表额外信息
        /// </summary>
        /// <param name="couponList"></param>
        public void AdditionalListInfo(IList<Model.Coupon> couponList)
        {
            // A null list is ignored. Dates use Transform's ShortTime format, and numbers in the
            // rule text use Transform.DecimalToString. A positive Threshold adds the "满…元" prefix,
            // and NominalValue takes precedence over Discount. Threshold 0 with NominalValue 20
            // gives "立减" and 20; Threshold 100 with Discount 9 gives "满", 100, "元打", 9, "折". With
            // neither value positive, only the prefix remains, or an empty text when Threshold is
            // 0.
            if (couponList != null)
            {
                foreach (var item in couponList)
                {
                    item.StateName = GetStateName(item.State);
                    item.TypeName = GetTypeName(item.Type);
                    item.PutTimeBeginStr = Transform.TimeToString(item.PutTimeBegin, TimeTransCategory.ShortTime);
                    item.PutTimeEndStr = Transform.TimeToString(item.PutTimeEnd, TimeTransCategory.ShortTime);
                    item.EffectiveTimeBeginStr = Transform.TimeToString(item.EffectiveTimeBegin, TimeTransCategory.ShortTime);
                    item.EffectiveTimeEndStr = Transform.TimeToString(item.EffectiveTimeEnd, TimeTransCategory.ShortTime);
                    item.CouponRuleDesc = item.Threshold <= 0M ? (item.NominalValue > 0 ? ("立减" + Transform.DecimalToString(item.NominalValue)) :
                            (item.Discount > 0 ? (Transform.DecimalToString(item.Discount) + "折") : "")) :
                            ("满" + Transform.DecimalToString(item.Threshold) + "元" + (item.NominalValue > 0 ? ("减" + Transform.DecimalToString(item.NominalValue)) :
                            (item.Discount > 0 ? ("打" + Transform.DecimalToString(item.Discount) + "折") : "")));
                }
            }
        }

        /// <summary>
        /// 获取订单可用的优惠券列表
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="orderModel"></param>
        /// <param name="orderProList"></param>
        /// <returns></returns>
        public IList<Model.Coupon> GetOrderCouponList(Guid quarazoDataId, Model.OrderData orderModel, IList<Model.Order_product_mid> orderProList)
        {
            // Evaluates every coupon the customer holds with NoUseQty > 0 against the order. No
            // paging is requested, and FilterAcrossCoupon is not applied. A null order returns an
            // empty list.
            if (orderModel == null)
            {
                return new List<Model.Coupon>();
            }

            string strWhere = " NoUseQty>0 ";
            int Counts = 0;
            IList<Model.Coupon> allCouponList = GetCustomerCouponList(quarazoDataId, orderModel.CustomerId, 0, strWhere, "", 0,
                      0, out Counts);

            return GetOrderCouponList(quarazoDataId, orderModel, orderProList, allCouponList);

        }


        /// <summary>
        /// 获取订单可用的优惠券列表
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="orderModel"></param>
        /// <param name="orderProList"></param>
        /// <returns></returns>
        public IList<Model.Coupon> GetOrderCouponList(long couponId,Guid quarazoDataId, Model.OrderData orderModel, IList<Model.Order_product_mid> orderProList)
        {
            // Same as the overload above but limited to one coupon id. SetOrderCouponInfo and
            // SetOrderCouponInfo2 take the first element of this result as the evaluated coupon.
            if (orderModel == null)
            {
                return new List<Model.Coupon>();
            }

            string strWhere = string.Format(" NoUseQty>0 and Id={0}", couponId);
            int Counts = 0;
            IList<Model.Coupon> allCouponList = GetCustomerCouponList(quarazoDataId, orderModel.CustomerId, 0, strWhere, "", 0,
                      0, out Counts);

            return GetOrderCouponList(quarazoDataId, orderModel, orderProList, allCouponList);
        }

        /// <summary>
        /// 订单修改时获取优惠券
        /// </summary>
        /// <param name="couponId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="orderModel"></param>
        /// <param name="orderProList"></param>
        /// <returns></returns>
        public IList<Model.Coupon> GetUodateOrderCouponList(long couponId, Guid quarazoDataId, Model.OrderData orderModel, IList<Model.Order_product_mid> orderProList)
        {
            // Like the single-coupon overload, but without NoUseQty > 0, so a coupon with no
            // unused copies left is still evaluated. SetUpdateOrderCouponInfo uses it when the
            // order's promotions may be recalculated.
            if (orderModel == null)
            {
                return new List<Model.Coupon>();
            }

            string strWhere = string.Format(" Id={0}", couponId);
            int Counts = 0;
            IList<Model.Coupon> allCouponList = GetCustomerCouponList(quarazoDataId, orderModel.CustomerId, 0, strWhere, "", 0,
                      0, out Counts);

            return GetOrderCouponList(quarazoDataId, orderModel, orderProList, allCouponList);
        }

        /// <summary>
        /// 获取优惠券列表
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="orderModel"></param>
        /// <param name="orderProList"></param>
        /// <param name="couponList"></param>
        /// <returns></returns>
        public IList<Model.Coupon> GetOrderCouponList(Guid quarazoDataId, Model.OrderData orderModel, IList<Model.Order_product_mid> orderProList, IList<Model.Coupon> couponList)
        {
            // With no order lines the coupons come back exactly as passed in: not evaluated, not
            // filtered by Release and not sorted.
            if (orderModel == null || orderProList == null || orderProList.Count <= 0)
            {
                return couponList;
            }

            //销售订单中非赠品
            List<Model.Order_product_mid> nonGiftProList = orderProList.Where(op => !op.IsGift).ToList();

            productBll = new ProductDataBll(_dbName);
            salesPresellBll = new SalesPresellBll(_dbName);
            customerBll = new CustomerDataBll(_dbName);

            // Copies IsAcross from each line's SalesPresell onto the caller's order line objects;
            // lines without a presell, or whose presell cannot be loaded, keep their own flag.
            // Both pricing branches below read this flag.
            foreach (Model.Order_product_mid item in nonGiftProList)
            {
                if (item.SalesPresellId > 0)
                {
                    Model.SalesPresell item2 = salesPresellBll.GetModel(item.SalesPresellId);
                    if (item2 != null)
                    {
                        item.IsAcross = item2.IsAcross;
                    }
                }
            }

            // When every line is a gift, each coupon gets the same reason and the list is returned
            // unsorted and unfiltered, with IsUsable left unchanged.
            if (nonGiftProList == null || nonGiftProList.Count <= 0)
            {
                foreach (Model.Coupon item in couponList)
                {
                    item.NoUseReason = "没有符合条件的商品";
                }
                return couponList;
            }
            bool checkResult = true;//检查结果

            string productIds = "";
            // The product ids of all non-gift lines are closed with "-1", e.g. "4,9,-1".
            // productList holds the matching products and serves both the scope checks and the
            // across-coupon shop test.
            nonGiftProList.ForEach(ocp => productIds = productIds + ocp.ProductIdStr + ",");
            productIds += "-1";

            //所结算商品信息
            IList<Model.ProductData> productList = productBll.GetModelList(string.Format(" Id in({0})", productIds));

            //存放满足条件的订单商品列表
            IList<Model.Order_product_mid> saveOpList = new List<Model.Order_product_mid>();

            Model.Order_product_mid orderProductMidItem = null;

            // Each coupon is evaluated on its own, and the results are written onto the coupon
            // objects: IsUsable, a NoUseReason on failure, OrderPrivilegePrice and ProductList on
            // success. The stages run in a fixed order (time window, promotion overlay, product
            // scope, then the across or non-across pricing), and each stage runs only while every
            // earlier one passed.
            foreach (Model.Coupon item in couponList)
            {
                checkResult = true;
                // Each coupon starts with an empty line set. The window test accepts the current
                // time from EffectiveTimeBegin until the stored EffectiveTimeEnd.
                saveOpList = new List<Model.Order_product_mid>();
                //检查优惠券领取优惠券的时间
                if (DateTime.Now >= item.EffectiveTimeBegin && DateTime.Now <= item.EffectiveTimeEnd)
                {
                }
                else
                {
                    // A coupon outside its window is also marked Release false, so it is dropped
                    // from the returned list altogether. Coupons that fail later checks stay in
                    // the list with IsUsable false and a reason.
                    checkResult = false;
                    item.Release = false;
                    item.NoUseReason = "此优惠券不在使用时间范围内";
                }
                //检查4-优惠券与促销活动能否叠加使用；1.是；2.否（所有商品）
                if (checkResult)
                {
                    // Overlay rule: if the coupon may combine with promotions, every non-gift line
                    // is eligible. If it may not and the order takes part in no promotion, only
                    // lines outside promotions and without a presell are eligible. If it may not
                    // and the order does take part in one, no line is eligible and the coupon
                    // fails here.
                    if (item.IsAllowOverlaySales)
                    {
                        saveOpList = nonGiftProList.ToList();
                    }
                    else if (!orderModel.IsParticipatePromotion)
                    {
                        saveOpList = nonGiftProList.Where(op => !op.IsParticipatePromotion && op.SalesPresellId <= 0).ToList();
                    }
                    //没有查询到相关商品列表
                    if (saveOpList == null || saveOpList.Count <= 0)
                    {
                        checkResult = false;
                        item.NoUseReason = "此优惠券不能与促销活动叠加使用";
                    }
                }

                //检查5产品类型限制
                if (checkResult)
                {
                    if (item.IsProductOpen && saveOpList != null && saveOpList.Count > 0)
                    {
                        //所有商品指定类型
                        foreach (Model.ProductData productModel in productList)
                        {
                            // For each loaded product, the first eligible line with that product
                            // id is looked up and removed when IsProductCoupon rejects the
                            // product. Lines whose product is not in productList are left in
                            // place.
                            orderProductMidItem = saveOpList.Where(ap => ap.ProductId == productModel.Id).FirstOrDefault();

                            //移除不同时满足上述条件的商品
                            if (orderProductMidItem != null && orderProductMidItem.ProductId > 0 && !IsProductCoupon(productModel, item))
                            {
                                saveOpList.Remove(orderProductMidItem);
                            }
                        }
                    }
                    //没有查询到相关商品列表
                    if (saveOpList == null || saveOpList.Count <= 0)
                    {
                        checkResult = false;
                        item.NoUseReason = "所结算的商品中没有符合条件的商品";
                    }
                }
                //检查6跨界券
                if (checkResult && item.IsAcross)
                {
                    //确定的结算的商品必须是同一的商品
                    Guid ManufacturersId = productList.FirstOrDefault().ManufacturersId;

                    // Across coupon: the reference shop is the ManufacturersId of the first
                    // product in productList, which covers all non-gift lines, not only the
                    // eligible ones. Each eligible line gets its product's CustomerId, or
                    // Guid.Empty when the product was not loaded. Only lines whose CustomerId
                    // equals that shop remain.
                    foreach(var item1 in saveOpList)
                    {
                        var p = productList.FirstOrDefault(c => c.Id == item1.ProductId);
                        item1.ProductCustomerId = p != null ? p.CustomerId : Guid.Empty;
                    }
                    // The count before the shop filter is kept so that later steps can tell
                    // whether any line was dropped.
                    int rowCount = saveOpList.Count;

                    saveOpList = saveOpList.Where(c => c.ProductCustomerId == ManufacturersId).ToList();

                    if (checkResult && saveOpList.Count(c => c.ProductCustomerId == ManufacturersId) < 1)
                    {
                        checkResult = false;
                        item.NoUseReason = "所结算的商品中没有符合条件的商品";
                    }
                    //判断跨界券与促销活动是否叠加
                    if (checkResult && !item.IsAcrossAllowOverlaySales)
                    {
                        //判断商品促销类型是否存在跨界券
                        if (saveOpList.Count(c => c.IsAcross) == saveOpList.Count)
                        {
                            checkResult = false;
                            item.NoUseReason = "此优惠券不能与促销活动叠加使用";
                        }
                        // Lines marked IsAcross are removed whenever the coupon may not combine
                        // with promotions. If every remaining line was such a line, the coupon has
                        // already failed with the overlay reason.
                        saveOpList = saveOpList.Where(c => !c.IsAcross).ToList();
                    }
                    
                    if (checkResult)
                    {
                        //非所有商品全部参加
                        if (rowCount != saveOpList.Count)
                        {
                            // If the shop or overlay filters dropped any line, the coupon object
                            // is marked as product-restricted, so it no longer reads as covering
                            // the whole order.
                            item.IsProductOpen = true;
                        }
                        // Net amount per eligible line: a promotion-changed price subtracts only
                        // PromotionOrderPrice, and otherwise CombinedPrice is subtracted too.
                        // Price 50, OrderCount 3, CombinedPrice 10 and PromotionOrderPrice 5 give
                        // 145 in the first case and 135 in the second.
                        decimal op_SumPriceActivity = 0;
                        foreach (Model.Order_product_mid opm1 in saveOpList)
                        {
                            if (opm1.IsPromotionedChangePrice)
                            {
                                op_SumPriceActivity += (
                                        opm1.Price * opm1.OrderCount - opm1.PromotionOrderPrice
                                        );
                            }
                            else
                            {
                                op_SumPriceActivity += (
                                        opm1.Price * opm1.OrderCount - opm1.CombinedPrice - opm1.PromotionOrderPrice
                                        );
                            }
                        }
                        //是否满足使用门槛
                        if (item.Threshold > 0)
                        {
                            // The threshold is compared with this net sum of the eligible lines,
                            // not with the order total.
                            if (saveOpList != null && saveOpList.Count > 0 && op_SumPriceActivity < item.Threshold)
                            {
                                checkResult = false;
                                item.NoUseReason = "没有满足使用门槛";
                            }
                        }
                        //检查7优惠金额
                        if (checkResult)
                        {
                            if (item.NominalValue > 0)
                            { //按优惠券额度

                                // The face value is capped at the eligible net sum: NominalValue
                                // 50 against a sum of 30 gives 30.
                                item.OrderPrivilegePrice = (item.NominalValue > op_SumPriceActivity ? op_SumPriceActivity : item.NominalValue);
                            }
                            else if (item.Discount > 0)
                            {//按折扣计算

                                // Discount is on a scale of ten, so the saving is the sum times
                                // (10 - Discount) / 10, rounded to cents with halves away from
                                // zero: 200 at Discount 8.5 gives 30.00. A Discount of 10 or more
                                // gives 0.
                                item.OrderPrivilegePrice = (Math.Round(op_SumPriceActivity * (10M - item.Discount) / 10, 2, MidpointRounding.AwayFromZero));
                                item.OrderPrivilegePrice = ((10M - item.Discount) <= 0 ? 0 : item.OrderPrivilegePrice);
                            }
                          
                        }
                    }
                }


                //工具券
                if (checkResult && !item.IsAcross)
                {
                    //排除跨界产品
                    saveOpList = saveOpList.Where(x => !x.IsAcross).ToList();
                    //没有查询到相关商品列表
                    if (saveOpList == null || saveOpList.Count <= 0)
                    {
                        // For a non-across coupon, lines flagged IsAcross never count, including
                        // those flagged from a presell above, and the coupon fails when no line
                        // remains.
                        checkResult = false;
                        item.NoUseReason = "所结算的商品中没有符合条件的商品";
                    }
                    //6是否满足使用门槛
                    decimal op_SumPriceNonActivity = 0;
                    if (item.Threshold > 0 || item.Discount > 0)
                    {
                        if (saveOpList != null && saveOpList.Count > 0)
                        {
                            // The order's NewSumPrice becomes the base only when the coupon has no
                            // product restriction and the number of distinct products among the
                            // non-gift lines equals the number of eligible lines. Otherwise the
                            // eligible lines' net amounts are summed as in the across branch.
                            // Three lines of three different products, all eligible, on an
                            // unrestricted coupon use NewSumPrice.
                            int rowCount = nonGiftProList.GroupBy(ocp => ocp.ProductId).Count();
                            if (rowCount == saveOpList.Count && !item.IsProductOpen)
                            {
                                op_SumPriceNonActivity = orderModel.NewSumPrice;
                            }
                            else
                            {
                                op_SumPriceNonActivity = 0;

                                if (saveOpList != null && saveOpList.Count > 0)
                                {
                                    foreach (Model.Order_product_mid opm1 in saveOpList)
                                    {
                                        if (opm1.IsPromotionedChangePrice)
                                        {
                                            op_SumPriceNonActivity += (
                                                    opm1.Price * opm1.OrderCount - opm1.PromotionOrderPrice
                                                    );
                                        }
                                        else
                                        {
                                            op_SumPriceNonActivity += (
                                                    opm1.Price * opm1.OrderCount - opm1.CombinedPrice - opm1.PromotionOrderPrice
                                                    );
                                        }
                                    }
                                }
                            }
                            // The threshold is compared with that base; a coupon with a discount
                            // and no threshold never fails here.
                            if (item.Threshold > 0 && op_SumPriceNonActivity < item.Threshold)
                            {
                                checkResult = false;
                                item.NoUseReason = "没有满足使用门槛";
                            }
                        }
                    }
                    //8优惠金额
                    if (checkResult)
                    {
                        if (item.NominalValue > 0)
                        { //按优惠券额度

                            // Unlike the across branch, the face value here is not capped at the
                            // base amount.
                            item.OrderPrivilegePrice = item.NominalValue;
                        }
                        else if (item.Discount > 0)
                        {//按折扣计算

                            // The base is op_SumPriceNonActivity, which is filled in the block
                            // above when there is a threshold or a discount. Example: a base of
                            // 300 with Discount 9 gives 30.00.
                            item.OrderPrivilegePrice = (Math.Round(op_SumPriceNonActivity * (10M - item.Discount) / 10, 2, MidpointRounding.AwayFromZero));
                            item.OrderPrivilegePrice = ((10M - item.Discount) <= 0 ? 0 : item.OrderPrivilegePrice);
                        }
                    }
                }

                // IsUsable records the outcome, and ProductList is filled only for usable coupons.
                // After the loop, coupons with Release false are removed, and the rest are
                // returned in a new list, newest CreateTime first, holding the same coupon
                // objects.
                item.IsUsable = checkResult;

                //返回满足条件的订单商品列表
                if (checkResult)
                {
                    // Adds one entry per remaining line with only Id set, so a product on two
                    // lines appears twice; SetOrderCouponInfo2 takes each id once.
                    item.ProductList = new List<Model.ProductData>();
                    foreach (Model.Order_product_mid item1 in saveOpList)
                    {
                        item.ProductList.Add(new Model.ProductData() { Id = item1.ProductId });
                    }
                }
            }
            //过滤停用的优惠券并按照领取时间降序排序
            return couponList.Where(c => c.Release).OrderByDescending(c => c.CreateTime).ToList();
        }

        /// <summary>
        /// 订单设置优惠券相关信息
        /// </summary>
        /// <param name="couponId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="orderModel"></param>
        /// <param name="orderProList"></param>
        /// <returns></returns>
        public bool SetOrderCouponInfo(long couponId, Guid quarazoDataId, Model.OrderData orderModel, IList<Model.Order_product_mid> orderProList)
        {
            bool ret = false;
            // Evaluates one coupon, and only a positive OrderPrivilegePrice on the first result
            // changes the order. Then CouponPrice is set and NewSumPrice is reduced by the same
            // amount. Every order line whose product is in the coupon's ProductList, gift or not,
            // gets the coupon activity type; the per-line CouponPrice is not touched. Returns true
            // only when the discount was applied.
            IList<Model.Coupon> couponList = GetOrderCouponList(couponId,quarazoDataId, orderModel, orderProList);

            if (couponList != null && couponList.Count > 0)
            {
                Model.Coupon couponItem = couponList[0];
                if (couponItem.OrderPrivilegePrice > 0)
                {
                    orderModel.CouponPrice = couponItem.OrderPrivilegePrice;
                    orderModel.NewSumPrice = orderModel.NewSumPrice - couponItem.OrderPrivilegePrice;
                    if (couponItem.ProductList != null && couponItem.ProductList.Count > 0)
                    {
                        foreach (Model.ProductData p in couponItem.ProductList)
                        {
                            foreach (Model.Order_product_mid opm in orderProList)
                            {
                                if (p.Id == opm.ProductId)
                                {
                                    opm.ActivityTpye = (int)Enum_OrderProductActivityTypeEnum.优惠券;
                                }
                            }
                        }
                    }
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// 订单设置优惠券相关信息
        /// </summary>
        /// <param name="couponId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="orderModel"></param>
        /// <param name="orderProList"></param>
        /// <returns></returns>
        public bool SetOrderCouponInfo2(long couponId, Guid quarazoDataId, Model.OrderData orderModel, IList<Model.Order_product_mid> orderProList)
        {
            // Works like SetOrderCouponInfo, and also splits the discount over the eligible
            // non-gift lines in proportion to their net amounts, writing each share to the line's
            // CouponPrice. Lines outside the coupon get 0.
            bool ret = false;
            IList<Model.Coupon> couponList = GetOrderCouponList(couponId, quarazoDataId, orderModel, orderProList);
            if (couponList != null && couponList.Count > 0)
            {
                Model.Coupon couponItem = couponList[0];
                if (couponItem.OrderPrivilegePrice > 0)
                {
                    orderModel.CouponPrice = couponItem.OrderPrivilegePrice;
                    orderModel.NewSumPrice = orderModel.NewSumPrice - couponItem.OrderPrivilegePrice;
                    if (couponItem.ProductList != null && couponItem.ProductList.Count > 0)
                    {
                        Model.Order_product_mid item = null;
                        decimal sumPrice = 0;
                        decimal dtSumPrice = 0;
                        decimal dt2SumPrice = 0;
                        List<Model.Order_product_mid> saveOpmList = new List<Model.Order_product_mid>();
                        foreach (Model.ProductData p in couponItem.ProductList.GroupBy(x => x.Id).Select(g => g.First()))
                        {
                            foreach (Model.Order_product_mid opm in orderProList)
                            {
                                if (p.Id == opm.ProductId && !opm.IsGift)
                                {
                                    // Each product id is taken once, so each matching non-gift
                                    // order line is added here once.
                                    saveOpmList.Add(opm);
                                }
                            }
                        }
                        // Net amount of all eligible lines, and the denominator of every share
                        // below. When it is zero every share is 0, because decimal division by
                        // zero throws DivideByZeroException.
                        decimal sumPrice2 = saveOpmList.Sum<Model.Order_product_mid>(t => t.IsPromotionedChangePrice ?
                                            t.Price * t.OrderCount - t.PromotionOrderPrice :
                                            t.Price * t.OrderCount - t.CombinedPrice - t.PromotionOrderPrice);
                        // Each share is rounded to cents and the last line takes whatever is left,
                        // so the shares always add up to the coupon amount: 10.00 over three equal
                        // lines gives 3.33, 3.33 and 3.34.
                        for (int i = 0; i < saveOpmList.Count; i++)
                        {
                            item = saveOpmList[i];
                            if (item.IsPromotionedChangePrice)
                            {
                                dt2SumPrice = item.Price * item.OrderCount - item.PromotionOrderPrice;
                            }
                            else
                            {
                                dt2SumPrice = item.Price * item.OrderCount - item.CombinedPrice - item.PromotionOrderPrice;
                            }
                            dtSumPrice = sumPrice2 == 0 ? 0 : Math.Round(orderModel.CouponPrice * (dt2SumPrice / sumPrice2), 2, MidpointRounding.AwayFromZero);

                            if (i == saveOpmList.Count - 1)
                            {
                                item.CouponPrice = orderModel.CouponPrice - sumPrice;
                            }
                            else
                            {
                                item.CouponPrice = dtSumPrice;
                            }
                            sumPrice += dtSumPrice;
                        }

                        foreach (Model.Order_product_mid orderproModel in orderProList)
                        {
                            // Lines are matched to the eligible set by reference, so two lines of
                            // the same product are handled separately. ActivityTpye is set only on
                            // eligible lines.
                            Model.Order_product_mid model = saveOpmList.Where(top => ReferenceEquals(top, orderproModel)).FirstOrDefault();
                            if (model != null && model.ProductId > 0 && !model.IsGift)
                            {
                                orderproModel.ActivityTpye = (int)Enum_OrderProductActivityTypeEnum.优惠券;
                                orderproModel.CouponPrice = model.CouponPrice;
                            }
                            else
                            {
                                orderproModel.CouponPrice = 0;
                            }
                        }
                    }
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// 修改订单设置优惠券相关信息
        /// </summary>
        /// <param name="couponId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="orderModel"></param>
        /// <param name="orderProList"></param>
        /// <returns></returns>
        public bool SetUpdateOrderCouponInfo(bool isAllowOrderUpdateProm, long couponId, Guid quarazoDataId, Model.OrderData orderModel, IList<Model.Order_product_mid> orderProList)
        {
            // Recomputes the coupon for an order being edited. Nothing is applied unless couponId
            // is positive, the order and its lines exist, and a CouponRecord is linked to the
            // order id. When promotions may not be recalculated, the stored order's CouponPrice is
            // kept and redistributed by SetUpdateOrderProductCouponInfo; otherwise the coupon is
            // evaluated again and its new amount is split over the lines. Afterwards the final
            // amount is written to orderModel and subtracted from NewSumPrice.
            bool ret = false;

            decimal couponPrice = 0;
            if (couponId > 0 && orderModel != null && orderProList != null && orderProList.Count > 0)
            {
                couponrecordBll = new CouponRecordBll(_dbName);
                //订单是否关联优惠券
                var couponrecordModel = couponrecordBll.GetModel(string.Format(" OrderId={0}", orderModel.Id));
                if (couponrecordModel != null && couponrecordModel.ID > 0)
                {
                    if (!isAllowOrderUpdateProm)
                    {
                        orderBll = new OrderDataBll(_dbName);
                        orderdetailBll = new OrderDetailBll(_dbName);
                      var   order = orderBll.GetModel(orderModel.Id);
                        var orderPro = orderdetailBll.GetOrderDetailList(string.Format(" OrderId={0} and IsGift=0",orderModel.Id));
                        // The stored order must exist and have non-gift details. Its CouponPrice
                        // is copied to orderModel before the helper runs, because the helper reads
                        // its total from there.
                        if (order != null && order.Id > 0 && orderPro != null && orderPro.Count>0)
                        {
                            ret = true;
                            couponPrice = order.CouponPrice;
                            orderModel.CouponPrice = couponPrice;
                            SetUpdateOrderProductCouponInfo(couponId, quarazoDataId, orderModel, orderProList);
                        }
                    }
                    else
                    {
                        //优惠券列表
                        IList<Model.Coupon> couponList = GetUodateOrderCouponList(couponId, quarazoDataId, orderModel, orderProList);
                        if (couponList != null && couponList.Count > 0)
                        {
                            // Only a usable coupon with a positive amount is applied; otherwise
                            // couponPrice stays 0 and the lines are left as they are.
                            Model.Coupon couponItem = couponList[0];
                            //订单是否关联优惠券并且可用
                            if (couponItem.IsUsable && couponItem.OrderPrivilegePrice > 0)
                            {
                                ret = true;
                                couponPrice = couponItem.OrderPrivilegePrice;
                                //优惠券关联商品列表
                                if (couponItem.ProductList != null && couponItem.ProductList.Count > 0)
                                {
                                    Model.Order_product_mid item = null;
                                    decimal sumPrice = 0;
                                    decimal dtSumPrice = 0;
                                    decimal dt2SumPrice = 0;
                                    List<Model.Order_product_mid> saveOpmList = new List<Model.Order_product_mid>();
                                    foreach (Model.ProductData p in couponItem.ProductList)
                                    {
                                        foreach (Model.Order_product_mid opm in orderProList)
                                        {
                                            if (p.Id == opm.ProductId && !opm.IsGift)
                                            {
                                                saveOpmList.Add(opm);
                                            }
                                        }
                                    }
                                    decimal sumPrice2 = saveOpmList.Sum<Model.Order_product_mid>(t => t.IsPromotionedChangePrice ?
                                                        t.Price * t.OrderCount - t.PromotionOrderPrice :
                                                        t.Price * t.OrderCount - t.CombinedPrice - t.PromotionOrderPrice);
                                    for (int i = 0; i < saveOpmList.Count; i++)
                                    {
                                        item = saveOpmList[i];
                                        if (item.IsPromotionedChangePrice)
                                        {
                                            dt2SumPrice = item.Price * item.OrderCount - item.PromotionOrderPrice;
                                        }
                                        else
                                        {
                                            dt2SumPrice = item.Price * item.OrderCount - item.CombinedPrice - item.PromotionOrderPrice;
                                        }
                                        // Same rounding as SetOrderCouponInfo2: each share is
                                        // rounded to cents and the last line takes the rest of
                                        // couponPrice.
                                        dtSumPrice = sumPrice2 == 0 ? 0 : Math.Round(couponPrice * (dt2SumPrice / sumPrice2), 2, MidpointRounding.AwayFromZero);

                                        if (i == saveOpmList.Count - 1)
                                        {
                                            item.CouponPrice = couponPrice - sumPrice;
                                        }
                                        else
                                        {
                                            item.CouponPrice = dtSumPrice;
                                        }
                                        sumPrice += dtSumPrice;
                                    }

                                    foreach (Model.Order_product_mid orderproModel in orderProList)
                                    {

                                        // Lines are matched by ProductId, so every order line of a
                                        // product takes the share computed for the first eligible
                                        // line with that id.
                                        Model.Order_product_mid model = saveOpmList.Where(top => top.ProductId == orderproModel.ProductId).FirstOrDefault();
                                        if (model != null && model.ProductId > 0 && !model.IsGift)
                                        {
                                            orderproModel.ActivityTpye = (int)Enum_OrderProductActivityTypeEnum.优惠券;
                                            orderproModel.CouponPrice = model.CouponPrice;
                                        }
                                        else
                                        {
                                            orderproModel.CouponPrice = 0;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    
                }

            }

            if (orderModel != null)
            {
                orderModel.CouponPrice = couponPrice;
                // This also runs when nothing was applied; CouponPrice then becomes 0 and
                // NewSumPrice is reduced by 0.
                orderModel.NewSumPrice -= couponPrice;
            }
            return ret;
        }

        /// <summary>
        /// 订单不修改促销优惠券,只设置订单商品的优惠券.
        /// </summary>
        /// <param name="couponId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="orderModel"></param>
        /// <param name="orderProList"></param>
        /// <returns></returns>
        public bool SetUpdateOrderProductCouponInfo(long couponId, Guid quarazoDataId, Model.OrderData orderModel, IList<Model.Order_product_mid> orderProList)
        {
            // Splits a fixed amount, orderModel.CouponPrice, over the lines the coupon covers. It
            // reuses the overlay and product-scope rules of GetOrderCouponList but not its time
            // window, threshold or across-coupon rules. couponId must name an existing coupon,
            // because the loaded model is read directly. Returns false only when there are no
            // non-gift lines or none is eligible.
            productBll = new ProductDataBll(_dbName);
            decimal couponPrice = orderModel.CouponPrice;

            //销售订单中非赠品
            List<Model.Order_product_mid> nonGiftProList = orderProList.Where(op => !op.IsGift).ToList();
            if (nonGiftProList == null || nonGiftProList.Count <= 0)
            {
                return false;
            }
            Model.Coupon model = GetModel(couponId);

            string productIds = "";
            nonGiftProList.ForEach(ocp => productIds = productIds + ocp.ProductIdStr + ",");
            productIds += "-1";
            //所结算商品信息
            IList<Model.ProductData> productList = productBll.GetModelList(string.Format(" Id in({0})", productIds));

            //存放满足条件的订单商品列表
            IList<Model.Order_product_mid> saveOpList = new List<Model.Order_product_mid>();
            Model.Order_product_mid orderProductMidItem = null;


            //检查4-优惠券与促销活动能否叠加使用；1.是；2.否（所有商品）
            if (model.IsAllowOverlaySales)
            {
                // All non-gift lines are eligible when the coupon may combine with promotions. The
                // branch below and the empty check follow the same overlay rule as
                // GetOrderCouponList.
                saveOpList = nonGiftProList.ToList();
            }
            else if (!orderModel.IsParticipatePromotion)
            {
                saveOpList = nonGiftProList.Where(op => !op.IsParticipatePromotion && op.SalesPresellId <= 0).ToList();
            }
            //没有查询到相关商品列表
            if (saveOpList == null || saveOpList.Count <= 0)
            {
                return false;
            }
            //检查5产品类型限制
            if (model.IsProductOpen && saveOpList != null && saveOpList.Count > 0)
            {
                //所有商品指定类型
                foreach (Model.ProductData productModel in productList)
                {
                    orderProductMidItem = saveOpList.Where(ap => ap.ProductId == productModel.Id).FirstOrDefault();

                    //移除不同时满足上述条件的商品
                    if (orderProductMidItem != null && orderProductMidItem.ProductId > 0 && !IsProductCoupon(productModel, model))
                    {
                        saveOpList.Remove(orderProductMidItem);
                    }
                }
            }
            //没有查询到相关商品列表
            if (saveOpList == null || saveOpList.Count <= 0)
            {
                return false;
            }
            //返回满足条件的订单商品列表
            model.ProductList = new List<Model.ProductData>();
            // ProductList is rebuilt from the eligible lines only, so the split below covers
            // exactly those products.
            foreach (Model.Order_product_mid item1 in saveOpList)
            {
                model.ProductList.Add(new Model.ProductData() { Id = item1.ProductId });
            }
            //订单是否关联优惠券
            if (couponId > 0 && orderModel != null && orderProList != null && orderProList.Count > 0
                && model.ProductList != null && model.ProductList.Count > 0)
            {

                Model.Order_product_mid item = null;
                decimal sumPrice = 0;
                decimal dtSumPrice = 0;
                decimal dt2SumPrice = 0;
                List<Model.Order_product_mid> saveOpmList = new List<Model.Order_product_mid>();
                foreach (Model.ProductData p in model.ProductList)
                {
                    foreach (Model.Order_product_mid opm in orderProList)
                    {
                        if (p.Id == opm.ProductId && !opm.IsGift)
                        {
                            saveOpmList.Add(opm);
                        }
                    }
                }
                decimal sumPrice2 = saveOpmList.Sum<Model.Order_product_mid>(t => t.IsPromotionedChangePrice ?
                                    t.Price * t.OrderCount - t.PromotionOrderPrice :
                                    t.Price * t.OrderCount - t.CombinedPrice - t.PromotionOrderPrice);
                // Same proportional split as SetOrderCouponInfo2, with the last line taking the
                // rounding remainder. Lines are then matched by ProductId, as in
                // SetUpdateOrderCouponInfo.
                for (int i = 0; i < saveOpmList.Count; i++)
                {
                    item = saveOpmList[i];
                    if (item.IsPromotionedChangePrice)
                    {
                        dt2SumPrice = item.Price * item.OrderCount - item.PromotionOrderPrice;
                    }
                    else
                    {
                        dt2SumPrice = item.Price * item.OrderCount - item.CombinedPrice - item.PromotionOrderPrice;
                    }
                    dtSumPrice = sumPrice2 == 0 ? 0 : Math.Round(couponPrice * (dt2SumPrice / sumPrice2), 2, MidpointRounding.AwayFromZero);

                    if (i == saveOpmList.Count - 1)
                    {
                        item.CouponPrice = couponPrice - sumPrice;
                    }
                    else
                    {
                        item.CouponPrice = dtSumPrice;
                    }
                    sumPrice += dtSumPrice;
                }

                foreach (Model.Order_product_mid orderproModel in orderProList)
                {

                    Model.Order_product_mid orderProModel = saveOpmList.Where(top => top.ProductId == orderproModel.ProductId).FirstOrDefault();
                    if (orderProModel != null && orderProModel.ProductId > 0 && !orderProModel.IsGift)
                    {
                        orderproModel.ActivityTpye = (int)Enum_OrderProductActivityTypeEnum.优惠券;
                        orderproModel.CouponPrice = orderProModel.CouponPrice;
                    }
                    else
                    {
                        orderproModel.CouponPrice = 0;
                    }
                }

                return true;
            }
            return true;
        }

        /// <summary>
        /// 检查优惠券
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public ReturnData CheckCoupon(Model.Coupon item)
        {
            // A coupon is accepted only in a state that IsAllowUpdate allows. For a started coupon
            // the total may not fall below the number already claimed, so 40 claimed copies and a
            // new TotalQty of 30 fail with 40 shown in the message.
            ReturnData ret = new ReturnData() { Result = true };
            string couponTypeName = "";
            bool isShowNominalValue = true;
            bool isShowDiscount = true;
            bool isShowThreshold0 = true;
            bool isShowThreshold1 = true;
            bool isShowAllowNewUser = true;
            CouponTypeControl(item.Type, out couponTypeName, out isShowNominalValue, out isShowDiscount, out isShowThreshold0, out isShowThreshold1, out isShowAllowNewUser);
            if (!IsAllowUpdate(item.State))
            {
                return new ReturnData() { Result = false, Message = "该券不能修改" };

            }
            //判断修改数量不能低于已领数量
            if (item.State == (int)Enum_CouponState.已开始)
            {
                couponrecordBll = new CouponRecordBll(_dbName);
                int leadQty = couponrecordBll.LeadCouponQty(item.Id);

                if (item.TotalQty < leadQty)
                {
                    return new ReturnData() { Result = false, Message = "发放总量不能少于已领数量【" + leadQty.ToString() + "】" };
                }
            }

            return ret;
        }

        /// <summary>
        /// 检查优惠券名称唯一性
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="couponId"></param>
        /// <param name="conponType"></param>
        /// <param name="couponName"></param>
        /// <returns></returns>
        public bool CheckCouponName(Guid quarazoDataId, long couponId, int conponType, string couponName)
        {
            // Returns true when another coupon of the same manufacturer and type, with a different
            // id, already uses this name. Single quotes in the name are doubled so it stays inside
            // the SQL string literal, and a null name is treated as empty.
            bool ret = false;
            List<Model.Coupon> list = GetModelList(string.Format(" ManufacturersId='{0}' and id<>{1} and CouponName='{2}' and Type={3}", quarazoDataId, couponId,
                    (couponName ?? "").Replace("'", "''"), conponType));
            if (list != null && list.Count > 0)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// 优惠券类型变量控制
        /// </summary>
        /// <param name="couponType"></param>
        /// <param name="couponTypeName"></param>
        /// <param name="isShowNominalValue"></param>
        /// <param name="isShowDiscount"></param>
        /// <param name="isShowThreshold0"></param>
        /// <param name="isShowThreshold1"></param>
        /// <param name="isShowAllowNewUser"></param>
        public void CouponTypeControl(int couponType, out string couponTypeName, out bool isShowNominalValue,
            out bool isShowDiscount, out bool isShowThreshold0, out bool isShowThreshold1, out bool isShowAllowNewUser)
        {
            // The name comes from GetTypeName. Every flag starts true and is switched off per
            // coupon type; a type not listed in the switch keeps all flags true.
            couponTypeName = GetTypeName(couponType);
            isShowNominalValue = true;
            isShowDiscount = true;
            isShowThreshold0 = true;
            isShowThreshold1 = true;
            isShowAllowNewUser = true;
            switch (couponType)
            {
                case (int)Enum_CouponType.全店店铺券:
                    isShowDiscount = false;
                    isShowThreshold0 = false;
                    isShowThreshold1 = false;
                    isShowAllowNewUser = false;
                    break;
                case (int)Enum_CouponType.全店商品券:
                    isShowDiscount = false;
                    isShowThreshold0 = false;
                    isShowAllowNewUser = false;
                    break;
                case (int)Enum_CouponType.全店运费券:
                    isShowNominalValue = false;
                    isShowThreshold0 = false;
                    isShowAllowNewUser = false;
                    break;
                case (int)Enum_CouponType.单品商品券:
                    isShowDiscount = false;
                    isShowAllowNewUser = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 跨界优惠券情况
        /// </summary>
        /// <param name="id">券id</param>
        /// <param name="CustomerId">店铺id</param>
        /// <returns></returns>
        public IList<GetCouponDataModel> GetCrossLevelCouponData(long id, Guid CustomerId)
        {
            // Per-record data for one coupon, optionally limited to one shop. @CouponId is always
            // the first parameter. @ManufacturersId is added as the second only when CustomerId is
            // not empty, and the matching WHERE is appended under the same condition, so parameter
            // and clause always appear together.
            baseDal = new BaseDal();
            List<SqlParameter> list = new List<SqlParameter>();
            list.Add(new SqlParameter("@CouponId", SqlDbType.BigInt));

            if (CustomerId != Guid.Empty)
            {
                list.Add(new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier));

            }
            SqlParameter[] parameters = list.ToArray();

            parameters[0].Value = id;
                if (CustomerId != Guid.Empty)
                {
                    parameters[1].Value = CustomerId;
                }
                // The inner query joins each CouponRecord to its customer, returning that
                // customer's ParentId as CustomerId, and to its order, skipping orders with
                // OrderState 7; it also picks the customer's earliest order id. The outer query
                // adds the shop's CustomerName, with LevelNum as 0 when null.
                string sql = @"--代金券
                                select t.*,cus.CustomerName,(case when cus.LevelNum is null then 0 else cus.LevelNum end) as [LevelNum] from(
                                select 
                                cr.Id,
                                cr.ManufacturersId,
                                cr.CouponId,
                                cr.State,
                                cr.OrderId,
                                cus.ParentId as CustomerId,
                                ord.CustomerId as [UserId],
                                ord.OldSumPrice ,   --as [原金额]
                                ord.PrivilegePrice ,--as [总优惠金额]
                                ord.NewSumPrice ,   --as [优惠后的金额]
                                ord.CouponPrice ,   --as [优惠券优惠金额] 
                                (select top 1Id from OrderData where OrderData.CustomerId=ord.CustomerId order by OrderData.CreateTime) as [FirstOrderId]
                                from CouponRecord as cr
                                left join CustomerData as [cus] ON cr.CustomerId = cus.Id
                                left join (select Id,ManufacturersId,CustomerId,OldSumPrice,PrivilegePrice,NewSumPrice,CouponPrice from OrderData where OrderState <> 7) as [ord] ON cr.OrderId = ord.Id 
                                where cr.CouponId=@CouponId)t
                                left join CustomerData as [cus] ON t.ManufacturersId = cus.Id";
            if (CustomerId != Guid.Empty)
            {
                sql += " where t.ManufacturersId = @ManufacturersId ";
            }
            return DataTableHelper.DataTableToList<GetCouponDataModel>(baseDal.Query(sql, parameters).Tables[0]);
        }

        /// <summary>
        /// 获取商户券数据
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public IList<GetCouponOrderData> GetCrossLevelCouponOrderData(string strWhere, int pageSize, int pageIndex, out int Counts , out int Total)
        {
            // Replaces the couponDal field with an instance from the parameterless constructor,
            // and later calls on this object also use that instance.
            couponDal = new CouponDal();
            return DataTableHelper.DataTableToList<GetCouponOrderData>(couponDal.GetCrossLevelCouponOrderData(strWhere, pageSize, pageIndex, out Counts, out Total));
        }

        /// <summary>
        /// 获取优惠券
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public IList<Model.Coupon> GetCouponList(string strWhere, int pageSize, int pageIndex,Guid QuarazoDataId, out int Counts)
        {
            // couponDal is replaced in the same way before the read, and the mapped rows then get
            // display fields.
            couponDal = new CouponDal();
            IList<Model.Coupon> model = DataTableHelper.DataTableToList<Model.Coupon>(couponDal.GetCouponOrderData(strWhere, pageSize, pageIndex,QuarazoDataId, out Counts));
            AdditionalListInfo(model);
            return model;
        }

        /// <summary>
        /// 获取跨界优惠券产品没的数据
        /// </summary>
        /// <param name="affidataId">店铺id</param>
        /// <param name="couponId">优惠券id</param>
        /// <returns></returns>
        public DataTable GetCrossCouponData(Guid affidataId, long couponId)
        {
            return couponDal.GetCrossCouponData(affidataId, couponId);
        }
    }
}
