/*
 * Handles cloud receipt printing for a merchant: it stores printer settings keyed by merchant id,
 * stores and refreshes authorization tokens per terminal code, builds receipt text for an order,
 * sends it through YilianyunApi and records each successful print. PrintOrder drives the main
 * path. It checks permission, resolves the database name, loads the order and checks payment and
 * duplicates. GetAccessTokenAndMachineCode then picks a printer and gets a token through
 * GetAccessToken, which may call RefreshAccessToken and UpdateToken. GetOrderPrintConent builds
 * the text, Print sends it and AddPrintRecord stores it. Settings, records and orders use _dbName,
 * while authorization rows are opened without it. String values placed into SQL text pass through
 * EscapeSql.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BraveRel.Comm;
using BraveRel.DAL.OpenDAL;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.Yilianyun;
using BraveRel.Yilianyun.Extensions;
using BraveRel.Yilianyun.Models;
using ModelYilianyunPrintSetting = BraveRel.Model.YilianyunPrintSetting;
using ModelYilianyunPrintRecord = BraveRel.Model.YilianyunPrintRecord;
using ModelYilianyunAuthorized = BraveRel.Model.YilianyunAuthorized;
using ModelOrderData = BraveRel.Model.OrderData;

namespace BraveRel.BLL.OpenBLL
{
    /// <summary>
    /// Each method creates its own data helper and stores it in a field, so the fields only hold
    /// whichever instance was made last. _dbName is the one value that carries meaning from call to
    /// call.
    /// </summary>
    public class YilianyunBll
    {
        /// <summary>
        /// An empty value means the database is not yet known. PrintOrder fills it from ManuId;
        /// every other method passes it unchanged to the data-access constructors.
        /// </summary>
        string _dbName;//数据库名称
        /// <summary>
        /// Supplies the ClientId and client type that AuthCallback stores next to each new token.
        /// </summary>
        YilianyunConfig _yilianyunConfig;
        /// <summary>
        /// Read only by SetDefault; it gets the database name when it is constructed here.
        /// </summary>
        YilianyunDal _dal;
        /// <summary>
        /// These four helpers are recreated inside the methods that use them, so nothing read
        /// through them outlives a single call.
        /// </summary>
        YilianyunPrintSetting settingBll;
        YilianyunAuthorized authBll;
        YilianyunPrintRecord recordBll;
        OrderData orderBll;

        /// <summary>
        /// Leaves _dbName empty, so PrintOrder has to look the database up from the merchant, and
        /// the other methods pass an empty name on.
        /// </summary>
        public YilianyunBll()
        {
            _dbName = "";
            _yilianyunConfig = new YilianyunConfig();
            _dal = new YilianyunDal();
        }

        /// <summary>
        /// Fixes the database for this instance; the DAL keeps its own copy for SetDefault.
        /// </summary>
        public YilianyunBll(string dbName)
        {
            _dbName = dbName;
            _yilianyunConfig = new YilianyunConfig();
            _dal = new YilianyunDal(dbName);
        }
        #region 小票打印配置相关方法

        /// <summary>
        /// 获取小票打印配置列表
        /// </summary>
        /// <param name="affidataId"></param>
        /// <returns></returns>
        public List<ModelYilianyunPrintSetting> GetPrintSettingList(Guid affidataId)
        {
            // Returns every printer row for the merchant. A null list from the data layer becomes
            // an empty list, so callers can enumerate without a null check.
            settingBll = new YilianyunPrintSetting(_dbName);
            // A Guid's text holds only hex digits and hyphens, so it goes into the filter without
            // EscapeSql.
            string where = string.Format(" QuarazoDataId='{0}'", affidataId);
            return settingBll.GetModelList(where) ?? new List<ModelYilianyunPrintSetting>();
        }

        /// <summary>
        /// 添加/编辑小票打印配置
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public ReturnData SaveSetting(ModelYilianyunPrintSetting item)
        {
            // On the duplicate early return and in the exception path, Result keeps the value
            // ReturnData started with; only Update or Add set it.
            ReturnData allResult = new ReturnData();
            settingBll = new YilianyunPrintSetting(_dbName);

            Guid affidataId = item.QuarazoDataId;//商家Id
            string machineCode = item.Machine_Code;//终端号

            try
            {
                // An existing Id means edit. Only PrintName and Machine_Code change, while
                // QuarazoDataId and IsDefault stay as stored.
                ModelYilianyunPrintSetting model = settingBll.GetModel(item.Id);
                if (model != null)
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.AppendFormat(" PrintName='{0}' ", EscapeSql(item.PrintName));
                    strSql.AppendFormat(" ,Machine_Code='{0}' ", EscapeSql(item.Machine_Code));
                    // Update takes the SET fragment and the WHERE fragment as separate strings.
                    // The row is matched by the stored model's Id.
                    allResult.Result = settingBll.Update(strSql.ToString(), string.Format("Id='{0}'", model.Id));
                }
                else
                {
                    // A terminal code may appear once per merchant. A second add with the same
                    // code returns a message and writes nothing.
                    string where = string.Format("QuarazoDataId='{0}' and Machine_Code='{1}'", affidataId, EscapeSql(machineCode));
                    if (settingBll.Exists(where))
                    {
                        allResult.Message = "终端号已存在，无需重新添加";
                        return allResult;
                    }

                    // The merchant's first printer becomes the default. With no rows, Exists
                    // returns false and IsDefault is true; every later printer is added with
                    // IsDefault false.
                    bool isDefault = !settingBll.Exists(string.Format(" QuarazoDataId='{0}'", affidataId));

                    // A new id is generated instead of reusing item.Id, because item.Id matched no
                    // stored row.
                    ModelYilianyunPrintSetting modelDd = new ModelYilianyunPrintSetting
                    {
                        Id = GetRandomId.CreateModelId(),
                        QuarazoDataId = affidataId,
                        Machine_Code = machineCode,
                        IsDefault = isDefault,
                        PrintName = item.PrintName,
                        CreateTime = DateTime.Now
                    };
                    allResult.Result = settingBll.Add(modelDd);
                }
            }
            catch (Exception ex)
            {
                // The exception is passed to ExceptionHandler and the caller only sees the generic
                // message.
                allResult.Message = "调用异常";
                ExceptionHandler.HandleException(ex);
            }
            return allResult;
        }

        /// <summary>
        /// 设置默认打印机
        /// </summary>
        /// <param name="id">要设置为默认的打印机Id</param>
        /// <param name="affidataId">商家</param>
        /// <returns></returns>
        public bool SetDefault(long id, Guid affidataId)
        {
            // The DAL alone decides which rows are set or cleared for the merchant.
            return _dal.SetDefault(id, affidataId);
        }
        #endregion

        #region 打印订单
        /// <summary>
        /// 打印订单
        /// </summary>
        /// <param name="OrderId">订单Id</param>
        /// <returns></returns>
        public ReturnData PrintOrder(long OrderId, Guid ManuId, bool isAuto = true)
        {
            ReturnData allResult = new ReturnData();
            try
            {
                AccountBll accountBll = new AccountBll();
                // The permission for ManuId is checked before the order is read. Without it the
                // method returns before any order or printer access.
                var hasPower = accountBll.NonStandardCheckPower(ManuId, 118L);
                if (!hasPower)
                {
                    allResult.Message = "未开通小票打印功能";
                    return allResult;
                }

                // The lookup runs only while _dbName is empty. After that the value stays on the
                // instance, and later calls reuse it whatever ManuId they pass.
                if (string.IsNullOrEmpty(_dbName))
                {
                    _dbName = accountBll.GetDbName(ManuId);
                }

                orderBll = new OrderDataBll(_dbName);
                ModelOrderData order = orderBll.GetModel(OrderId);


                if (order == null)
                {
                    allResult.Message = "订单信息不存在";
                    LogHelper.WriteYilianyun(string.Format("打印失败，订单OrderId:{0}的订单信息不存在", OrderId));
                    return allResult;
                }

                // Any PaymentState other than 3 stops the print before a token is fetched.
                if (order.PaymentState != 3)
                {
                    allResult.Message = "订单尚未全部付款";
                    LogHelper.WriteYilianyun("打印失败，订单" + order.OrderNo + "尚未全部付款");
                    return allResult;
                }

                // The duplicate guard applies only to automatic prints. With isAuto false an order
                // can be printed again, and each success adds another record.
                if (isAuto)
                {
                    YilianyunPrintRecord bll = new YilianyunPrintRecord(_dbName);
                    // A record for this order id blocks the print. Test prints are stored with
                    // OrderId 0, so they never match a real order.
                    if (bll.Exists(string.Format("OrderId = '{0}'", order.Id)))
                    {
                        allResult.Message = "订单不能重复打印";
                        LogHelper.WriteYilianyun("打印失败，订单" + order.OrderNo + "不能重复打印");
                        return allResult;
                    }
                }

                // The printer is chosen from the order's ManufacturersId, not from the ManuId
                // argument.
                ReturnData atResult = GetAccessTokenAndMachineCode(order.ManufacturersId);
                if (!atResult.Result)
                {
                    LogHelper.WriteYilianyun("打印失败，打印订单" + order.OrderNo + "时获取AccessToken失败：" + atResult.Message);
                    allResult.Message = atResult.Message;
                    return allResult;
                }

                // GetAccessTokenAndMachineCode puts the token in ReturnObj and the terminal code
                // in ReturnObj2.
                string accessToken = atResult.ReturnObj as string;
                string machineCode = atResult.ReturnObj2 as string;

                // On success the text always begins with the header markup, so an empty string
                // means an exception was thrown before the header was assembled.
                string content = GetOrderPrintConent(order);
                if (string.IsNullOrEmpty(content))
                {
                    allResult.Message = "打印失败，打印订单" + order.OrderNo + "时，打印内容生成异常";
                    return allResult;
                }

                ReturnData printResult = Print(accessToken, machineCode, content);

                if (printResult.Result)
                {
                    allResult.Result = true;
                    // The record is written only after the API accepts the job, and its id comes
                    // from the API's print id. A failed record insert does not change Result.
                    AddPrintRecord((string)printResult.ReturnObj, content, order.Id, order.OrderNo, order.ManufacturersId);

                    LogHelper.WriteYilianyun(string.Format("打印订单{0}成功，{1}", order.OrderNo, printResult.ReturnObj2));
                }
                else
                {
                    allResult.Message = printResult.Message;
                    LogHelper.WriteYilianyun("打印订单" + order.OrderNo + "失败，" + printResult.Message);
                }

            }
            catch (Exception ex)
            {
                allResult.Message = "调用异常";
                ExceptionHandler.HandleException(ex);
                LogHelper.WriteYilianyun(string.Format("打印订单OrderId:{0}，", OrderId) + allResult.Message + ex.Message + ex.StackTrace.ToString());
            }
            return allResult;
        }

        /// <summary>
        /// 打印测试
        /// </summary>
        /// <param name="machine_code"></param>
        /// <returns></returns>
        public ReturnData PrintTest(string machine_code, Guid affidataId)
        {
            ReturnData allResult = new ReturnData();
            try
            {
                // Test prints skip the permission check and the printer-setting lookup; the token
                // is taken straight from the terminal's authorization row.
                ReturnData atResult = GetAccessToken(machine_code);
                if (!atResult.Result)
                {
                    LogHelper.WriteYilianyun("打印测试，获取终端号：" + machine_code + "的AccessToken失败：" + atResult.Message);
                    allResult.Message = atResult.Message;
                    return allResult;
                }

                string accessToken = atResult.ReturnObj as string;

                string content = "打印测试";

                ReturnData printResult = Print(accessToken, machine_code, content);

                if (printResult.Result)
                {
                    allResult.Result = true;

                    // OrderId 0 and an empty order number mark this record as a test print, which
                    // keeps it out of PrintOrder's duplicate check.
                    AddPrintRecord((string)printResult.ReturnObj, content, 0, string.Empty, affidataId);

                    LogHelper.WriteYilianyun(string.Format("打印测试成功，{0}", printResult.ReturnObj2));
                }
                else
                {
                    allResult.Message = printResult.Message;
                    LogHelper.WriteYilianyun("打印测试终端号：" + machine_code + "失败：" + printResult.Message);
                }
            }
            catch (Exception ex)
            {
                allResult.Message = "调用异常";
                ExceptionHandler.HandleException(ex);
                LogHelper.WriteYilianyun("打印测试终端号：" + machine_code + "失败：" + allResult.Message + ex.Message + ex.StackTrace.ToString());
            }
            return allResult;
        }

        /// <summary>
        /// 第三方应用（服务商）调用打印机打印小票
        /// </summary>
        /// <param name="access_token"></param>
        /// <param name="machine_code"></param>
        /// <param name="content"></param>
        /// <param name="order_id">第三方商户平台的订单编号，可为空</param>
        /// <returns></returns>
        public ReturnData Print(string access_token, string machine_code, string content, string order_id = null)
        {
            // Result becomes true only when the print call succeeds. ReturnObj then holds the
            // print id and ReturnObj2 the whole response as JSON; otherwise Message carries the
            // API's error description.
            ReturnData allResult = new ReturnData();

            //1.获取打印机状态 可省略
            ReturnData status = GetPrintStatus(access_token, machine_code);

            //2.打印小票
            YilianyunBaseOutputModel<PrintTextResult> printResult = YilianyunApi.PrintText(access_token, machine_code, content, order_id);
            LogHelper.WriteYilianyun("终端号：" + machine_code + "，打印订单接口返回值：" + printResult.ToJson());
            if (printResult.IsSuccess())
            {
                allResult.Result = true;
                // AddPrintRecord later turns this id into the record's primary key.
                allResult.ReturnObj = printResult.Body.Id;
                allResult.ReturnObj2 = printResult.ToJson();
            }
            else
            {
                allResult.Message = "错误信息：" + printResult.Error_Description;
            }
            return allResult;
        }

        /// <summary>
        /// 添加打印记录
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="content"></param>
        /// <param name="orderId"></param>
        /// <param name="orderNo"></param>
        /// <param name="affidataId"></param>
        /// <returns></returns>
        public bool AddPrintRecord(string Id, string content, long orderId, string orderNo, Guid affidataId)
        {
            bool result = false;
            try
            {
                // When the conversion yields 0, a generated id is used instead, so the record
                // always gets a non-zero key.
                long id = Transform.TransInt64(Id);

                recordBll = new YilianyunPrintRecord(_dbName);
                ModelYilianyunPrintRecord model = new ModelYilianyunPrintRecord
                {
                    Id = id == 0 ? GetRandomId.CreateModelId() : id,
                    OrderId = orderId,
                    OrderNo = orderNo,
                    QuarazoDataId = affidataId,
                    PrintConent = content,
                    CreateTime = DateTime.Now
                };

                // The Add outcome is returned as is; an exception gives false after being handled.
                result = recordBll.Add(model);
            }
            catch (Exception ex)
            {
                result = false;
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }

        /// <summary>
        /// 获取打印机状态
        /// </summary>
        /// <param name="access_token"></param>
        /// <param name="machine_code"></param>
        public ReturnData GetPrintStatus(string access_token, string machine_code)
        {
            // Result is true only for a normal state. Offline and out-of-paper states set a
            // message, and a state the switch does not list leaves both Result and Message unset.
            ReturnData allResult = new ReturnData();
            try
            {
                YilianyunBaseOutputModel<PrinterStatusOutputModel> result = YilianyunApi.PrinterGetStatus(access_token, machine_code);
                LogHelper.WriteYilianyun("终端号：" + machine_code + "，打印机状态接口返回值：" + result.ToJson());
                if (result.IsSuccess())
                {
                    switch (result.Body.State)
                    {
                        case PrinterStatusType.IsOffLine:
                            allResult.Message = "打印机当前处于离线状态";
                            break;
                        case PrinterStatusType.IsNormal:
                            allResult.Result = true;
                            break;
                        case PrinterStatusType.IsNotPaper:
                            allResult.Message = "打印机当前缺纸";
                            break;
                    }
                }
                else
                {
                    allResult.Message = "错误信息：" + result.Error_Description;
                }
            }
            catch (Exception ex)
            {
                allResult.Message = "调用异常";
                ExceptionHandler.HandleException(ex);
                LogHelper.WriteYilianyun(ex.Message + ex.StackTrace.ToString());
            }
            return allResult;
        }


        /// <summary>
        /// Builds the receipt as one markup string: a header with order, customer, address, date
        /// and payment type, one block per order line, then the totals and a footer. Any exception
        /// is handled here, and the text built so far is returned.
        /// </summary>
        public string GetOrderPrintConent(ModelOrderData order)
        {
            string content = string.Empty;

            try
            {
                ReceiveAddressDataBll receiveAddressBll = new ReceiveAddressDataBll(_dbName);
                OrderProductDetailBll orderProductDetailBll = new OrderProductDetailBll(_dbName);
                OrderDetailBll orderDetailBll = new OrderDetailBll(_dbName);
                ProceedsDataBll proceedsBll = new ProceedsDataBll(_dbName);
                // A missing customer or address is replaced by an empty model, so the header
                // prints blanks instead of throwing.
                Model.CustomerData customer = new CustomerDataBll(_dbName).GetModel(order.CustomerId) ?? new Model.CustomerData();

                long orderId = order.Id;
                IList<Model.ProductData> products = orderDetailBll.GetOrderDetailProductList(orderId);
                // Lines print in OrderIndex order; products are matched to them later by
                // ProductId.
                List<Model.Order_product_mid> orderProductListMid = orderProductDetailBll.GetModelList(string.Format("[OrderId]={0}", orderId)).OrderBy(a => a.OrderIndex).ToList();

                Model.ReceiveAddressData address = receiveAddressBll.GetModel(order.ReceiveAddressId) ?? new Model.ReceiveAddressData();
                // Only the newest row that passes the filter by CreateTime is used, and only for
                // the payment type text. With no row the payment type stays empty.
                Model.ProceedsData proceeds = proceedsBll.GetModelList(string.Format("[OrderId]={0} and [ProceedsInfo]<>{1} and State = {2}", orderId, 8, 2)).OrderByDescending(a => a.CreateTime).ToList().FirstOrDefault();

                // GetPca turns the province, city and area into text, and the street address is
                // appended after it.
                string addressStr = ConfigHelper.GetPca(address.Province, address.City, address.Area) + address.Address;
                // The original total is rebuilt for non-zero orders. Example: NewSumPrice 80,
                // PrivilegePrice 10, SpecialPrice 0, CouponPrice 5, DistributionPrice 0,
                // LoadingFeePrice 3 gives 80+10+0+5+0-3 = 92. Zero orders use the stored
                // OldSumPrice.
                decimal oldSumPrice = (order.IsZeroOrder ? order.OldSumPrice : order.NewSumPrice + order.PrivilegePrice + order.SpecialPrice + order.CouponPrice + order.DistributionPrice - order.LoadingFeePrice);
                // An exact zero prints as the literal 0 instead of going through two-place
                // rounding; the coupon and payable lines follow the same rule.
                string sumprice = oldSumPrice != 0m ? Transform.DecimalRoundToString(oldSumPrice, 2) : "0";
                string couponprice = order.CouponPrice != 0m ? Transform.DecimalRoundToString(order.CouponPrice, 2) : "0";
                // The discount line adds PrivilegePrice and DistributionPrice and is always
                // rounded, even when the sum is zero.
                string privilegeprice = Transform.DecimalRoundToString(order.PrivilegePrice + order.DistributionPrice, 2);
                // SpecialPrice is added back only for special orders. Example: NewSumPrice 80 and
                // SpecialPrice 6 give 86 when IsSpecial is set, and 80 otherwise.
                decimal newSumPrice = (order.IsSpecial ? order.NewSumPrice + order.SpecialPrice : order.NewSumPrice);
                string newsumprice = newSumPrice != 0m ? Transform.DecimalRoundToString(newSumPrice, 2) : "0";
                string paymentType = proceeds != null ? Utility.GetPaymentType(proceeds.PaymentType) : string.Empty;

                Model.ProductData productData = null;

                #region 拼字符串
                // The angle-bracket tags are passed through to the printer as markup, and lines
                // are separated by CR LF.
                content = "<MN>2</MN><FH2><FB>                 示例商行销售单\r\n</FB></FH2>\r\n<FH>\r\n订单号: " + order.OrderNo + "\r\n订货帮客户: " + customer.CustomerName + "\r\n客户姓名: " + address.Consignee + "\r\n<FB>用户电话: " + address.Phone + "</FB>\r\n<FB>配送地址: " + addressStr + "</FB>\r\n<FB>下单日期：" + Transform.TimeToString(order.CreateTime, TimeTransCategory.ToMinutesShow) + "</FB>\r\n<FB>支付方式：" + paymentType +
                                     "</FB>\r\n</FH>\r\n    -----------------------------------------\r\n\r\n<FS>名称          数量     单价    金额</FS>";

                foreach (Model.Order_product_mid item in orderProductListMid)
                {
                    string tip = string.Empty;
                    // The tag only applies to presale-flagged lines. PresellType 1 gets the
                    // presale tag, and any other value gets the flash-sale tag.
                    if (item.IsSalesPresell)
                    {
                        if (item.PresellType == 1)
                        {
                            tip = "(预售)";
                        }
                        else
                        {
                            tip = "(秒杀)";
                        }
                    }

                    // A line whose product is missing from the detail list gets an empty product,
                    // so its name and model number print blank.
                    productData = products.Where(p => p.Id == item.ProductId).FirstOrDefault();

                    productData = productData == null ? new Model.ProductData() : productData;

                    string giftstr = item.IsGift ? "(赠品)" : string.Empty;

                    // Gift lines show OrderCount and other lines show UnitCount, but the amount is
                    // always OrderCount times Price. For example, OrderCount 3 and Price 12.5 give
                    // 37.5, rounded to two places.
                    content += "\r\n@@2" + productData.Name + giftstr + tip + "\r\n" + productData.ModelNum + "\r\n\r\n@@2                       " + Transform.DecimalToString(item.IsGift ? item.OrderCount : item.UnitCount, "0") + "       " + Transform.DecimalRoundToString(item.Price, 2) + "      " + Transform.DecimalRoundToString(item.OrderCount * item.Price, 2);
                }
                content += "\r\n    -----------------------------------------\r\n\r\n<FH>\r\n                               总价：" + sumprice + " 元</FH>\r\n<FH>\r\n                             优惠券：" + couponprice + " 元</FH>\r\n<FH>\r\n                           满减折扣：" + privilegeprice +
                           " 元</FH>\r\n<FH>\r\n                               应付：" + newsumprice + " 元</FH>\r\n\r\n温馨提示:货物当面点清，有问题请致电020-12345678\r\n保修服务:按各厂家规定的保修范围及时间保修，处理产品不保修！\r\n退货换货:不影响二次销售的情况下七天内无理由退货（定制产品除外）";
                #endregion
            }
            catch (Exception ex)
            {
                // If the exception comes after the header, a partial receipt is returned;
                // PrintOrder only rejects an empty string.
                ExceptionHandler.HandleException(ex);
                LogHelper.WriteYilianyun(ex.Message + ex.StackTrace.ToString());
            }
            return content;
        }
        #endregion

        #region 授权相关操作方法（单应用授权）
        /// <summary>
        /// 生成网址获取code
        /// </summary>
        /// <param name="redirectUrl">授权成功后，返回页面路径</param>
        /// <returns></returns>
        public string GetAuthorizeUrl(string redirectUrl)
        {
            return YilianyunApi.GetAuthorizeUrl(redirectUrl);
        }

        /// <summary>
        /// 授权回调方法
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public ReturnData AuthCallback(string code)
        {
            // The code is exchanged for a token, and the token is saved only when the exchange
            // succeeds. SaveToken's output then replaces the API result, so the check below reads
            // the save outcome.
            YilianyunBaseOutputModel<AccessTokenOutputModel> result = YilianyunApi.GetAccessToken(code);
            if (result.IsSuccess())
            {
                result = SaveToken(result.Body, _yilianyunConfig.ClientId, (int)_yilianyunConfig.YilianyunClientType);
            }

            LogHelper.WriteYilianyun("==================授权后的回调方法执行结果:" + result.ToJson());
            ReturnData allResult = new ReturnData();
            if (result.IsSuccess())
            {
                allResult.Result = true;
                // The caller gets the terminal code that the token was issued for.
                allResult.ReturnObj = result.Body.Machine_Code;
            }
            else
            {
                allResult.Message = "错误信息：" + result.Error_Description;
            }
            return allResult;
        }

        /// <summary>
        /// 保存授权信息
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ClientId"></param>
        /// <param name="ClientType"></param>
        /// <returns></returns>
        public YilianyunBaseOutputModel<AccessTokenOutputModel> SaveToken(AccessTokenOutputModel input, string ClientId, int ClientType)
        {
            // Authorization rows are matched by terminal code alone, and the helper is created
            // without the database name.
            authBll = new YilianyunAuthorized();
            string where = string.Format("Machine_Code = '{0}'", EscapeSql(input.Machine_Code));
            string access_token = input.Access_Token;
            // A missing expiry is stored as an empty string.
            string endtime = input.ExpiressEndTime.HasValue ? input.ExpiressEndTime.Value.ToString() : string.Empty;
            string refresh_token = input.Refresh_Token;
            bool result = false;

            // The row is added when the terminal is new and updated otherwise, so each terminal
            // code keeps one authorization row.
            if (!authBll.Exists(where))
            {
                ModelYilianyunAuthorized model = new ModelYilianyunAuthorized
                {
                    Id = GetRandomId.CreateModelId(),
                    ClientId = ClientId,
                    ClientType = ClientType,
                    Machine_Code = input.Machine_Code,
                    Access_Token = access_token,
                    ExpiressEndTime = endtime,
                    Refresh_Token = refresh_token,
                    UpdateTime = DateTime.Now
                };
                result = authBll.Add(model);
            }
            else
            {
                StringBuilder strSql = new StringBuilder();
                strSql.AppendFormat(" Access_Token = '{0}'", EscapeSql(access_token));
                strSql.AppendFormat(" ,ExpiressEndTime = '{0}'", endtime);
                strSql.AppendFormat(" ,Refresh_Token = '{0}'", EscapeSql(refresh_token));
                // Both time values go into the SQL text as DateTime.ToString() output, whose
                // format follows the current culture.
                strSql.AppendFormat(" ,UpdateTime = '{0}'", DateTime.Now);
                result = authBll.Update(strSql.ToString(), where);
            }

            // On failure the code is "-1"; on success it is "0". The input model is returned as
            // Body in both cases.
            if (!result)
            {
                return new YilianyunBaseOutputModel<AccessTokenOutputModel>("授权信息保存失败", "-1")
                {
                    Body = input
                };
            }

            return new YilianyunBaseOutputModel<AccessTokenOutputModel>("授权成功", "0")
            {
                Body = input
            };
        }

        /// <summary>
        /// 更新签名
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public bool UpdateToken(AccessTokenOutputModel input)
        {
            // Only updates an existing row for the terminal and never inserts one.
            authBll = new YilianyunAuthorized();
            string where = string.Format("Machine_Code = '{0}'", EscapeSql(input.Machine_Code));
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat(" Access_Token = '{0}'", EscapeSql(input.Access_Token));
            // ExpiressEndTime must have a value; reading .Value on an empty nullable throws
            // InvalidOperationException.
            strSql.AppendFormat(" ,ExpiressEndTime = '{0}'", input.ExpiressEndTime.Value.ToString());
            strSql.AppendFormat(" ,Refresh_Token = '{0}'", EscapeSql(input.Refresh_Token));
            strSql.AppendFormat(" ,UpdateTime = '{0}'", DateTime.Now);

            return authBll.Update(strSql.ToString(), where);
        }

        /// <summary>
        /// 获取AccessToken
        /// </summary>
        /// <returns></returns>
        public ReturnData GetAccessTokenAndMachineCode(Guid affidataId)
        {
            ReturnData allResult = new ReturnData();

            try
            {
                string accessToken = string.Empty;
                string machineCode = string.Empty;

                settingBll = new YilianyunPrintSetting(_dbName);
                string where = string.Format(" QuarazoDataId = '{0}'", affidataId);

                ModelYilianyunPrintSetting printSet = null;
                // The rows come back newest first by CreateTime.
                List<ModelYilianyunPrintSetting> setList = settingBll.GetModelList(0, "*", where, "CreateTime desc");

                if (setList != null && setList.Count > 0)
                {
                    // A default printer wins. If several rows are default, the newest one is
                    // taken; with none, the newest printer is used.
                    printSet = setList.Where(x => x.IsDefault == true).FirstOrDefault();
                    if (printSet == null)
                    {
                        printSet = setList.FirstOrDefault();
                    }
                }

                if (printSet == null)
                {
                    allResult.Message = "尚未设置打印机";
                    return allResult;
                }

                machineCode = printSet.Machine_Code;
                // The token comes from the terminal's authorization row, which may be refreshed
                // along the way.
                ReturnData result = GetAccessToken(machineCode);

                if (!result.Result)
                {
                    allResult.Message = result.Message;
                    return allResult;
                }

                accessToken = result.ReturnObj as string;

                allResult.Result = true;
                allResult.ReturnObj = accessToken;
                allResult.ReturnObj2 = machineCode;
            }
            catch (Exception ex)
            {
                allResult.Message = "AccessToken获取异常";
                ExceptionHandler.HandleException(ex);
                LogHelper.WriteYilianyun(allResult.Message + ex.Message + ex.StackTrace.ToString());
            }
            return allResult;
        }

        /// <summary>
        /// 获取AccessToken
        /// </summary>
        /// <returns></returns>
        public ReturnData GetAccessToken(string machine_code)
        {
            ReturnData allResult = new ReturnData();
            string token = string.Empty;
            authBll = new YilianyunAuthorized();

            string where = string.Format(" Machine_Code = '{0}'", EscapeSql(machine_code));
            // The authorization row is found by terminal code only, without the merchant or the
            // database name.
            ModelYilianyunAuthorized model = authBll.GetModel(where);

            if (model != null)
            {
                DateTime expiresTime = Transform.TransDateTime(model.ExpiressEndTime);
                // The token counts as expired when now equals or passes the stored expiry. With an
                // expiry at 10:00, a call at exactly 10:00 refreshes.
                if (DateTime.Now >= expiresTime)
                {
                    token = RefreshAccessToken(model.Machine_Code, model.Refresh_Token);
                }
                else
                {
                    token = model.Access_Token;
                }

                // An empty token here means the refresh failed or the stored token was empty.
                if (string.IsNullOrEmpty(token))
                {
                    allResult.Message = "AccessToken已过期";
                }
                else
                {
                    allResult.Result = true;
                    allResult.ReturnObj = token;
                }
            }
            else
            {
                allResult.Message = "终端号：" + machine_code + "授权信息缺失";
            }
            return allResult;
        }

        /// <summary>
        /// 刷新AccessToken
        /// </summary>
        public string RefreshAccessToken(string machine_code, string refresh_token)
        {
            // Returns the new access token, or an empty string when the API call fails or throws.
            authBll = new YilianyunAuthorized();
            string token = string.Empty;

            try
            {
                LogHelper.WriteYilianyun("==================RefreshAccessToken方法参数 machine_code: " + machine_code);
                YilianyunBaseOutputModel<AccessTokenOutputModel> result = YilianyunApi.RefreshToken(machine_code, refresh_token);
                LogHelper.WriteYilianyun("==================RefreshAccessToken方法执行结果:" + result.ToJson());
                if (result.IsSuccess())
                {
                    // The token is read before UpdateToken runs. If UpdateToken throws, the catch
                    // below still returns this token.
                    token = result.Body.Access_Token;
                    // The database result is only logged. If the update fails, the stored expiry
                    // stays old, so the next GetAccessToken refreshes again.
                    bool isEx = UpdateToken(result.Body);
                    LogHelper.WriteYilianyun("==================RefreshAccessToken方法更新数据库的执行结果:" + isEx);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex.Message + ex.StackTrace.ToString());
                LogHelper.WriteYilianyun("==================RefreshAccessToken方法执行异常:" + ex.Message + ex.StackTrace.ToString());
            }
            return token;
        }
        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value can sit inside '...' in SQL text; for example
            // it's becomes it''s. Null stays null, and string.Format turns it into an empty quoted
            // value.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
