/*
 * Exposes customer-facing service operations: saving and soft-deleting receive addresses, reading
 * and writing a customer's bank details, submitting join applications, and sending and checking
 * SMS verification codes. Most operations turn a manufacturer id into a database name with
 * AccountBll.GetDbName and then build BLL objects bound to that database. Results travel in
 * ReturnData, which some methods return directly and others serialize to JSON. SendPwdSMS and
 * SendSMS both send through GetSendSMS. CheckSMSCode later matches the submitted code against the
 * newest matching SMS log row, so a code must be sent before it can be checked.
 */
using System;
using System.Web.Services;
using BraveRel.Comm;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Net.Cache;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Specialized;
using System.Web;
using BraveRel.Model;
using BraveRel.BLL;
using LitJson;
using Newtonsoft.Json;
using System.Drawing;
using ReceiveAddressData = BraveRel.Model.ReceiveAddressData;
using CustomerData = BraveRel.Model.CustomerData;
using JoinInfo = BraveRel.Model.JoinInfo;
using StaffData = BraveRel.Model.StaffData;
using AttachmentDataTemp = BraveRel.Model.AttachmentDataTemp;
using SMSLog = BraveRel.Model.SMSLog;

namespace BraveRel.WebService
{
    /// <summary>
    /// 加盟商、业务员客户接口
    /// </summary>
    public partial class CustomerOrderService : ICustomerOrder
    {
        /// <summary>
        /// Region input comes either as space-separated codes in goodsaddress, which wins when
        /// non-empty, or as comma-separated names in goodsaddressName, which are turned into codes.
        /// The method then inserts a new address when addressid is empty, or updates one when
        /// addressid is among this customer's released addresses. If both region inputs are empty,
        /// the codes stay empty: a new record gets no Province/City/Area and an updated one keeps
        /// its old values.
        /// </summary>
        public ReturnData SaveCustomeraddress(string dbkey, string addressid, string cid, string cname, string telephone, string congisne, string goodsaddress, string goodsaddressName, string address, bool isDefault)
        {
            ReturnData retData = new ReturnData()
            {

            };

            string[] arr = null;

            string provinceCode = string.Empty;
            string cityCode = string.Empty;
            string areaCode = string.Empty;

            //使用省市区Code形式
            if (!string.IsNullOrEmpty(goodsaddress))
            {
                // Example: "110000 110100 110101" gives province 110000, city 110100 and area
                // 110101. Fewer parts leave the later codes empty and extra parts are ignored.
                // With a double space, "110000  110101" yields an empty arr[1], so cityCode stays
                // empty and 110101 becomes the area.
                arr = goodsaddress.Split(' ');

                if (arr.Length > 0)
                {
                    if (arr[0] != null && arr[0].Trim() != "")
                    {
                        provinceCode = arr[0].Trim().ToString();
                    }

                    if (arr.Length > 1 && arr[1] != null && arr[1].Trim() != "")
                    {
                        cityCode = arr[1].Trim().ToString();
                    }

                    if (arr.Length > 2 && arr[2] != null && arr[2].Trim() != "")
                    {
                        areaCode = arr[2].Trim().ToString();
                    }
                }
            }
            else if (!string.IsNullOrEmpty(goodsaddressName))
            {
                try
                {
                    //使用省市区中文名称形式
                    arr = goodsaddressName.Split(',');
                    // Exactly three names are required. For example, "A,B" returns this message
                    // before any region lookup is made.
                    if (arr.Length != 3)
                    {
                        retData.Message = "收货地址不正确，请重新选择";
                        return retData;
                    }

                    //获取省编码
                    provinceCode = ConfigHelper.GetRegionId("province", arr[0]).ToString();
                    // A region id of 0 is treated as "province not found".
                    if (provinceCode == "0")
                    {
                        retData.Message = "收货地址(省)不正确，请重新选择";
                        return retData;
                    }

                    //获取市编码
                    NameValueCollection citiesNVC = ConfigHelper.GetRegionList("city", provinceCode);
                    // Keys are region names and values are codes. The first key equal to arr[1]
                    // wins. The entries are not trimmed here, so "A, B, C" with spaces after the
                    // commas does not match.
                    for (int i = 0; i < citiesNVC.Count; i++)
                    {
                        if (citiesNVC.GetKey(i) == arr[1])
                        {
                            cityCode = citiesNVC.Get(i);
                            break;
                        }
                    }
                    if (string.IsNullOrEmpty(cityCode))
                    {
                        retData.Message = "收货地址(市)不正确，请重新选择";
                        return retData;
                    }

                    //获取区编码
                    NameValueCollection areasNVC = ConfigHelper.GetRegionList("area", provinceCode, cityCode);

                    for (int i = 0; i < areasNVC.Count; i++)
                    {
                        if (areasNVC.GetKey(i) == arr[2])
                        {
                            areaCode = areasNVC.Get(i);
                            break;
                        }
                    }
                    if (string.IsNullOrEmpty(areaCode))
                    {
                        retData.Message = "收货地址(区)不正确，请重新选择";
                        return retData;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception during name-to-code conversion is logged and reported with one
                    // generic message.
                    ExceptionHandler.HandleException(ex);
                    retData.Message = "收货地址转换失败";
                    return retData;
                }
            }

            ReceiveAddressDataBll receiveAddBll = new ReceiveAddressDataBll(dbkey);

            ReceiveAddressData Rcmodel = null;
            List<ReceiveAddressData> addresses = null;
            List<ReceiveAddressData> GetAddress = null;
            // A missing cid, or the literal "undefined", skips all saving, and retData is returned
            // as it was built.
            if (!string.IsNullOrEmpty(cid) && cid != "undefined")
            {
                // The customer's released addresses are used only to confirm that addressid
                // belongs to this customer.
                addresses = receiveAddBll.GetModelList(string.Format("[CustomerId]='{0}' AND [Release]=1", cid.TransGuid()));

                if (!string.IsNullOrEmpty(addressid))
                {
                    // GetAddress stays null when addressid is empty, and that is what selects the
                    // insert branch below.
                    GetAddress = addresses.Where(a => a.Id == Transform.TransInt64(addressid)).ToList();
                }
                try
                {
                    //添加收货地址信息
                    if (GetAddress == null)
                    {
                        Rcmodel = new ReceiveAddressData();
                        Rcmodel.Id = GetRandomId.CreateModelId();
                        // A malformed cid makes Guid.Parse throw. The catch below logs it and the
                        // method returns without saving.
                        Rcmodel.CustomerId = Guid.Parse(cid);
                        // A null cname, telephone or congisne throws on Trim. That is also caught,
                        // so nothing is saved.
                        if (!string.IsNullOrEmpty(cname.Trim()))
                        {
                            Rcmodel.Name = cname;
                        }
                        // Unlike the update path, the insert checks address without trimming, so a
                        // whitespace-only address is stored as given.
                        if (!string.IsNullOrEmpty(address))
                        {
                            Rcmodel.Address = address;
                        }
                        if (!string.IsNullOrEmpty(telephone.Trim()))
                        {
                            Rcmodel.Phone = telephone;
                        }
                        if (!string.IsNullOrEmpty(congisne.Trim()))
                        {
                            Rcmodel.Consignee = congisne;
                        }
                        Rcmodel.IsDefault = isDefault;
                        if (!string.IsNullOrEmpty(provinceCode.Trim()))
                        {
                            Rcmodel.Province = Transform.TransInt32(provinceCode);
                        }

                        if (!string.IsNullOrEmpty(cityCode.Trim()))
                        {
                            Rcmodel.City = Transform.TransInt32(cityCode);
                        }

                        if (!string.IsNullOrEmpty(areaCode.Trim()))
                        {
                            Rcmodel.Area = Transform.TransInt32(areaCode);
                        }
                        Rcmodel.Release = true;
                        Rcmodel.CreateTime = DateTime.Now;

                        // UpdateDefault runs only after Save succeeds and receives the new row's
                        // Id. If Save returns false, control leaves the try and the final return
                        // sends retData with Result untouched.
                        if (receiveAddBll.Save(Rcmodel))
                        {
                            if (isDefault)
                            {
                                receiveAddBll.UpdateDefault(Convert.ToInt64(Rcmodel.Id), Guid.Parse(cid));
                            }
                            retData.Result = true;
                            // The saved row is read back by Id and mapped through
                            // GetReceiveAddress for the caller.
                            retData.ReturnObj = GetReceiveAddress(receiveAddBll.GetModel(Rcmodel.Id));
                            return retData;
                        }
                    }
                    else if (!string.IsNullOrEmpty(addressid) && GetAddress.Count > 0)
                    {
                        // The row is reloaded by id instead of reusing GetAddress[0].
                        Rcmodel = receiveAddBll.GetModel(Convert.ToInt64(addressid));

                        if (!string.IsNullOrEmpty(cname.Trim()))
                        {
                            Rcmodel.Name = cname;
                        }
                        // The update path trims address before checking it, so a null address
                        // throws here and is caught below.
                        if (!string.IsNullOrEmpty(address.Trim()))
                        {
                            Rcmodel.Address = address;
                        }
                        if (!string.IsNullOrEmpty(telephone.Trim()))
                        {
                            Rcmodel.Phone = telephone;
                        }
                        if (!string.IsNullOrEmpty(congisne.Trim()))
                        {
                            Rcmodel.Consignee = congisne;
                        }

                        // IsDefault is always overwritten with the passed flag, even when the
                        // other fields are left unchanged.
                        Rcmodel.IsDefault = isDefault;

                        if (!string.IsNullOrEmpty(provinceCode.Trim()))
                        {
                            Rcmodel.Province = Transform.TransInt32(provinceCode);
                        }

                        if (!string.IsNullOrEmpty(cityCode.Trim()))
                        {
                            Rcmodel.City = Transform.TransInt32(cityCode);
                        }

                        if (!string.IsNullOrEmpty(areaCode.Trim()))
                        {
                            Rcmodel.Area = Transform.TransInt32(areaCode);
                        }

                        Rcmodel.Release = true;
                        // On update, UpdateDefault is called before Save, which is the reverse of
                        // the insert order.
                        if (isDefault)
                        {
                            receiveAddBll.UpdateDefault(Convert.ToInt64(addressid), Guid.Parse(cid));
                        }

                        retData.Result = receiveAddBll.Save(Rcmodel);
                        if (retData.Result)
                        {
                            retData.ReturnObj = GetReceiveAddress(receiveAddBll.GetModel(Rcmodel.Id));
                        }
                        return retData;
                    }
                    else
                    {
                        return retData;
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                }
            }
            return retData;
        }


        /// <summary>
        /// Soft delete: setting Release=0 removes the row from the [Release]=1 list that
        /// SaveCustomeraddress uses. An empty id returns false without touching the database.
        /// Exceptions are logged and also return false.
        /// </summary>
        bool ICustomerOrder.DeleteReceAddress(string dbkey, string addressId)
        {
            if (!string.IsNullOrEmpty(addressId))
            {
                try
                {
                    return new ReceiveAddressDataBll(dbkey).Update("Release=0", string.Format("Id='{0}'", Transform.TransInt64(addressId)));
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                }
            }
            return false;
        }

        /// <summary>
        /// 获取客户的银行账户信息
        /// </summary>
        /// <param name="manufacturersId">厂家id</param>
        /// <param name="customerId">客户id</param>
        /// <returns></returns>
        public ReturnData GetBankInfo(string manufacturersId, string customerId)
        {
            ReturnData ret = new ReturnData();
            try
            {
                // Both bank methods repeat the same chain: manufacturer id, then database name,
                // then customer. Each failed step returns its own message.
                if (string.IsNullOrEmpty(manufacturersId))
                {
                    ret.Message = "manufacturersId不能为空";
                    return ret;
                }
                //根据mid获取厂家数据库名称
                string dbname = new AccountBll().GetDbName(manufacturersId.TransGuid());
                if (string.IsNullOrEmpty(dbname))
                {
                    ret.Message = "manufacturersId错误，找不到对应厂家";
                    return ret;
                }
                //数据库操作类
                CustomerDataBll customerBll = new CustomerDataBll(dbname);
                //查找客户
                CustomerData customer = customerBll.GetModel(customerId.TransGuid());
                if (customer == null)
                {
                    ret.Message = "客户不存在";
                    return ret;
                }
                //构造返回值
                var retData = new { customer.BankAccount, customer.BankAccountName, customer.BankName };
                ret.Result = true;
                ret.Message = "调用成功";
                ret.ReturnObj = retData;
            }
            catch (Exception er)
            {
                ret.Message = "调用失败";
                ExceptionHandler.HandleException(er);
            }
            return ret;
        }

        /// <summary>
        /// 保存客户的银行信息
        /// </summary>
        /// <param name="manufacturersId">厂家id</param>
        /// <param name="customerId">客户id</param>
        /// <param name="bankAccount">银行账户</param>
        /// <param name="bankAccountName">开户名</param>
        /// <param name="bankName">开户银行</param>
        /// <returns></returns>
        public ReturnData SaveBankInfo(string manufacturersId, string customerId, string bankAccount, string bankAccountName, string bankName)
        {
            ReturnData ret = new ReturnData();
            try
            {
                if (string.IsNullOrEmpty(manufacturersId))
                {
                    ret.Message = "manufacturersId不能为空";
                    return ret;
                }
                //根据mid获取厂家数据库名称
                string dbname = new AccountBll().GetDbName(manufacturersId.TransGuid());
                if (string.IsNullOrEmpty(dbname))
                {
                    ret.Message = "manufacturersId错误，找不到对应厂家";
                    return ret;
                }
                //数据库操作类
                CustomerDataBll customerBll = new CustomerDataBll(dbname);
                //查找客户
                CustomerData customer = customerBll.GetModel(customerId.TransGuid());
                if (customer == null)
                {
                    ret.Message = "客户不存在";
                    return ret;
                }
                // All three fields are overwritten with whatever was passed, null or empty
                // included, so callers send the full set. When Update returns false, no message is
                // set.
                customer.BankAccount = bankAccount;
                customer.BankAccountName = bankAccountName;
                customer.BankName = bankName;
                ret.Result = customerBll.Update(customer);
                if (ret.Result)
                {
                    ret.Message = "保存成功";
                }
            }
            catch (Exception er)
            {
                ret.Message = "调用失败";
                ExceptionHandler.HandleException(er);
            }
            return ret;
        }



        /// <summary>
        /// Records a join application and returns ReturnData as JSON. It rejects a mobile number
        /// already used, saves the JoinInfo, moves staged attachments to permanent storage, and
        /// notifies by SMS and WeChat template. Failures before or during saving leave the preset
        /// failure message in the JSON.
        /// </summary>
        string ICustomerOrder.AddJoinInfo(string Id, string mid, string customerId, string proposerId, string mobile, string companyName, string eamil, string linkman, string job, string address, string joinCause, string companyWebsite, string remark, string referrer, string phone)
        {
            ReturnData ret = new ReturnData();
            ret.Message = "提交信息失败";
            try
            {
                JoinInfo ji = new JoinInfo();
                //根据厂家Id获取数据库名称
                string dbName = new AccountBll().GetDbName(mid.TransGuid());
                CustomerDataBll cust = new CustomerDataBll(dbName);
                //查询提交加盟信息的手机号码是否使用过
                JoinInfo joinInfo = new BLL.JoinInfo(dbName).GetModel($" Mobile='{Transform.TransInt64(mobile)}'and Mobile is not null");
                if (joinInfo != null)
                {
                    ret.Result = false;
                    ret.Message = "该手机号码已使用,不能再次使用,";
                    return JsonConvert.SerializeObject(ret);
                }
                // A client-supplied Id matters because attachments staged under that ItemId are
                // picked up after saving.
                ji.Id = string.IsNullOrEmpty(Id) ? Guid.NewGuid() : Id.TransGuid();
                if (!string.IsNullOrEmpty(customerId))
                {
                    ji.CustomerId = customerId.TransGuid();
                }
                else
                {
                    ji.CustomerId = Guid.Empty;
                }
                // long.Parse throws on a non-numeric mobile. The catch logs it and the JSON keeps
                // "提交信息失败".
                ji.Mobile = long.Parse(mobile);
                Guid proposerIdT = proposerId.TransGuid();
                ji.ManufacturersId = mid.TransGuid();
                ji.ProposerId = proposerIdT;
                ji.Mobile = long.Parse(mobile);
                ji.CompanyName = companyName;
                ji.Email = eamil;
                ji.Linkman = linkman;
                ji.Job = job;
                ji.Address = address;
                ji.JoinCause = joinCause;
                ji.CompanyWebsite = companyWebsite;
                ji.Remark = remark;
                string referrerCh = string.Empty;

                StaffDataBll staffBll = new StaffDataBll(dbName);

                // The referrer name is resolved in two steps. First comes the name of the staff
                // member who owns the proposer's customer record. A valid referrer staff id then
                // replaces it. Example: a proposer whose customer has staff A plus referrer staff
                // B saves "B". With neither, the referrer is an empty string.
                if (proposerIdT != Guid.Empty)
                {
                    //查询提交加盟信息的客户名字
                    CustomerData customer = cust.GetModel(proposerIdT);
                    if (customer != null)
                    {
                        //查询客户所属业务员姓名
                        StaffData s = staffBll.GetModel(customer.StaffId);
                        if (s != null)
                        {
                            referrerCh = s.Name;
                        }
                    }
                }

                Guid referrerIdT = referrer.TransGuid();
                if (referrerIdT != Guid.Empty)
                {
                    StaffData s = staffBll.GetModel(referrerIdT);
                    if (s != null)
                    {
                        //查询推荐人姓名
                        referrerCh = s.Name;
                    }
                }
                //推荐人
                ji.Referrer = referrerCh;
                ji.Phone = phone;
                ji.CreateTime = DateTime.Now;
                bool result = new BLL.JoinInfo(dbName).Save(ji);
                ret.Result = result;
                if (result)
                {
                    // Staged attachment rows are matched on ItemId equal to the new application's
                    // Id.
                    List<AttachmentDataTemp> atts = new BLL.AttachmentDataTemp(dbName).GetModelList($" ItemId='{ji.Id}'");
                    for (int a = 0; a < atts.Count; a++)
                    {
                        BraveRel.Model.AttachmentOtherData model = new BraveRel.Model.AttachmentOtherData();
                        // Each copy gets a fresh Id. ItemId, names, size, manufacturer and
                        // category come from the staged row.
                        model.Id = GetRandomId.CreateModelId();
                        model.ItemId = atts[a].ItemId.TransGuid();
                        model.SaveName = atts[a].SaveName;
                        model.ManufacturersId = atts[a].ManufacturersId;
                        model.OldName = atts[a].OldName;
                        model.Size = atts[a].Size;
                        model.Category = Convert.ToInt32(atts[a].Category);
                        if (new AttachmentOtherDataBll(dbName).Add(model))
                        {
                            // The delete filters by ItemId, which every row in this loop shares.
                            // The first successful Add therefore clears all staged rows for the
                            // item, while the in-memory atts list still drives the remaining
                            // copies.
                            new BLL.AttachmentDataTemp(dbName).DeleteByWhere($"[ItemId]='{atts[a].ItemId}'");
                        }
                    }
                    SMSBll smsBll = new SMSBll(dbName);
                    WXTemplateBll wxBll = new WXTemplateBll(dbName);
                    // Both notifications run only after a successful save. An SMS failure is only
                    // logged, the WeChat result is not checked, and ret.Result stays the save
                    // result.
                    ReturnData rdsms = smsBll.SMSToCustomerLeague(mid.TransGuid(), customerId.TransGuid(), ji.Id, referrerIdT);

                    wxBll.SendTemplateMsgToCustomerLeague(mid.TransGuid(), customerId.TransGuid(), ji.Id, referrerIdT);
                    if (!rdsms.Result)
                    {
                        ExceptionHandler.HandleException($"收到加盟信息后，给相关业务员发送短信失败。");
                    }
                }
            }

            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(ret);
        }

        /// <summary>
        /// Password-recovery SMS. The account must map to exactly one login of type 2 or 4. A
        /// customer row must then match both Account and LinkmanPhone and share the login's
        /// ParentId. The code is sent using that customer's manufacturer and parent ids. Types 3
        /// and 1 get specific refusals, and other types get no message.
        /// </summary>
        public string SendPwdSMS(string mid, string affidataId, string phone,string account,string sendType,bool isMutilAgency = false)
        {
            ReturnData ret = new ReturnData();
            List<BraveRel.Model.LoginData> retData = new List<BraveRel.Model.LoginData>();
            retData = new AccountBll().accountCk(account);
            if (retData != null && retData.Count == 1)
            {
                BraveRel.Model.LoginData login = retData[0];
                if (login.Type == 2 || login.Type == 4)
                {
                    string dbname = new AccountBll().GetDbName(login.ManufacturersId);
                    // Single quotes are doubled so the values can sit inside the quoted literals
                    // of the filter string.
                    string safeAccount = account?.Replace("'", "''");
                    string safePhone = phone?.Replace("'", "''");
                    string custom_where = $" Account='{safeAccount}' and LinkmanPhone='{safePhone}'";

                    CustomerData cmodel = new CustomerDataBll(dbname).GetModel(custom_where);

                    if (cmodel != null && login.ParentId == cmodel.ParentId)
                    {
                        // sendType is passed on unchanged, and the whole customer record goes back
                        // in ReturnObj.
                        ReturnData r = GetSendSMS(cmodel.ManufacturersId.ToString(), cmodel.ParentId.ToString(), phone, sendType);
                        ret.Message = r.Message;
                        ret.ReturnObj = cmodel;
                        ret.Result = r.Result;
                    }
                    else
                    {
                        ret.Message = "该账号不存在";
                    }
                }
                else
                {
                    if ((login.Type == 3) == true)
                    {
                        ret.Message = "员工账号不支持密码找回";
                    }

                    if ((login.Type == 1) == true)
                    {
                        ret.Message = "厂家账号不支持密码找回，请联系系统服务商";
                    }
                }
            }
            else
            {
                // Zero logins gives "account does not exist". More than one login gives the
                // "abnormal account" message.
                if (retData.Count == 0)
                {
                    ret.Message = "该账号不存在";
                }

                if (retData != null && retData.Count > 1)
                {
                    ret.Message = "该账号异常,请联系系统服务商";
                }
            }

            return JsonConvert.SerializeObject(ret);
        }

        /// <summary>
        /// Sends a verification code and reports the outcome in ReturnData. It starts as success
        /// and each failure overwrites Result and Message. For registration types, a phone already
        /// registered is refused before anything is sent.
        /// </summary>
        public ReturnData GetSendSMS(string mid, string affidataId, string phone, string sendType)
        {
            ReturnData ret = new ReturnData();
            ret.Result = true;
            ret.Message = "发送成功";
            string errMessage = "短信发送失败,请联系客服";
            // With no affidataId, the manufacturer id stands in as the customer id.
            string affId = string.IsNullOrEmpty(affidataId) ? mid : affidataId;
            Guid designerId = mid.TransGuid();
            Guid customerId = affId.TransGuid();
            try
            {
                //获取数据库名称
                string dbname = new AccountBll().GetDbName(mid.TransGuid());
                if (string.IsNullOrEmpty(dbname))
                {
                    ret.Result = false;
                    ret.Message = errMessage;
                    ExceptionHandler.HandleException($"发送短信时传输的mid有误，数据库名称获取失败,厂家Id:{mid}手机号:{phone}");
                    return ret;
                }

                // SMSToCustomerAfterRegisterCheck is renamed to SMSToRegister. CheckSMSCode does
                // the same mapping, so send and check use one ActionCode.
                if ($"SMSToCustomerAfterRegisterCheck".Equals(sendType) || $"SMSToRegister".Equals(sendType))
                {
                    sendType = "SMSToRegister";
                    string safeMid = mid?.Replace("'", "''");
                    string safeAffidataId = affidataId?.Replace("'", "''");
                    string safePhone = phone?.Replace("'", "''");
                    // A phone counts as registered if it appears as either CustomerName or
                    // LinkmanPhone under this manufacturer. When affidataId is given, the search
                    // is narrowed to that parent.
                    string selectWhere = $" ManufacturersId = '{safeMid}' and (CustomerName = '{safePhone}' or LinkmanPhone= '{safePhone}')";

                    if (!string.IsNullOrEmpty(affidataId))
                    {
                        selectWhere = $" ManufacturersId = '{safeMid}' and parentid='{safeAffidataId}' and (CustomerName = '{safePhone}' or LinkmanPhone= '{safePhone}')";
                    }

                    if (new CustomerDataBll(dbname).Exists(selectWhere))
                    {
                        ret.Result = false;
                        ret.Message = "该手机号已经被注册";
                        ExceptionHandler.HandleException($"该手机号已经被注册,厂家Id:{mid}手机号:{phone}");
                        return ret;
                    }
                }
                //验证码
                string code = Utility.RandomCode(6);
                string msg = code + "(你的手机验证码),如非本人操作请忽略.";

                SMSBll smsBll = new SMSBll(dbname);
                ReturnData rd = new ReturnData();
                //忘记密码修改不需要限制发送条数，防止修改密码失败时，不能发送短信
                if (!"SMSToCustomerForgetPwdReset".Equals(sendType))
                {
                    // CheckSend decides whether another message may go out for this manufacturer,
                    // customer and type. When it fails, the generic error is returned and nothing
                    // is sent.
                    rd = smsBll.CheckSend(mid.TransGuid(), affidataId.TransGuid(),sendType);
                }
                else
                {
                    rd.Result = true;
                }
                //发送短信验证码
                if (rd.Result)
                {
                    // Only the Result of SendSMS is read. Its message is replaced by the generic
                    // error text.
                    if (!smsBll.SendSMS(mid.TransGuid(), affidataId.TransGuid(), sendType, phone, code, msg).Result)
                    {
                        ret.Result = false;
                        ret.Message = errMessage;
                        return ret;
                    }
                }
                else
                {
                    ret.Result = false;
                    ret.Message = errMessage;
                    return ret;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                ret.Message = errMessage;
                ret.Result = false;
            }
            return ret;
        }

        /// <summary>
        /// JSON wrapper around GetSendSMS with the same arguments and behaviour.
        /// </summary>
        public string SendSMS(string mid, string affidataId, string phone, string sendType)
        {
            return JsonConvert.SerializeObject(GetSendSMS(mid, affidataId, phone, sendType));
        }

        /// <summary>
        /// Checks a code sent earlier. When account is given, mid and affidataId are replaced by
        /// the customer's ManufacturersId and ParentId, the same ids SendPwdSMS used to send. This
        /// keeps the log lookup aligned even if the caller passes other ids.
        /// </summary>
        public string CheckSMSCode(string mid, string affidataId, string phone, string phoneCode, string sendType, string account)
        {
            ReturnData ret = new ReturnData();
            ret.Result = true;
            ret.Message = "验证成功";
            try
            {
                string dbname = new AccountBll().GetDbName(mid.TransGuid());

                if (!string.IsNullOrEmpty(account))
                {
                    List<BraveRel.Model.LoginData> retData = new AccountBll().accountCk(account);
                    if (retData != null && retData.Count > 0)
                    {
                        // Only the first login is used here, even when the account matches
                        // several.
                        BraveRel.Model.LoginData login = retData[0];
                        dbname = new AccountBll().GetDbName(login.ManufacturersId);
                        if (login.Type == 2 || login.Type == 4)
                        {
                            string custom_where = $" Account='{account.Replace("'", "''")}' and LinkmanPhone='{phone?.Replace("'", "''")}'";

                            CustomerData cmodel = new CustomerDataBll(dbname).GetModel(custom_where);
                            if (cmodel != null)
                            {
                                mid = cmodel.ManufacturersId.ToString();
                                affidataId = cmodel.ParentId.ToString();
                            }
                        }
                    }
                }
                // An empty dbname can come from a bad mid or from a login whose manufacturer has
                // no database. Either way the "(001)" message is returned.
                if (string.IsNullOrEmpty(dbname))
                {
                    ret.Result = false;
                    ret.Message = "短信发送错误(001)，请联系客服"; //短信发送失败,数据库名称获取失败
                    return JsonConvert.SerializeObject(ret);
                }

                if("SMSToCustomerAfterRegisterCheck".Equals(sendType)) {
                    sendType = "SMSToRegister";
                }

                //验证
                SMSLogBll smsLogBll = new SMSLogBll(dbname);
                string safeMid = mid?.Replace("'", "''");
                string safeAffidataId = affidataId?.Replace("'", "''");
                string safePhone = phone?.Replace("'", "''");
                string safeSendType = sendType?.Replace("'", "''");
                // The log filter uses manufacturer, customer, receiving phone, a non-empty Result
                // and the action code. When affidataId is empty, mid is used as the CustomerId.
                string where = $" ManufacturersId='{safeMid}' and CustomerId='{safeAffidataId}' and Received='{safePhone}' and Result<>'' and ActionCode='{safeSendType}'";
                if (string.IsNullOrEmpty(affidataId))
                {
                    where = $" ManufacturersId='{safeMid}' and CustomerId='{safeMid}' and Received='{safePhone}'  and Result<>'' and ActionCode='{safeSendType}'";
                }
                // Rows are ordered by SendTime descending and only smslst[0] is compared. An older
                // code is therefore rejected once a newer one has been sent for the same filter.
                List<SMSLog> smslst = smsLogBll.GetModelList(1, "*", where, " SendTime DESC");
                // A null phoneCode throws on Equals and reaches the catch, which returns the
                // exception message.
                if (smslst == null || smslst.Count <= 0 || !phoneCode.Equals(smslst[0].Result))
                {
                    ret.Result = false;
                    ret.Message = "验证码不正确";
                    return JsonConvert.SerializeObject(ret);
                }
                else
                {
                    if (phoneCode.Equals(smslst[0].Result))
                    {
                        //获取有效时间
                        double efftTime = Transform.TransDouble(ConfigHelper.GetConfig("utility", "SMSCode", "EffectiveTime"), 300);
                        TimeSpan ts = DateTime.Now - smslst[0].SendTime;
                        double difHour = ts.TotalSeconds;

                        if (efftTime < difHour)
                        {
                            ret.Result = false;
                            ret.Message = "验证码已过期，请重新获取";
                            return JsonConvert.SerializeObject(ret);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // On exception, the raw exception message is returned to the caller as the failure
                // text.
                ret.Message = ex.Message.ToString();
                ret.Result = false;
            }
            return JsonConvert.SerializeObject(ret);
        }

    }
}
