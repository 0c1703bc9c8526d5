/*
 * Business layer for customer delivery addresses, built on the ReceiveAddressData base model. It
 * checks whether an address is free to edit by looking at orders, and forwards default-address
 * changes to ReceiveAddressDataDal. It finds or inserts an address that matches an order's
 * delivery details, and creates a first default address from a customer's profile. The
 * constructor's database key is stored so the OrderDataBll and CustomerDataBll it creates use the
 * same database.
 */
using System;
using BraveRel.Model;
using BraveRel.DAL;
using BraveRel.Comm;
using Newtonsoft.Json;

namespace BraveRel.BLL
{
    /// <summary>
    ///ReceiveAddressDataBll
    /// </summary>
    public class ReceiveAddressDataBll : ReceiveAddressData
    {
        /// <summary>
        /// Passed to the OrderDataBll and CustomerDataBll created on demand, so they use the same
        /// key as this object.
        /// </summary>
        private string _dbName;
        private ReceiveAddressDataDal dal;
        /// <summary>
        /// Only assigned inside AddByCustomer, where a new instance is created on each call.
        /// </summary>
        private CustomerDataBll customerBll;
        public ReceiveAddressDataBll()
        {
            _dbName = "";
            dal = new ReceiveAddressDataDal();
        }

        public ReceiveAddressDataBll(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
            this.dal = new ReceiveAddressDataDal(dbkey);
        }



        /// <summary>
        /// id:id==orderId 
        /// 判定收货地址是否可以编辑
        /// 判定标准一：该地址所属订单不允许被修改（包括删除）
        /// </summary>
        /// <param name="receiveAddressId">收货地址ID</param>
        /// <param name="orderId">订单ID</param>
        /// <returns></returns>
        public ReturnData IsCanEdit(long receiveAddressId, long orderId)
        {
            // Defaults to not editable; only the branch with no conflicting order sets Result to
            // true.
            ReturnData data = new ReturnData()
            {
                Result = false
            };

            try
            {
                // An address is locked if any order other than orderId refers to it, so the order
                // it belongs to can still change it.
                if (new OrderDataBll(_dbName).Exists($"ReceiveAddressId = '{receiveAddressId}' and Id <> '{orderId}'"))
                {
                    data.Message = "该地址已被使用，不可进行修改和删除";
                }
                else
                {
                    data.Result = true;
                }
            }
            catch (Exception ex)
            {
                // On an exception the error is logged and the caller gets Result false with no
                // Message.
                ExceptionHandler.HandleException(ex);
            }

            return data;
        }


        /// <summary>
        /// 删除收货地址并重新设定默认收货地址
        /// </summary>
        /// <param name="receiveAddressId">要删除的收货地址ID</param>
        /// <param name="newDefaultId">新设置的默认收货地址ID</param>
        /// <param name="customerId">客户ID</param>
        /// <returns></returns>
        public bool DeleteAndSetDefault(long receiveAddressId, long newDefaultId, Guid customerId)
        {
            return dal.DeleteAndSetDefault(receiveAddressId, newDefaultId, customerId);
        }

        /// <summary>
        /// 设置默认收货地址
        /// </summary>
        /// <param name="receiveAddressId">新设置的默认收货地址ID</param>
        /// <param name="customerId">客户ID</param>
        /// <returns></returns>
        public bool UpdateDefault(long receiveAddressId, Guid customerId)
        {
            return dal.UpdateDefault(receiveAddressId, customerId);
        }

        /// <summary>
        /// 关联处理收货地址
        /// 收货地址和订单关联处理
        /// </summary>
        /// <param name="orderAddress">订单收货地址信息</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="notExistsInsert">不存在插入时为true</param>
        /// <returns>返回收货地址Id</returns>
        public long RelationReceiveAddressId(BraveRel.Model.OrderReceiveAddressData orderAddress, Guid customerId, bool notExistsInsert)
        {
            if (orderAddress == null)
                return 0;//不需要记录，返回0

            // Single quotes are doubled before the values are placed in the SQL text, e.g. O'Brien
            // becomes O''Brien; null fields stay null.
            var address = orderAddress.Address?.Replace("'", "''");
            var consignee = orderAddress.Consignee?.Replace("'", "''");
            var phone = orderAddress.Phone?.Replace("'", "''");
            // A match needs every listed field plus Release=1. Name and Telephone are not
            // compared, so addresses that differ only in those reuse the same row. Province, City
            // and Area are written into the condition without quotes.
            var model = GetModel($"CustomerId='{customerId}' and Province={orderAddress.Province} and City={orderAddress.City} and Area={orderAddress.Area} and Address='{address}' and Consignee='{consignee}' and Phone='{phone}' and Release=1");

            //不存在则插入
            if (notExistsInsert)
            {
                // An insert happens only when no released match was found.
                if (model == null || model.Id <= 0)
                {
                    var id = Comm.GetRandomId.CreateModelId();
                    // The original, unescaped values are stored; the escaping above applies only
                    // to the lookup text.
                    if (dal.Add(new BraveRel.Model.ReceiveAddressData()
                    {
                        Id = id,
                        CustomerId = customerId,
                        Name = orderAddress.Name,
                        Province = orderAddress.Province,
                        City = orderAddress.City,
                        Area = orderAddress.Area,
                        Address = orderAddress.Address,
                        Consignee = orderAddress.Consignee,
                        Phone = orderAddress.Phone,
                        Telephone = orderAddress.Telephone,
                        Release = true,
                        CreateTime = DateTime.Now
                    }))
                    {
                        // On a successful insert the new random id is returned.
                        return id;
                    }
                }

            }
            // With insertion off, or when Add fails, the matched Id is returned, or 0 if no
            // address matched.
            return model != null ? model.Id : 0;
        }

        /// <summary>
        /// 根据客户信息添加地址
        /// </summary>
        public BraveRel.Model.ReceiveAddressData AddByCustomer(Guid customerId)
        {
            customerBll = new CustomerDataBll(_dbName);
            BraveRel.Model.ReceiveAddressData address = null;
            // A new address is created only for a customer with no released address; otherwise the
            // method returns null.
            if (!Exists($"[CustomerId]='{customerId}' AND [Release]=1"))
            {             
                var customer = customerBll.GetModel(customerId);
                // Needs an existing customer with both Address and LinkmanName filled in; a
                // missing phone number is still accepted.
                if (customer != null && !string.IsNullOrEmpty(customer.Address) && !string.IsNullOrEmpty(customer.LinkmanName))
                {
                    // The new address is marked as default, since the customer has no other
                    // released address at this point.
                    address = new BraveRel.Model.ReceiveAddressData
                    {
                        Id = GetRandomId.CreateModelId(),//地址id
                        CustomerId = customerId, //客户id
                        Name = customer.CustomerName, //地址名称
                        Province = customer.Province, //省
                        City = customer.City, //市
                        Area = customer.Area, //区
                        Address = customer.Address, //地址
                        Consignee = customer.LinkmanName, //收货人
                        Phone = customer.LinkmanPhone, //收货人手机号码
                        Telephone = customer.CompanyPhone, //收货人公司电话
                        IsDefault = true,//是否设为默认地址
                        Release = true, //是否发布
                        CreateTime = DateTime.Now//创建时间
                    };
                    //添加
                    if (!this.Add(address)) address = null;
                }
            }
            // null means nothing was created: an address already existed, the customer data was
            // incomplete, or Add failed.
            return address;
        }
    }
}
