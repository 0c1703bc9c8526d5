/*
 * Links an order to a shop and a shop guide taken from an external HTTP API, and stores or reads
 * that link as an extended order record. The customer's code is read from the customer table by
 * GUID and sent as createBy to the shop-list and guide-list endpoints. The matching shop and guide
 * are then copied into a ChangeOrderExpand record. When nothing matches, empty objects take their
 * place, so the copy never reads through null. SaveELVENEXParentOrderInfo writes that record as an
 * update or an insert keyed by order id, and SetELVENEXParentOrderInfo reads it back onto an order
 * after a permission check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.OpenModel;

namespace BraveRel.BLL.OpenBLL
{
    public class GartaLixBll
    {
        /// <summary>
        /// Database key passed to every data-access object built in this class; the parameterless
        /// constructor leaves it as an empty string.
        /// </summary>
        private string _dbName;

        /// <summary>
        /// These fields are reassigned with new instances inside the methods that use them, just
        /// before use, so each picks up the current _dbName.
        /// </summary>
        private ChangeOrderExpand ELVENEXOrderBll;
        private CustomerDataBll customerBll;
        private OrderDataBll orderBll;

        public GartaLixBll()
        {
            _dbName = "";
        }
        public GartaLixBll(string dbkey)
        {
            _dbName = dbkey;
        }
        /// <summary>
        /// 获取好莱客门店列表
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public List<ShopModel> GetGartaLixShopList(Guid customerId)
        {
            // An unknown customer gives an empty code, and the API request is still sent with that
            // empty createBy.
            var customerCode = GetCustomerCode(customerId);
            ReturnData resultModel = new ReturnData();

            var apiResponseModel = GetUserInfoExtra(customerCode);

            // A null response (request failed), a non-zero code or missing data all end in an
            // empty list rather than null.
            if (apiResponseModel != null && apiResponseModel.code == 0 && apiResponseModel.data != null)
            {
                return apiResponseModel.data.shopInfo;
            }

            return new List<ShopModel>();
        }

        /// <summary>
        /// 获取好莱客门店下的导购列表
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public List<ShopGuide> GetGartaLixGuideList(Guid customerId, string shopId)
        {
            var customerCode = GetCustomerCode(customerId);
            ReturnData resultModel = new ReturnData();

            var apiResponseModel = GetShopGuideExtra(customerCode, shopId);

            //门店下无导购时，data为null
            if (apiResponseModel != null && apiResponseModel.code == 0 && apiResponseModel.data != null)
            {
                return apiResponseModel.data;
            }
            // Unlike the shop list, any failure here returns null, so callers wrap the result with
            // ?? new List<ShopGuide>() before filtering.
            return null;
        }

        /// <summary>
        /// Loads the customer row by id through CustomerDataBll and returns its CustomeCode, or
        /// string.Empty when no row exists.
        /// </summary>
        public string GetCustomerCode(Guid customerId)
        {
            customerBll = new CustomerDataBll(_dbName);
            Model.CustomerData customerModal = customerBll.GetModel(customerId);
            if (customerModal == null)
            {
                return string.Empty;
            }

            return customerModal.CustomeCode;
        }

        /// <summary>
        /// 根据客户及门店、导购匹配获取好莱客收货下单地址信息
        /// </summary>
        public BraveRel.Model.ChangeOrderExpand GetELVENEXShopAddressInfo(Guid customerId, string shopId, string guidId)
        {
            // Each of these two calls looks up the customer code again and makes its own HTTP
            // request.
            var shopInfoList = GetGartaLixShopList(customerId);
            var guideInfoList = GetGartaLixGuideList(customerId, shopId);

            // Takes the first shop whose shopId equals the argument by ordinal string comparison.
            // For example, shopId "S1" against shops S1 and S2 picks S1; with no match an empty
            // ShopModel is used, so every shop field stays at its default.
            var shopLinq = shopInfoList
                .Where(x => x.shopId == shopId)
                .FirstOrDefault();
            shopLinq = shopLinq ?? new ShopModel();

            var guidLinq = (guideInfoList ?? new List<ShopGuide>())
                .Where(x => x.userId == guidId)
                .FirstOrDefault();
            guidLinq = guidLinq ?? new ShopGuide();

            // Only the customer id and the shop and guide fields are filled; OrderId and
            // OrderReceiveAddressId stay at their defaults.
            return new BraveRel.Model.ChangeOrderExpand
            {
                OrderCustomerId = customerId,
                ShopId = shopLinq.shopId,
                ShopName = shopLinq.shopName,
                ShopAddress = shopLinq.shopAddress,
                ShopPrincipal = shopLinq.shopPrincipal,
                PrincipalPhone = shopLinq.principalPhone,
                ShopGuideId = guidLinq.userId,
                ShopGuideName = guidLinq.userName
            };
        }

        /// <summary>
        /// 好莱客订单门店信息格式化处理
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string GetELVENEXShopAddressString(BraveRel.Model.ChangeOrderExpand obj)
        {
            // A null record gives an empty string; null fields inside a non-null record
            // concatenate as empty text.
            if (obj != null)
            {
                return "门店名称：" + obj.ShopName + "，收货人："
                    + obj.ShopPrincipal + "，联系电话：" + obj.PrincipalPhone + "，收货地址："
                    + obj.ShopAddress + "，所属业务员：" + obj.ShopGuideName;
            }
            return string.Empty;
        }

        /// <summary>
        /// 根据客户及地址id 格式化处理客户信息封装成对象
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="receiveAddressId"></param>
        /// <returns></returns>
        public dynamic GetELVENEXCustomerInfo(Guid customerId, long receiveAddressId)
        {
            var idCardType = string.Empty;

            CustomerDataBll _customerBLL = new CustomerDataBll(_dbName);
            ReceiveAddressDataBll _receBll = new ReceiveAddressDataBll(_dbName);

            var customerModel = _customerBLL.GetModel(customerId);
            // Missing customer or address rows become empty models. The expando therefore always
            // has all five members, possibly null, and GetELVENEXCustomerString needs those
            // members to exist.
            customerModel = customerModel ?? new Model.CustomerData();
            var receiveModel = _receBll.GetModel(receiveAddressId);
            receiveModel = receiveModel ?? new Model.ReceiveAddressData();

            dynamic ReceInfo = new System.Dynamic.ExpandoObject();
            ReceInfo.PersonalId = customerModel.PersonalId;
            ReceInfo.HouseId = customerModel.HouseId;
            ReceInfo.CustomerName = receiveModel.Consignee;
            ReceInfo.LinkmanPhone = receiveModel.Phone;
            // The street address is appended straight after the combined province, city and area
            // text, with no separator.
            ReceInfo.PacAddress = ConfigHelper.GetPca(receiveModel.Province,
                                receiveModel.City, receiveModel.Area) + receiveModel.Address;

            return ReceInfo;
        }

        /// <summary>
        /// Members are bound at runtime through dynamic; for the expando built above, a null member
        /// prints as empty text in string.Format.
        /// </summary>
        public string GetELVENEXCustomerString(dynamic obj)
        {
            if (obj != null)
            {
                var strInfo = "姓名：{0}，联系方式：{1}，地址：{2}";
                return string.Format(strInfo, obj.CustomerName, obj.LinkmanPhone, obj.PacAddress);
            }
            return string.Empty;
        }
        /// <summary>
        /// 根据经销商，订单主表主键，门店，导购相关信息，保存好莱客扩展订单信息
        /// </summary>
        /// <param name="sysAccount"></param>
        /// <param name="orderId"></param>
        /// <param name="orderCustomerId"></param>
        /// <param name="receiveAddressId"></param>
        /// <param name="shopId"></param>
        /// <param name="guidId"></param>
        /// <returns></returns>
        public bool SaveELVENEXParentOrderInfo(string sysAccount, long orderId, Guid orderCustomerId, long receiveAddressId, string shopId, string guidId)
        {
            // Shops and guides are looked up for the order's own CustomerId, while orderCustomerId
            // is stored only when a new record is created. A missing order gives an empty
            // OrderData whose CustomerId is Guid.Empty.
            orderBll = new OrderDataBll(_dbName);
            ELVENEXOrderBll = new ChangeOrderExpand(_dbName);

            var orderModel = orderBll.GetModel(orderId);
            orderModel = orderModel ?? new Model.OrderData();
            var shopInfoList = GetGartaLixShopList(orderModel.CustomerId);
            var guideInfoList = GetGartaLixGuideList(orderModel.CustomerId, shopId);

            var shopLinq = shopInfoList
                .Where(x => x.shopId == shopId)
                .FirstOrDefault();
            shopLinq = shopLinq ?? new ShopModel();

            var guidLinq = (guideInfoList ?? new List<ShopGuide>())
                .Where(x => x.userId == guidId)
                .FirstOrDefault();
            guidLinq = guidLinq ?? new ShopGuide();

            // Any exception from the address update is discarded, so the extended record below is
            // still saved even if the order row did not change.
            try
            {
                //更新指定下单地址
                orderBll.Update(string.Format("ReceiveAddressId = '{0}'", receiveAddressId), string.Format("Id = '{0}'", orderId));
            }
            catch (Exception) { }

            // An existing record keeps its OrderCustomerId, OrderReceiveAddressId, CreateTime and
            // Creater; only the shop, guide and modification fields are overwritten.
            var elvenexModel = ELVENEXOrderBll.GetModel(orderId);
            if (elvenexModel == null)
            {
                elvenexModel = new BraveRel.Model.ChangeOrderExpand
                {
                    OrderId = orderId,
                    OrderCustomerId = orderCustomerId,
                    OrderReceiveAddressId = receiveAddressId,

                    ShopId = shopLinq.shopId,
                    ShopName = shopLinq.shopName,
                    ShopAddress = shopLinq.shopAddress,
                    ShopPrincipal = shopLinq.shopPrincipal,
                    PrincipalPhone = shopLinq.principalPhone,
                    ShopGuideId = guidLinq.userId,
                    ShopGuideName = guidLinq.userName,

                    CreateTime = DateTime.Now,
                    UpdateTime = DateTime.Now,
                    Creater = sysAccount
                };
            }
            else
            {
                //更新新的门店信息
                elvenexModel.ShopId = shopLinq.shopId;
                elvenexModel.ShopName = shopLinq.shopName;
                elvenexModel.ShopAddress = shopLinq.shopAddress;
                elvenexModel.ShopPrincipal = shopLinq.shopPrincipal;
                elvenexModel.PrincipalPhone = shopLinq.principalPhone;
                elvenexModel.ShopGuideId = guidLinq.userId;
                elvenexModel.ShopGuideName = guidLinq.userName;

                elvenexModel.UpdateTime = DateTime.Now;
                elvenexModel.Modifier = sysAccount;
            }

            // Hands off to the overload, which checks Exists by OrderId again and chooses Update
            // or Add.
            return SaveELVENEXParentOrderInfo(elvenexModel);
        }

        /// <summary>
        /// 保存好莱客扩展订单信息
        /// </summary>
        /// <param name="elvenexModel"></param>
        /// <returns></returns>
        public bool SaveELVENEXParentOrderInfo(BraveRel.Model.ChangeOrderExpand elvenexModel)
        {
            // Returns false for a null model; otherwise it returns the result of Update or Add.
            var result = false;
            if (elvenexModel != null)
            {
                // A fresh instance is built here so this overload also works when called directly,
                // without the other overload running first.
                ELVENEXOrderBll = new ChangeOrderExpand(_dbName);
                if (ELVENEXOrderBll.Exists(elvenexModel.OrderId))
                {
                    result = ELVENEXOrderBll.Update(elvenexModel);
                }
                else
                {
                    result = ELVENEXOrderBll.Add(elvenexModel);
                }
            }
            return result;
        }

        /// <summary>
        /// Attaches the saved extended record and the customer expando to orderItem only when
        /// maunId holds the checked power and is also the order's manufacturer. If the check passes
        /// but no record exists, the HLK fields are left unchanged; if the check fails they are set
        /// to null.
        /// </summary>
        public void SetELVENEXParentOrderInfo(Guid maunId, Model.OrderData orderItem)
        {
            var AccountLogic = new AccountBll();
            // These locals hide the same-named fields, so the fields are not touched by this
            // method.
            var ELVENEXOrderBll = new ChangeOrderExpand(_dbName);
            var customerBll = new CustomerDataBll(_dbName);

            orderItem.CreateParentOrderPowerGartaLix = AccountLogic.NonStandardCheckPower(maunId, 10129L);

            if (orderItem.CreateParentOrderPowerGartaLix && orderItem.ManufacturersId == maunId)
            {
                var elvenexModel = ELVENEXOrderBll.GetModel(orderItem.Id);

                if (elvenexModel != null)
                {
                    orderItem.OrderCustomerId = elvenexModel.OrderCustomerId;
                    orderItem.OrderReceiveAddressId = elvenexModel.OrderReceiveAddressId;
                    orderItem.HLKShopAddressInfo = elvenexModel;
                    orderItem.HLKCustomerInfo = GetELVENEXCustomerInfo(elvenexModel.OrderCustomerId, elvenexModel.OrderReceiveAddressId);
                }
            }
            else
            {
                orderItem.HLKShopAddressInfo = null;
                orderItem.HLKCustomerInfo = null;
            }
        }

        /// <summary>
        /// 获取门店列表
        /// </summary>
        /// <param name="customerCode"></param>
        /// <returns></returns>
        public ApiResponse<ShopObject> GetUserInfoExtra(string customerCode)
        {
            try
            {
                // The path is appended directly to the configured ApiUrl from section
                // utility/GartaLix, so that value has to end with a slash.
                string requestUri = ConfigHelper.GetConfig("utility", "GartaLix", "ApiUrl")
                    + "customermanager/api/sysUser/getUserInfoExtra";

                ApiRequest requestModel = new ApiRequest
                {
                    createBy = customerCode,
                };

                // Sent as an HTTP GET with the request model; on an exception the customer code
                // and the exception are logged separately and null is returned.
                return WEBApiHelper.ServiceApiHttpGet<ApiResponse<ShopObject>>(requestUri, requestModel, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException("好莱客获取门店接口请求异常，客户编码:" + customerCode);
                ExceptionHandler.HandleException(ex);
            }
            return null;
        }

        /// <summary>
        /// 获取门店下导购人员列表
        /// </summary>
        /// <param name="customerCode"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public ApiResponse<List<ShopGuide>> GetShopGuideExtra(string customerCode, string shopId)
        {
            try
            {
                string requestUri = ConfigHelper.GetConfig("utility", "GartaLix", "ApiUrl")
                    + "customermanager/api/sysUser/getShopGuideExtra";

                // The guide list is selected by both the shop id and the customer code sent as
                // createBy.
                var requestModel = new ShopParameter
                {
                    shopId = shopId,
                    createBy = customerCode,
                };

                return WEBApiHelper.ServiceApiHttpGet<ApiResponse<List<ShopGuide>>>(requestUri, requestModel, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException("好莱客获取导购接口请求异常，客户编码:" + customerCode);
                ExceptionHandler.HandleException(ex);
            }
            return null;
        }
    }
}
