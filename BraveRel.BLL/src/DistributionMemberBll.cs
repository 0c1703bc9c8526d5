/*
 * Runs the distribution-member workflow on top of the inherited member table access (GetModel,
 * Exists, Add, Update, Delete, GetModelList): checking whether recruiting is open, deciding which
 * mini-program page a visitor goes to, creating, applying, auditing, enabling and disabling
 * members, and building team lists and analysis data. A visit flows through GetSmallDisLibrarySet,
 * which calls CheckDisRecruitState and CheckDisApplyCustomer and, for face-to-face visits,
 * FaceToFaceRecruit, which in turn calls CreateDistributionMember and the data layer's audit.
 * Every method shares _dbName and _dal, and the helper business objects it builds, including fresh
 * DistributionMemberBll instances, all receive the same _dbName. Most results travel back in
 * ReturnData, with Result, numeric State codes, Message and up to two payload objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using BraveRel.DAL;
using BraveRel.Model;

using BraveRel.Comm;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// 分销客户业务类
    /// </summary>
    public class DistributionMemberBll : DistributionMember
    {
        /// <summary>
        /// Database key handed to every helper business object created inside the methods; it stays
        /// empty when the parameterless constructor is used, so those helpers then receive an empty
        /// key as well.
        /// </summary>
        string _dbName;
        /// <summary>
        /// 数据操作对象
        /// </summary>
        private DistributionMemberDal _dal;

        /// <summary>
        /// 分销会员Log
        /// </summary>
        DistributionMemberLog _distributionMemberLog;

        /// <summary>
        /// Leaves _dbName empty and builds the data layer with its own default constructor, while
        /// the base class also uses its default constructor.
        /// </summary>
        public DistributionMemberBll()
        {
            this._dbName = string.Empty;
             _dal = new DistributionMemberDal();
        }

        /// <summary>
        /// Passes the same key to the base class and to the data layer, so inherited queries such
        /// as GetModel, Exists and Update and every _dal call run against one database.
        /// </summary>
        public DistributionMemberBll(string dbName):base(dbName)
        {
            this._dbName = dbName;
            this._dal = new DistributionMemberDal(dbName);
        }

        /// <summary>
        /// Decides whether recruiting is open for the account affidataId and, when an inviter is
        /// given, whether that inviter may recruit. The commission setting row whose CustomerId is
        /// affidataId must exist and have Switch on, otherwise State 1001. An inviter who is an
        /// approved member of this account may only recruit if they are level 1 and the setting
        /// allows two levels with TwoRecruitState 1. An inviter who is not a member falls back to
        /// OneRecruitState, as does a call with no inviter. Success gives Result true, State 1 and
        /// an empty Message.
        /// </summary>
        public ReturnData CheckDisRecruitState(Guid affidataId, Guid inviterId)
        {
            ReturnData r = new ReturnData();
            CustomerDataBll customerDataBll = new CustomerDataBll(_dbName);
            DistributionMemberBll disMemberBll = new DistributionMemberBll(_dbName);
            DistributionCommission disCommissionBll = new DistributionCommission(_dbName);
            DistributionLibraryBll disLibBll = new DistributionLibraryBll(_dbName);
            SystemSettingBll settingBll = new SystemSettingBll(_dbName);

            // The setting is matched on CustomerId alone, without a Release filter, unlike the
            // lookup in GetSmallDisLibrarySet, which also requires Release=1.
            Model.DistributionCommission disCommissionSet = disCommissionBll.GetModel(string.Format(" CustomerId='{0}'", affidataId));
            if (disCommissionSet == null)
            {
                r.Result = false;
                r.State = 1001;
                r.Message = ("尚未进行分销设置");
                return r;
            }
            if (disCommissionSet.Switch == false)
            {
                r.Result = false;
                r.State = 1001;
                r.Message = ("分销功能关闭");
                return r;
            }

            bool result = true;
            string strErorr = "";
            // Failure code stays 1001 for a closed recruitment switch and is only changed to 1002
            // when the inviter is rejected, so callers can tell the two cases apart by State.
            int code = 1001;
            if (inviterId != Guid.Empty)
            {
                //邀请人为分销员
                Model.DistributionMember dism = disMemberBll.GetModel(string.Format(" CustomerId='{0}' and QuarazoDataId = '{1}' and Release=1 and AuditState = 1 ", inviterId, affidataId));
                if (dism != null)
                {

                    // Example: an inviter with DistributionLevel 1, a setting with
                    // DistributionLevel 2 and TwoRecruitState 1, and inviter UseState 1 gives
                    // Result true and State 1. If TwoRecruitState is 0 instead, the result is
                    // false, State 1001 and the message says second-level recruiting is closed.
                    if (dism.DistributionLevel == 1)
                    {
                        result = (disCommissionSet.DistributionLevel == 2 && disCommissionSet.TwoRecruitState == 1) ? true : false;
                        if (!result)
                        {
                            strErorr = "二级分销招募关闭";
                        }
                        else
                        {
                            // The lookup already requires Release=1, so in practice this branch
                            // turns on UseState: any value except 2 lets the inviter recruit.
                            if (dism.Release && dism.UseState != 2)
                            {
                                //验证通过
                            }
                            else
                            {
                                result = false;
                                strErorr = "邀请人无效";
                                code = 1002;
                            }
                        }
                    }
                    else
                    {
                        // An approved inviter at level 2 cannot recruit at all, because only two
                        // levels exist; this returns State 1002.
                        result = false;
                        strErorr = "邀请人无效";
                        code = 1002;
                    }

                }
                else
                {
                    // The inviter id does not match an approved member of this account, so the
                    // visitor is treated as a first-level recruit and only OneRecruitState
                    // matters.
                    result = (disCommissionSet.OneRecruitState == 1) ? true : false;
                    if (!result)
                    {
                        strErorr = "一级分销招募关闭";
                    }

                }
                // Returns early so the no-inviter check below is not run a second time.
                r.Result = result;
                r.State = result ? 1 : code;
                r.Message = strErorr;
                return r;
            }

            // No inviter: only the first-level switch decides, and a closed switch reports State
            // 1001.
            result = (disCommissionSet.OneRecruitState == 1) ? true : false;
            if (!result)
            {
                strErorr = "一级分销招募关闭";
            }

            r.Result = result;
            r.State = result ? 1 : code;
            r.Message = strErorr;

            return r;
        }

        /// <summary>
        /// Builds the data for the recruitment landing page. ReturnObj always holds the released
        /// recruitment library of type 0 (possibly null), and ReturnObj2 always holds a dictionary
        /// whose "nextPage" value is "home", "disApply" or "disAudit", or is absent in one branch.
        /// The checks run in order: library exists, recruiting open (CheckDisRecruitState),
        /// customer eligible (CheckDisApplyCustomer), then the member records for this phone decide
        /// the page. Face-to-face visits with no approved record are approved on the spot through
        /// FaceToFaceRecruit.
        /// </summary>
        public ReturnData GetSmallDisLibrarySet(Guid mid, Guid affidataId, Guid inviterId, Guid customerId, string phone, bool isface, string wxinfo)
        {
            ReturnData r = new ReturnData();
            AccountBll accountBll = new AccountBll();
            DistributionMemberBll disMemberBll = new DistributionMemberBll(_dbName);
            DistributionLibraryBll disLibBll = new DistributionLibraryBll(_dbName);
            DistributionCommission disCommissionBll = new DistributionCommission(_dbName);
            CustomerDataBll customerBll = new CustomerDataBll(_dbName);

            // Only supplies the page Title; when no released setting exists, the title is empty
            // and nothing else depends on it.
            Model.DistributionCommission dis = disCommissionBll.GetModel(string.Format(" CustomerId='{0}' and Release=1", affidataId));
            Model.DistributionLibrary disLib = disLibBll.GetModel(string.Format(" QuarazoDataId='{0}' and DistributionType=0  and Release=1  ", affidataId));

            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("Title", dis != null ? dis.Title : string.Empty);
            dict.Add("isFace", isface);

            if (disLib == null)
            {
                r.Result = false;
                r.Message = "分销招募信息获取失败";
                r.State = 1001;
                dict.Add("nextPage", "home");
            }
            else
            {
                // Replaces r completely, so the State and Message from the recruitment check reach
                // the caller unchanged.
                r = CheckDisRecruitState(affidataId,inviterId);
                if (!r.Result)
                {
                    dict.Add("nextPage", "home");
                }
                else
                {
                    // CheckDisApplyCustomer sets no State, so 1003 is written here to mark an
                    // ineligible customer; its Message is kept.
                    r = CheckDisApplyCustomer(customerId, inviterId);
                    if (!r.Result)
                    {
                        r.State = 1003;
                        dict.Add("nextPage", "home");
                    }
                    else
                    {
                        
                            //会员信息存在
                            Model.DistributionMember disMember = disMemberBll.GetModel(string.Format("PhoneNumber='{0}' and QuarazoDataId = '{1}' and Release=1  and AuditState = 1",SqlSafe(phone), affidataId));
                            // A phone that is already approved under this account, for any
                            // inviter, skips joining and goes home with isFirstJoin false.
                            if (disMember != null)
                            {
                                r.Result = true;
                                dict.Add("isDisMember", disMember != null);
                                dict.Add("isFirstJoin", false);
                                dict.Add("nextPage", "home");
                            } 
                            else
                            {
                                // Second lookup is narrowed to this inviter but accepts any audit
                                // state, which finds pending or rejected applications made through
                                // the same link.
                                disMember = disMemberBll.GetModel(string.Format("InviterId='{0}' and  PhoneNumber='{1}' and QuarazoDataId = '{2}' and Release=1 ",inviterId, SqlSafe(phone), affidataId));
                                if (disMember == null)
                                {
                                    if (isface)
                                    {
                                        // Creates and approves a new member; on success ReturnObj
                                        // carries the new member Id, which is reloaded so the
                                        // summary keys below describe the stored record.
                                        r = FaceToFaceRecruit(mid, affidataId, customerId, inviterId, wxinfo, null);
                                        if (r.Result)
                                        {
                                            disMember = disMemberBll.GetModel((long)r.ReturnObj);
                                            dict.Add("isDisMember", disMember != null);
                                            dict.Add("isFirstJoin", true);
                                        }
                                        dict.Add("nextPage", "home");
                                    }
                                    else
                                    {
                                        // Not face-to-face and no application yet: the visitor is
                                        // sent to the application form.
                                        r.Result = true;
                                        dict.Add("nextPage", "disApply");
                                    }
                                }
                                else if(disMember.AuditState == 1)
                                {
                                    r.Result = true;
                                    dict.Add("isDisMember", true);
                                    dict.Add("isFirstJoin", false);
                                }
                                else
                                {
                                    // An earlier application under this inviter that is not
                                    // approved: face-to-face approves that same record, and
                                    // otherwise the visitor is sent to the audit-status page.
                                    if (isface)
                                    {
                                        r = FaceToFaceRecruit(mid, affidataId, customerId, inviterId, wxinfo,disMember);
                                        if (r.Result)
                                        {
                                            dict.Add("isDisMember", disMember != null);
                                            dict.Add("isFirstJoin", true);
                                            // The flags are added before the reload, so
                                            // "isDisMember" reflects the record that was passed in
                                            // rather than the reloaded one.
                                            disMember = disMemberBll.GetModel((long)r.ReturnObj);
                                        }
                                        dict.Add("nextPage", "home");
                                    }
                                    else
                                    {
                                        r.Result = true;
                                        dict.Add("nextPage", "disAudit");
                                    }
                                    
                                }
                            }
                            // Summary keys for the page: "isOwnDisMember" is true only when the
                            // member was invited by this inviter, and "AuditState" falls back to 2
                            // and "DisMemberId" to an empty string when no member exists.
                            dict.Add("isOwnDisMember", (disMember != null && disMember.InviterId == inviterId));
                            dict.Add("isJoin", disMember == null ? false : true);
                            dict.Add("AuditState", disMember != null ? disMember.AuditState : 2);
                            dict.Add("DisMemberId", disMember != null ? disMember.IdStr : string.Empty);
                            dict.Add("disMember", disMember);
                        
                    }
                }
            }
            r.ReturnObj = disLib;
            r.ReturnObj2 = dict;
            return r;
        }

        /// <summary>
        /// Approves a visitor on the spot. The customer must exist (otherwise State 1002) and pass
        /// CheckDisApplyCustomer (otherwise State 1003 with the reason prefixed). The WeChat info
        /// must be present and must parse (otherwise State 9001). With no existing record,
        /// CreateDistributionMember makes an already-approved member. With an existing record, its
        /// fields are set and the data layer audit is run, and a failed audit writes AuditState 2.
        /// Result is true only when the member ends with AuditState 1. ReturnObj holds the member
        /// Id, or 0 when no member was produced.
        /// </summary>
        public ReturnData FaceToFaceRecruit(Guid mid, Guid affidataId, Guid customerId, Guid inviterId, string wxinfo,Model.DistributionMember disMember)
        {
            DistributionMemberBll disMemberBll = new DistributionMemberBll(_dbName);
            DistributionCommission disCommissionBll = new DistributionCommission(_dbName);
            CustomerDataBll customerBll = new CustomerDataBll(_dbName);
            LevelDataBll levelBll = new LevelDataBll(_dbName);

            ReturnData r = new ReturnData();
            Model.CustomerData customerData = customerBll.GetModel(customerId);

            if (customerData != null)
            {
                // r is replaced by the eligibility result, so on success it carries Result true
                // into the branches below.
                r = CheckDisApplyCustomer(customerId, inviterId);
                if (!r.Result)
                {
                    r.State = 1003;
                    r.Message = "面对面招募失败，" + r.Message;
                }
                else
                {

                    if (string.IsNullOrEmpty(wxinfo))
                    {
                        r.State = 9001;
                        r.Result = false;
                        r.Message = "面对面招募失败，缺少微信授权信息";
                    }
                    else
                    {
                        AuthorizedInfoBll authorizedInfoBll = new AuthorizedInfoBll(_dbName);

                        JoinApplicationInfo applyInfo = new JoinApplicationInfo();
                        applyInfo.InviterId = inviterId.ToString();
                        // The phone comes from the customer's own LinkmanPhone, not from the
                        // caller, so the new record is keyed on the contact phone already on file.
                        applyInfo.PhoneNumber = customerData.LinkmanPhone;
                        try
                        {
                            // Malformed JSON throws and is reported as State 9001. The literal
                            // JSON null parses to a null object, and the ternaries below then
                            // store empty strings for the openid, appid and nickname.
                            applyInfo.wxinfo = Newtonsoft.Json.JsonConvert.DeserializeObject<wxinfo>(wxinfo);
                        }
                        catch (Exception ex)
                        {
                            applyInfo.wxinfo = null;
                            r.Result = false;
                            r.State = 9001;
                            r.Message = "面对面招募获取微信信息获取失败";
                            return r;
                        }
                        applyInfo.Remark = "面对面招募";
                        if (disMember == null)
                        {
                            // isface true makes CreateDistributionMember set the audit and use
                            // states to approved and in use, and run the data layer audit itself.
                            disMember = disMemberBll.CreateDistributionMember(mid, affidataId, customerData.Id, applyInfo, true);
                        }
                        else
                        {
                            disMember.CustomerId = customerData.Id;
                            disMember.AuditState = 1;
                            disMember.UseState = 1;
                            disMember.WXSmallOpenId = applyInfo.wxinfo != null ? applyInfo.wxinfo.openid : string.Empty;
                            disMember.WXSmallAppId = applyInfo.wxinfo != null ? applyInfo.wxinfo.appid : string.Empty;
                            disMember.WXOpenId = string.Empty;
                            disMember.WXName = applyInfo.wxinfo != null ? applyInfo.wxinfo.nickname : string.Empty;

                            if (disMember != null && disMember.AuditState == 1) {
                                // The data layer audit must return exactly 1. Example: a return of
                                // 0 or a negative code rewrites the row's AuditState to 2, and the
                                // in-memory copy is set to 2 so the check below reports State
                                // 9002.
                                if (_dal.AuditDistribution(disMember.Id, 1, 0, null, null) != 1)
                                {
                                    disMemberBll.Update(string.Format("[AuditState] = {0}", 2), string.Format("[Id] = '{0}'", disMember.Id));
                                    disMember.AuditState = 2;
                                }
                            }
                        }

                        // CreateDistributionMember returns null on any failure, which also lands
                        // in the State 9002 branch.
                        if (disMember != null && disMember.AuditState == 1)
                        {
                            r.Result = true;
                        }
                        else
                        {
                            r.Result = false;
                            r.State = 9002;
                            r.Message = "面对面审核失败";
                        }
                        // Callers read this value back with a cast to long and reload the member
                        // by Id.
                        r.ReturnObj = disMember != null ? disMember.Id : 0;
                    }
                }
            }
            else
            {
                r.State = 1002;
                r.Result = false;
                r.Message = "邀请人信息失效";
            }

            return r;
        }


        /// <summary>
        /// Checks whether a customer may become a distributor and returns only Result and Message,
        /// with no State. In order it rejects: no customer record, multi-level customers, Tourist
        /// and Applet account types, and customers tied to a staff account (non-empty
        /// StaffAccount). When an inviter is given, one more case is rejected: a customer who is
        /// already at the "distribution" customer level and whose bound member is level 2 cannot be
        /// recruited by an approved level-1 inviter under the same parent account.
        /// </summary>
        public ReturnData CheckDisApplyCustomer(Guid customerId, Guid inviterId)
        {
            ReturnData r = new ReturnData();
            CustomerDataBll customerDataBll = new CustomerDataBll(_dbName);
            LevelDataBll levelDataBll = new LevelDataBll(_dbName);
            DistributionMemberBll disMemberBll = new DistributionMemberBll(_dbName);
            Model.CustomerData customerData = customerDataBll.GetModel(customerId);
            if (customerData == null)
            {
                r.Result = false;
                r.Message = "未查询到客户账号信息";
                return r;
            }
            if (customerData.IsMultiLevel)
            {
                r.Result = false;
                r.Message = "多级客户不能成为分销员";
                return r;
            }
            if (customerData.AccountType == (int)AccountType.Tourist)
            {
                r.Result = false;
                r.Message = "游客不能成为分销员";
                return r;
            }
            if (customerData.AccountType == (int)AccountType.Applet)
            {
                r.Result = false;
                r.Message = "多级客户不能成为分销员";
                return r;
            }
            if (customerData.StaffAccount != Guid.Empty)
            {
                r.Result = false;
                r.Message = "员工不能成为分销员";
                return r;
            }
            if (inviterId != Guid.Empty)
            {

                // The distribution customer level is looked up by LevelCode "distribution" under
                // the customer's ParentId. The check below compares the customer's LevelId with it
                // and requires a non-zero DistributionMemberId before any member lookup.
                Model.LevelData disLevel = levelDataBll.GetModel(string.Format("ManufacturersId='{0}' AND (LevelCode='{1}') AND Release=1 ", customerData.ParentId, "distribution"));
                //申请人申请二级分销
                if (customerData.LevelId == disLevel.Id && customerData.DistributionMemberId != 0)
                {
                    // The member the customer is bound to, not the customer's own membership,
                    // decides the level-2 case.
                    Model.DistributionMember dm = disMemberBll.GetModel(customerData.DistributionMemberId);
                    if (dm != null)
                    {
                        if (dm.DistributionLevel == 2)
                        {
                            //判断邀请人是否一级分销
                            Model.DistributionMember dmInviter = disMemberBll.GetModel(string.Format("AuditState = 1 and CustomerId='{0}' and QuarazoDataId = '{1}' and Release=1 ", inviterId, customerData.ParentId));
                            if (dmInviter != null)
                            {
                                if (dmInviter.DistributionLevel == 1)
                                {
                                    r.Result = false;
                                    r.Message = "二级分销客户不能成为二级分销员";
                                    return r;
                                }
                            }

                        }
                    }
                }
            }


            // Every case that is not rejected above passes, including a customer with no inviter.
            r.Result = true;
            return r;
        }
        /// <summary>
        ///  分销客户转化（绑定客户关系和客户属性）
        /// </summary>
        /// <param name="mid">厂商Id</param>
        /// <param name="affidataId"></param>
        /// <param name="disMemberId"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public ReturnData GetSmallDisCustomer(Guid mid, Guid affidataId, long disMemberId, Guid customerId)
        {
            // Binds a customer to the distributor disMemberId and makes them a distribution
            // customer. The distributor must be released and in use (UseState 1), and the
            // recruiting switch for their level must be on. The customer must not be multi-level,
            // an Applet account or staff-linked. A customer already at the distribution level is
            // bound only if they are not an approved distributor themselves and are unbound, or
            // have LinkmanPhone "0". Any other customer must be a Register account and is also
            // moved to the distribution level. The customer row gets the distributor's StaffId and
            // both bind times.
            ReturnData r = new ReturnData();
            DistributionMemberBll disMemBll = new DistributionMemberBll(_dbName);
            DistributionCommissionBll disSetBll = new DistributionCommissionBll(_dbName);
            CustomerDataBll customerBll = new CustomerDataBll(_dbName);
            LevelDataBll levelBll = new LevelDataBll(_dbName);

            //分销设置
            Model.DistributionCommission commissionset = disSetBll.GetModel(string.Format("[ManufacturersId] = '{0}' AND [CustomerId] = '{1}'", mid, affidataId));
            //分销员
            Model.DistributionMember disMem = disMemBll.GetModel(string.Format("[Id] = '{0}' AND Release = 1", disMemberId));

            // The distributor's own customer record supplies the StaffId copied onto the bound
            // customer.
            Model.CustomerData disMemCustomerData = disMem != null ? customerBll.GetModel(disMem.CustomerId) : null;

            if (disMem == null)
            {
                r.Result = false;
                r.Message = "分销失效";
                return r;
            }

            // The recruiting switches are read per distributor level, so a level-2 distributor is
            // blocked only by TwoRecruitState 0 and a level-1 distributor only by OneRecruitState
            // 0.
            if (disMem.DistributionLevel == 1 && commissionset.OneRecruitState == 0)
            {
                r.Result = false;
                r.Message = "一级分销招募关闭";
                return r;
            }
            if (disMem.DistributionLevel == 2 && commissionset.TwoRecruitState == 0)
            {
                r.Result = false;
                r.Message = "二级分销招募关闭";
                return r;
            }
            // Any UseState other than 1, including a disabled or never-enabled distributor,
            // refuses the binding.
            if (disMem.UseState != 1)
            {
                r.Result = false;
                r.Message = "分销员失效";
                return r;
            }

            Model.CustomerData customerData = customerBll.GetModel(customerId);

            if (customerData.IsMultiLevel)
            {
                r.Result = false;
                r.Message = "多级客户不能转为分销客户";
                return r;
            }
            if (customerData.AccountType == (int)AccountType.Applet)
            {
                r.Result = false;
                r.Message = "小程序关联账号不能转为分销客户";
                return r;
            }
            if (customerData.StaffAccount != Guid.Empty)
            {
                r.Result = false;
                r.Message = "员工关联账号不能转为分销客户";
                return r;
            }
            // The distribution level is looked up under affidataId here, while
            // CheckDisApplyCustomer uses the customer's ParentId for the same lookup.
            Model.LevelData disLevel = levelBll.GetModel(string.Format("ManufacturersId='{0}' AND (LevelCode='{1}') AND Release=1 ", affidataId, "distribution"));


            string where = string.Empty;

            // The customer already sits at the distribution level, so only the binding fields are
            // written and LevelId is left as it is.
            if (customerData.LevelId == disLevel.Id) //分销客户
            {
                //分销员不能变更为分销客户
                Model.DistributionMember disCust = disMemBll.GetModel(string.Format("[QuarazoDataId] = '{0}' AND  [CustomerId]='{1}' and  Release = 1 and AuditState = 1", affidataId, customerData.Id));
                if (disCust != null)
                {
                    r.Result = false;
                    r.Message = "分销员不能成为分销客户";
                    return r;
                }
                 // A LinkmanPhone of exactly "0" rebinds the customer even when
                 // DistributionMemberId is already set, so the "already a distribution customer"
                 // check below is skipped for such rows.
                 if (customerData.LinkmanPhone == "0")
                {
                    where = string.Format("[StaffId] = '{0}', [DistributionMemberId] = '{1}',BindStaffTime='{2}', BindDisMemberTime='{2}'", disMemCustomerData.StaffId, disMemberId, DateTime.Now);
                    // Times are placed in the SET clause through DateTime's default ToString, and
                    // Result is whatever the customer Update reports.
                    r.Result = customerBll.Update(where, string.Format("[Id] = '{0}'", customerData.Id));
                }

                else if (customerData.DistributionMemberId == 0)
                {
                    where = string.Format("[StaffId] = '{0}', [DistributionMemberId] = '{1}',BindStaffTime='{2}', BindDisMemberTime='{2}'", disMemCustomerData.StaffId, disMemberId, DateTime.Now);
                    r.Result = customerBll.Update(where, string.Format("[Id] = '{0}'", customerData.Id));
                }
                else
                {
                    // The customer is already bound to some distributor, and this call does not
                    // move them.
                    r.Result = false;
                    r.Message = "已经是分销客户";
                }
            }
            else
            {
                // Only Register accounts are converted. Example: a Register customer at an
                // ordinary level gets StaffId, DistributionMemberId, LevelId set to the
                // distribution level, and both bind times, in one Update.
                if (customerData.AccountType == (int)AccountType.Register)
                {
                    where = string.Format("[StaffId] = '{0}', [DistributionMemberId] = '{1}', [LevelId] = '{2}',BindStaffTime='{3}', BindDisMemberTime='{3}'", disMemCustomerData.StaffId, disMemberId, disLevel.Id, DateTime.Now);
                    r.Result = customerBll.Update(where, string.Format("[Id] = '{0}'", customerData.Id));
                }
                else
                {
                    r.Result = false;
                    r.Message = "非注册用户不能转为分销客户";
                    return r;
                }

            }

            return r;
        }


        /// <summary>
        /// 创建分销员
        /// </summary>
        /// <param name="affidataId">使用该系统的账号ID</param>
        /// <param name="customerId">分销客户 客户ID</param>
        /// <param name="item">小程序申请</param>
        /// <param name="isface"></param>
        /// <returns></returns>
        public Model.DistributionMember CreateDistributionMember(Guid mid, Guid affidataId, Guid customerId, JoinApplicationInfo item, bool isface = false)
        {
            // Builds and inserts a new member for customerId from an application. The inviter is
            // resolved first, and when the inviter account's ParentId is not affidataId,
            // affidataId itself becomes the inviter. The inviter's account Type decides the
            // FirstStaffid. The inviter's membership decides whether the new member is level 1 or
            // 2. Approved members are then passed through the data layer audit, and a failed audit
            // rewrites the row to AuditState 2. Any exception, or a failed Add, returns null after
            // logging.
            Model.DistributionMember result = new Model.DistributionMember();
            Model.CustomerData cdata = null;
            Model.DistributionLibrary dislib = null;

            //新增变更  写入邀请人的StaffId
            Guid staffId = Guid.Empty;
            try
            {
                AccountBll accountBll = new AccountBll();
                DistributionLibrary disLibBll = new DistributionLibrary(_dbName);
                CustomerDataBll customerBll = new CustomerDataBll(_dbName);
                DistributionMemberBll disMemberBll = new DistributionMemberBll(_dbName);

                DistributionLevel disLevelBll = new DistributionLevel(_dbName);

                Guid inviterId = Transform.TransGuid(item.InviterId);
                cdata = customerBll.GetModel(customerId);

                dislib = disLibBll.GetModel(string.Format(" QuarazoDataId='{0}' and DistributionType=0  and Release=1  ", affidataId));
                LoginData la = accountBll.GetAccountInfo(inviterId);
                // An inviter account that belongs to another parent account is replaced by
                // affidataId, so the new member is recorded as invited by the account itself.
                if (la.ParentId != affidataId)
                {
                    inviterId = affidataId;
                    la = accountBll.GetAccountInfo(inviterId);
                }



                // FirstStaffid rule by inviter account Type: Type 1, or Type 2 that is
                // multi-level, gives an empty staff id; Type 3 uses the inviter's own id; any
                // other type copies the StaffId from the inviter's customer record when that
                // record exists.
                if (la.Type == 1 || (la.Type == 2 && la.IsMultiLevel))
                {
                    staffId = Guid.Empty;
                }
                else if (la.Type == 3)
                {
                    staffId = inviterId;
                }
                else
                {
                    Model.CustomerData cdInviter = customerBll.GetModel(inviterId);
                    if (cdInviter != null)
                    {
                        staffId = cdInviter.StaffId;
                    }
                }

                //分销会员信息存在
                Model.DistributionMember Inlibmember = disMemberBll.GetModel(string.Format(" CustomerId='{0}' and QuarazoDataId = '{1}' and Release=1 and AuditState = 1 ", inviterId, affidataId));

                // Example: an inviter who is an approved level-1 member makes the new member level
                // 2. An inviter at level 2, or one with no approved membership, makes it level 1,
                // so the chain never goes deeper than two levels.
                int distributionOneOrTwoLevel = 1;
                if (Inlibmember == null)
                {
                    distributionOneOrTwoLevel = 1;//邀请人为空则 一级分销
                }
                else
                {
                    distributionOneOrTwoLevel = Inlibmember.DistributionLevel == 1 ? 2 : 1; //当前分销登记则为邀请者等级
                }

                // The Id is generated here, before insertion, so it can be used for the audit call
                // and for the fallback Update after Add succeeds.
                result.Id =GetRandomId.CreateModelId();
                result.CustomerId = customerId;
                // When the customer record exists, its ParentId and ManufacturersId override the
                // affidataId and mid arguments.
                result.QuarazoDataId = cdata != null ? cdata.ParentId : affidataId;
                result.ManufacturersId = cdata != null ? cdata.ManufacturersId : mid;
                result.Name = item.Name;
                result.Nickname = item.wxinfo != null ? item.wxinfo.nickname : string.Empty;
                result.WXSmallOpenId = item.wxinfo != null ? item.wxinfo.openid : string.Empty;
                result.WXSmallAppId = item.wxinfo != null ? item.wxinfo.appid : string.Empty;
                result.WXOpenId = string.Empty;
                result.WXName = item.wxinfo != null ? item.wxinfo.nickname : string.Empty;
                result.WXNumber = item.WXNumber;

                result.DistributionLevel = distributionOneOrTwoLevel;


                long DistributionLevelId = 0;
                if (distributionOneOrTwoLevel > 0)
                {
                    Model.DistributionLevel dislevel = null;

                    // Level 1 takes the default released tier with LevelNum 1, level 2 takes any
                    // released tier with LevelNum 2, and when no tier matches DistributionLevelId
                    // stays 0.
                    if (distributionOneOrTwoLevel == 1)
                    {
                        dislevel = disLevelBll.GetModel(string.Format(" QuarazoDataId='{0}' and IsDefault=1 and LevelNum=1 and Release=1 ", affidataId));
                    }
                    if (distributionOneOrTwoLevel == 2)
                    {
                        dislevel = disLevelBll.GetModel(string.Format(" QuarazoDataId='{0}' and LevelNum=2 and Release=1 ", affidataId));
                    }
                    if (dislevel != null)
                    {
                        DistributionLevelId = dislevel.Id;
                    }
                }

                result.IdentityNumber = item.IdentityNumber;
                result.DistributionLevelId = DistributionLevelId;
                result.PhoneNumber = item.PhoneNumber;
                result.Email = item.Email;
                // An empty BirthDate is stored as 1900-01-01.
                result.BirthDate = string.IsNullOrEmpty(item.BirthDate) ? Transform.TransDateTime("1900-01-01") : Transform.TransDateTime(item.BirthDate);
                result.QQ = item.QQ;
                result.Remark = item.Remark;
                // Face-to-face applications are always approved and in use. Otherwise the
                // library's IsAudit flag decides: true gives applyAudit and NotUse, false gives
                // isPassAudit and IsUse. The non-face path therefore needs the released library to
                // exist, because IsAudit is read from it.
                result.AuditState = isface ? (int)EnumDistributionAudit.isPassAudit : dislib.IsAudit ? (int)EnumDistributionAudit.applyAudit : (int)EnumDistributionAudit.isPassAudit;//申请字段
                result.UseState = isface ? (int)EnumDistributionUse.IsUse : !dislib.IsAudit ? (int)EnumDistributionUse.IsUse : (int)EnumDistributionUse.NotUse;
                result.Release = true;
                result.InviterId = inviterId;
                result.FirstStaffid = staffId;
                result.CreateTime = DateTime.Now;
                result.UpdateTime = DateTime.Now;
                // An existing customer's account and stored password are reused. Otherwise the
                // application's account is used and its plain password is hashed with MD5.
                result.Account = cdata != null ? cdata.Account : item.account;
                result.PassWord =cdata != null ? cdata.Password : MD5encryption.MD5(item.passWord);
                if (result != null)
                {
                    // A failed insert turns the result into null, which skips the audit below and
                    // is what callers test for.
                    if (!disMemberBll.Add(result))
                    {
                        result = null;
                    }
                }
                else
                {
                    result = null;
                }


                // Only members created as approved go through the data layer audit. A pending
                // member waits for AuditDistribution to be called later.
                if (result != null && result.AuditState == 1)
                {

                    //审核 特殊标记
                    if (_dal.AuditDistribution(result.Id, 1, 0,null,null) != 1)
                    {
                        //如果没成功也不影响主程序的运行 将状态修改待审批
                        disMemberBll.Update(string.Format("[AuditState] = {0}", 2), string.Format("[Id] = '{0}'", result.Id));
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception, including ones thrown by the lookups above, yields null, and the
                // error is logged.
                result = null;
                ExceptionHandler.HandleException(ex);
            }

            return result;

        }

        /// <summary>
        /// Registers an application from the WeChat flow. The required fields are checked in a
        /// fixed order and only the first missing one is reported. An open id that already has a
        /// released record is refused. The customer is found by contact phone, or a new Register
        /// customer is prepared. An existing customer must supply a password whose MD5 matches the
        /// stored hash. The customer gets the distribution level, the member is set to AuditState 2
        /// and UseState 2, and the data layer writes both rows and fills strMsg.
        /// </summary>
        public bool ApplyDistributionMember(Model.DistributionMember modelParam, Guid StaffId, string strPwd, out string strMsg)
        {
            strMsg = string.Empty;
            if (string.IsNullOrEmpty(modelParam.WXOpenId))
            {
                strMsg = "参数异常，微信OpenId不能为空";
            }
            else if (modelParam.ManufacturersId == Guid.Empty)
            {
                strMsg = "参数异常，厂家Id不能为空";
            }
            else if (modelParam.QuarazoDataId == Guid.Empty)
            {
                strMsg = "参数异常，所属Id不能为空";
            }
            else if (modelParam.DistributionLevel == 0)
            {
                strMsg = "分销员级别不能为空";
            }
            else if (modelParam.InviterId == Guid.Empty)
            {
                strMsg = "邀请人不能为空";
            }
            else if (string.IsNullOrEmpty(modelParam.PhoneNumber))
            {
                strMsg = "手机号码不能为空";
            }
            else if (string.IsNullOrEmpty(modelParam.Name))
            {
                strMsg = "真实姓名不能为空";
            }
            else if (string.IsNullOrEmpty(modelParam.IdentityNumber))
            {
                strMsg = "身份证号码不能为空";
            }
            else if (this.Exists("WXOpenId='" + SqlSafe(modelParam.WXOpenId) + "' AND Release=1"))
            {
                strMsg = "你已申请，无须重复申请";
            }
            // Any validation message set above stops the call before a database write happens.
            if (!string.IsNullOrEmpty(strMsg))
            {
                return false;
            }
            bool getisAccountKey = false;

            //查找客户账户, 不存在则创建
            CustomerDataBll customerDataBll = new CustomerDataBll(_dbName);

            #region 检查客户关联账号
            // The customer lookup matches on LinkmanPhone only, so the first customer with that
            // phone is used whatever account it belongs to.
            Model.CustomerData cusModel = customerDataBll.GetModel("LinkmanPhone='" + SqlSafe(modelParam.PhoneNumber) + "'");


            // A fresh Guid is prepared for a new customer and is replaced by the existing
            // customer's Id when one is found.
            Guid customerId = Guid.NewGuid();

            if (cusModel == null)
            {
                cusModel = new Model.CustomerData();
                cusModel.Id = customerId;

                // Example: when the member belongs to a sub-account, the new customer's LevelNum
                // is the value GetMultiLevelNum returns for that sub-account plus one, so a
                // returned 3 gives 4. Directly under the manufacturer, the LevelNum is 2.
                if (modelParam.ManufacturersId != modelParam.QuarazoDataId)
                {
                    Model.CustomerData superCustomer = customerDataBll.GetModel(modelParam.QuarazoDataId);
                    if (superCustomer == null)
                    {
                        // The parent account has no customer record, so the failure is logged
                        // against the member and the account ids, and the user gets a generic
                        // failure message.
                        BraveRel.Comm.ExceptionHandler.HandleException("申请分销员，新增客户", modelParam.Id.ToString(), modelParam.QuarazoDataId, "获取不到该用户父级的客户账号");
                        strMsg = "申请失败，发生异常。请联系管理员！";
                        return false;
                    }
                    cusModel.LevelNum = customerDataBll.GetMultiLevelNum(superCustomer.Id) + 1;
                }
                else
                {
                    cusModel.LevelNum = 2;
                }

                cusModel.ManufacturersId = modelParam.ManufacturersId;
                cusModel.ParentId = modelParam.QuarazoDataId;

                cusModel.Account = modelParam.PhoneNumber;
                cusModel.Password = MD5encryption.MD5(strPwd);
                cusModel.CreateTime = DateTime.Now;
                cusModel.Release = true;
                cusModel.IsMultiLevel = false;
                cusModel.AccountType = (int)AccountType.Register;
                cusModel.StaffId = StaffId;
                cusModel.SignedBeginTime = TimeHelper.SqlMinTime;
                cusModel.SignedEndTime = TimeHelper.SqlMinTime;
                cusModel.CustomerName = modelParam.Name;
                cusModel.LinkmanPhone = modelParam.PhoneNumber;
                cusModel.LinkmanName = modelParam.Name;
            }
            else
            {
                //若已经存在，检查输入的登陆密码 添加状态码
                if (cusModel.Password != MD5encryption.MD5(strPwd))
                {
                    // A password mismatch is logged and reported to the user, and neither row is
                    // written.
                    BraveRel.Comm.ExceptionHandler.HandleException("申请分销员，关联客户", modelParam.Id.ToString(), cusModel.Id, "输入的客户密码错误，无法关联数据");
                    strMsg = "你输入的客户登录密码错误！";
                    return false;
                }
                customerId = cusModel.Id;
                // This flag tells the data layer to update an existing customer row instead of
                // inserting a new one.
                getisAccountKey = true;
            }
            #endregion


            //查询默认级别
            Model.LevelData disDefaultLevel = new LevelDataBll(_dbName).GetModel(string.Format("ManufacturersId='{0}' AND (LevelCode='{1}') AND Release=1 ", modelParam.QuarazoDataId, "distribution"));
            if (disDefaultLevel == null)
            {
                strMsg = "分销客户级别不存在";
                return false;
            }

            // New and existing customers alike are moved to the distribution level before the data
            // layer write.
            cusModel.LevelId = disDefaultLevel.Id;

            //创建分销员
            modelParam.CustomerId = customerId;
            modelParam.CreateTime = DateTime.Now;
            modelParam.UpdateTime = TimeHelper.SqlMinTime;
            modelParam.AuditState = 2;
            modelParam.UseState = 2;
            modelParam.Release = true;
            // strMsg is overwritten by the data layer's message, and the bool result comes
            // straight from it.
            return _dal.ApplyDistributionMember(modelParam, cusModel, out strMsg, getisAccountKey);
        }

        /// <summary>
        /// 分销会员 申请
        /// Submit_ApplyDistributionMember
        /// </summary>
        /// <param name="disMemberModel">分销会员实体</param>
        /// <param name="customerModel">客户实体</param>
        /// <param name="strMsg">返回结果信息</param>
        /// <param name="upCust">是否更新客户表true/false</param>
        /// <returns>成功true/失败false</returns>
        public bool Submit_ApplyDistributionMember(Model.DistributionMember disMemberModel, Model.CustomerData customerModel, out string strMsg, bool upCust)
        {
            // Passes the prepared member and customer straight to the same data layer call
            // ApplyDistributionMember uses, without any of its validation.
            return _dal.ApplyDistributionMember(disMemberModel, customerModel, out strMsg, upCust);
        }

        /// <summary>
        /// 获取分销会员列表 ,关联查询级别排序
        /// </summary>
        public IList<Model.DistributionMember> GetMemeberList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // After paging, each level-1 member gets DistributionLevelIndex, the member's 1-based
            // rank among the released level-1 tiers sorted by Discount from highest to lowest.
            // Example: tiers with discounts 30, 20 and 10 give a member on the 20 tier the index
            // 2. Level-2 members, and members whose tier is not in the list, keep the value they
            // came with. The tiers are taken from the first row's ManufacturersId and
            // QuarazoDataId, so the ranking assumes every row on the page shares them.
            IList<Model.DistributionMember> _item = GetList("*", strWhere, orderBy, pageSize, pageIndex, out Counts);

            if (_item != null && _item.Count > 0)
            {
                //重新排序
                List<Model.DistributionLevel> listlevel = new DistributionLevel(_dbName).GetModelList(string.Format("[ManufacturersId] = '{0}' and [QuarazoDataId] = '{1}' and Release = 1 and LevelNum = 1", _item[0].ManufacturersId, _item[0].QuarazoDataId)).OrderByDescending(x => x.Discount).ToList();
                foreach (Model.DistributionMember dm in _item)
                {
                    if (dm.DistributionLevel == 1)
                    {
                        for (int i = 0; i < listlevel.Count; i++)
                        {
                            if (listlevel[i].Id == dm.DistributionLevelId)
                            {
                                dm.DistributionLevelIndex = i + 1;
                            }
                        }
                    }
                }
            }

            return _item;
        }

        /// <summary>
        /// 获取分销会员列表
        /// </summary>
        public IList<Model.DistributionMember> GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName is passed to the data layer as the column list, and the total row count
            // comes back through Counts.
            return DataTableHelper.DataTableToList<Model.DistributionMember>(_dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts));
        }

        /// <summary>
        /// 导出分销会员列表
        /// </summary>
        public IList<Model.DistributionMember> GetExportList(string Ids, Guid QuarazoDataId)
        {
            return DataTableHelper.DataTableToList<Model.DistributionMember>(_dal.GetExportList(Ids, QuarazoDataId));
        }

        /// <summary>
        /// 导出分销会员列表
        /// </summary>
        public IList<Model.DistributionMember> GetExportList(string strWhere)
        {
            return DataTableHelper.DataTableToList<Model.DistributionMember>(_dal.GetExportList(strWhere));
        }

        /// <summary>
        /// 按条件查询获取 将分销会员实体 返回
        /// </summary>
        /// <param name="Id">分销会员ID</param>
        public Model.DistributionMember GetDistributionMemberById(long Id)
        {
            // Returns a blank new member instead of null when no row matches, so a caller's null
            // check never fires and a blank entity has to be recognised by its empty fields.
            IList<Model.DistributionMember> items = DataTableHelper.DataTableToList<Model.DistributionMember>(_dal.GetDistributionMemberById(Id));
            if (items == null || items.Count == 0)
            {
                return new Model.DistributionMember();
            }
            return items[0];
        }

        /// <summary>
        /// 按条件查询获取 将分销会员实体 返回
        /// </summary>
        /// <param name="where">SQL查询语句</param>
        public Model.DistributionMember GetDistributionMemberByWhere(string where)
        {
            // Same blank-instance behaviour as GetDistributionMemberById, for an arbitrary where
            // clause.
            IList<Model.DistributionMember> items = DataTableHelper.DataTableToList<Model.DistributionMember>(_dal.GetDistributionMemberByWhere(where));
            if (items == null || items.Count == 0)
            {
                return new Model.DistributionMember();
            }
            return items[0];
        }

        /// <summary>
        /// 修改会员对应客户信息
        /// </summary>
        /// <returns>成功true/失败false</returns>
        public bool TransferDefaultCustomer(Guid gCustomerId, Guid gQuarazoDataId)
        {
            return _dal.TransferDefaultCustomer(gCustomerId, gQuarazoDataId);
        }

        /// <summary>
        /// 是否已分销客户
        /// </summary>
        /// <param name="gCustomerId">客户Id</param>
        /// <param name="gQuarazoDataId">客户所属Id</param>
        /// <returns>-1 账号不存在 0客户未申请 1客户为分销员 2审核中 3已拒绝</returns>
        public int GetViliDistributionCustomerById(Guid gCustomerId, Guid gQuarazoDataId)
        {
            return _dal.GetViliDistributionCustomerById(gCustomerId, gQuarazoDataId);
        }

        /// <summary>
        /// 审核分销会员
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="cusotmerId"></param>
        /// <param name="DisMemberId"></param>
        /// <param name="AuditState"></param>
        /// <returns>成功或失败说明</returns>
        public ReturnData AuditDistribution(Guid mid,Guid quarazoDataId, Guid cusotmerId, long DisMemberId,int AuditState)
        {
            // Audits one member on behalf of the operator cusotmerId. An AuditState of 1 approves
            // the member, and any other value is sent on as 3. The member is loaded first, and the
            // linked customer must not be multi-level and must exist whenever CustomerId is set.
            // The int overload then does the work and receives the loaded member so it is not read
            // twice. Operators whose account is Manufacturers, Staff or a single-level Customer
            // see the generic innerMsg instead of the detailed reason.
            ReturnData re = new ReturnData();
            re.Message = "操作失败";
            // Result starts true so the pre-checks below can veto the audit; Message starts as the
            // generic failure text and is only replaced on success or for known codes.
            re.Result = true;
            int AudState = AuditState == 1 ? 1 : 3;
            AccountBll accountBll = new AccountBll();
            DistributionMemberBll disMemberBll = new DistributionMemberBll(_dbName);
            CustomerDataBll customerDataBll = new CustomerDataBll(_dbName);
            Model.DistributionMember disInfo = disMemberBll.GetModel(DisMemberId);
            Model.CustomerData customerData = customerDataBll.GetModel(disInfo.CustomerId);
            LoginData loginData = accountBll.GetAccountInfo(cusotmerId);
            // A null account means an outside operator, which gets the detailed failure messages.
            bool isInnerByOperate = (loginData !=null && (loginData.Type == (int)AccountType.Manufacturers || loginData.Type == (int)AccountType.Staff || (loginData.Type == (int)AccountType.Customer && !loginData.IsMultiLevel)));
            string innerMsg = "异常申请，请联系管理员审核";
            if (customerData != null)
            {
                if (customerData.IsMultiLevel)
                {
                    re.Result = false;
                    re.Message = isInnerByOperate ? innerMsg : "多级客户无法申请为分销员";
                }
            }
            if (disInfo.CustomerId != Guid.Empty && customerData == null)
            {
                re.Result = false;
                re.Message = isInnerByOperate ? innerMsg : "该分销员数据异常,没有客户数据";
            }
            if (re.Result)
            {
                // Any positive return counts as success. Codes -5, -3 and -1 get specific messages
                // below; other failures, such as -6, keep the generic failure text.
                int r = disMemberBll.AuditDistribution(DisMemberId, AudState, disInfo.DistributionLevelId, cusotmerId, disInfo);
                if (r > 0)
                {
                    re.Result = true;
                    re.Message = "操作成功";
                }
                else
                {
                    re.Result = false;
                }

                // The message prefix follows the requested action, so a failed approval and a
                // failed rejection read differently.
                string msgstrEr = AuditState == 1 ? "审核无效," : "拒绝失败";
                if (r == -5)
                {
                    re.Message = isInnerByOperate && loginData !=null ? innerMsg : (msgstrEr + "多级客户无法申请为分销员");
                }
                if (r == -3)
                {
                    re.Message = isInnerByOperate && loginData != null ? innerMsg : (msgstrEr + "客户表中存在相同的手机号码" + disInfo.PhoneNumber);
                }
                if (r == -1)
                {
                    re.Message = isInnerByOperate && loginData != null ? innerMsg : (msgstrEr + "分销客户级别不存在");
                }
            }
            return re;
        }

        /// <summary>
        /// Shorthand for auditing with LevelId 0 and no preloaded member, so the member is read by
        /// Id.
        /// </summary>
        public int AuditDistribution(long Id, int AuditState, Guid sysUserId )
        {
            if (Id <= 0)
            {
                return -1;
            }
            return AuditDistribution(Id, AuditState, 0, sysUserId);

        }


        /// <summary>
        /// 审核分销会员
        /// </summary>
        /// <param name="Id">分销会员标志</param>
        /// <param name=”AuditState“>分销会员审核状态</param>
        /// <param name=”LevelId“>分销会员级别</param>
        /// <returns>成功或失败说明</returns>
        public int AuditDistribution(long Id, int AuditState, long LevelId,Guid sysUserId ,Model.DistributionMember DistributionMember=null)
        {
            // Performs an audit and returns a status code: -1 for a non-positive Id, -5 for a
            // multi-level customer on approval, -6 when an approved released record with the same
            // account and phone already exists, otherwise the data layer's code. On approval the
            // linked customer is found by phone, or through authorization records by open id and
            // then by phone. A data layer result of 1 or 99 is normalised to 1 and triggers the
            // WeChat notifications. A successful approval also rejects the other pending
            // applications for the same phone.
            if (Id <= 0)
            {
                return -1;
            }

            Model.CustomerData customerData = null; 

            // A member passed in by the caller is used as is, which spares a second read when the
            // ReturnData overload has already loaded it.
            Model.DistributionMember item = DistributionMember!=null? DistributionMember:new DistributionMember(_dbName).GetModel(Id); 
            if (AuditState == 1)
            {
                
                Model.AuthorizedInfo authInfo = null;
                customerData = new CustomerDataBll(_dbName).DistributionCheckCustomer(item.ManufacturersId, item.QuarazoDataId, item.PhoneNumber);
                if (customerData == null)
                {
                    // The open id is tried before the phone, and either lookup is filtered by
                    // ManufacturersId equal to the member's QuarazoDataId.
                    if (!string.IsNullOrWhiteSpace(item.AuthOpenId))
                    {
                        authInfo = new AuthorizedInfo(_dbName).GetModel(string.Format(" ManufacturersId='{0}' and OpenId='{1}'", item.QuarazoDataId, SqlSafe(item.AuthOpenId)));
                    }
                    if (authInfo == null)
                    {
                        authInfo = new AuthorizedInfo(_dbName).GetModel(string.Format(" ManufacturersId='{0}' and Mobile='{1}'", item.QuarazoDataId, SqlSafe(item.PhoneNumber)));
                    }
                    if (authInfo != null)
                    {
                        customerData = new CustomerDataBll(_dbName).GetModel(authInfo.CustomerId);
                    }
                }
                if (customerData != null)
                {
                    if (customerData.IsMultiLevel)
                    {
                        return -5;
                    }
                }
            }

            // This check runs for rejections too, and it also matches the member itself when that
            // member is already approved, so re-auditing an approved record returns -6.
            if (new DistributionMember(_dbName).Exists(string.Format("QuarazoDataId='{0}' AND PhoneNumber='{1}' AND AuditState={2} AND Release=1", item.QuarazoDataId, SqlSafe(item.PhoneNumber), 1)))
            {
                return -6;
            }

            // The number of accounts sharing the member's phone is passed to the data layer, with
            // 0 when the lookup returns null.
            IList<LoginData> ls = new AccountBll().accountCkList(item.PhoneNumber);

            int count = ls != null ? ls.Count : 0;
          

            // customerData is null for rejections and whenever no customer could be resolved, and
            // the data layer receives it either way.
            int result = this._dal.AuditDistribution(Id, AuditState, LevelId,customerData,item, count);

            if (AuditState == 1 && result == 1)
            {

                // Example: approving one of three pending applications for a phone sets the other
                // two to AuditState 3 with a remark saying they were rejected because another
                // record was approved.
                this._dal.Update(string.Format("AuditState={0},Remark='审核成功，拒绝其他申请记录'", 3), string.Format("PhoneNumber='{0}' and QuarazoDataId='{1}' and AuditState = {2} and Release=1 ", SqlSafe(item.PhoneNumber), item.QuarazoDataId, 2));
            }


            // 99 is treated as success for the caller and for the notifications, and the method
            // reports it as 1.
            if (result == 1 || result == 99)
            {
                result = 1;
                try
                {
                    if (item.InviterId != Guid.Empty)
                    {
                        new CustomerDataBll(_dbName).GetModel(item.InviterId);
                    }

                    WXTemplateBll wxTemplateBll = new WXTemplateBll(_dbName);
                    // The inviter's account type chooses the notification route: Staff and
                    // Customer inviters each get their own template call on approval, and other
                    // types get none.
                    LoginData lt = new AccountBll().GetAccountInfo(item.InviterId);
                    if (AuditState == 1)
                    {
                        if (lt != null && lt.Type == (int)AccountType.Staff)
                        {
                            wxTemplateBll.DistributionSendTemplateMsg_Staff(item.ManufacturersId, item.QuarazoDataId, item.InviterId, WXTemplateMsgType.审核通过邀请人推送消息模板, new string[] { item.Nickname, item.PhoneNumber, Transform.TimeToString(DateTime.Now, TimeTransCategory.Date) });
                        }
                        if(lt != null && lt.Type == (int)AccountType.Customer)
                        {
                            wxTemplateBll.DistributionSendTemplateMsg_Cu(item.ManufacturersId, item.QuarazoDataId, item.InviterId, WXTemplateMsgType.审核通过邀请人推送消息模板, new string[] { item.Nickname, item.PhoneNumber, Transform.TimeToString(DateTime.Now, TimeTransCategory.Date) });
                        }
                    }
                    // The applicant is notified on both outcomes through their AuthOpenId with the
                    // approval or the rejection template. A failure in any send is logged and does
                    // not change the returned code.
                    wxTemplateBll.DistributionSendTemplateMsg(item.ManufacturersId, item.QuarazoDataId, item.AuthOpenId, (AuditState == 1 ? WXTemplateMsgType.分销佣金审核申请通过审模板 : WXTemplateMsgType.分销会员信息审核拒绝推送消息模板), new string[] { item.Nickname, item.PhoneNumber, Transform.TimeToString(DateTime.Now, TimeTransCategory.Date) });
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException("微信消息推送失败" + ex);
                }
            }
            return result;
        }




        /// <summary>
        /// 启用分销会员
        /// </summary>
        /// <param name="Id">分销会员标志</param>
        /// <param name="gQuarazoDataId">所属Id</param>
        /// <returns>成功或失败说明</returns>
        public int UseDistribution(long Id, Guid gQuarazoDataId)
        {
            // Enables a member through the data layer and, when it reports a positive count,
            // writes a status log from NotUse to IsUse with the enum descriptions. The old value
            // is written as NotUse without reading the member's prior state, so enabling an
            // already-enabled member still logs a change. Returns -1 for a non-positive Id,
            // otherwise the data layer's count.
            if (Id <= 0)
            {
                return -1;
            }
            int r = _dal.UseDistribution(Id);
            if (r > 0)
            {
                _distributionMemberLog = new DistributionMemberLog(_dbName);

                Model.DistributionMemberLog model = new Model.DistributionMemberLog();
                model.Id =GetRandomId.CreateModelId();
                model.QuarazoDataId = gQuarazoDataId;
                model.DistributionId = Id;
                model.LogType = 1;
                model.LogName = "状态";
                model.OldName = EnumData.GeSaveDesctionByValue<EnumDistributionUse>((int)EnumDistributionUse.NotUse);
                model.OldValue = ((int)EnumDistributionUse.NotUse).ToString();
                model.NewName = EnumData.GeSaveDesctionByValue<EnumDistributionUse>((int)EnumDistributionUse.IsUse);
                model.NewValue = ((int)EnumDistributionUse.IsUse).ToString();

                model.CreateTime = DateTime.Now;
                _distributionMemberLog.Add(model);




            }
            return r;
        }

        /// <summary>
        /// 启用分销会员
        /// </summary>
        /// <param name="Id">分销会员标志</param>
        /// <param name="LevelId">分销客户级别Id</param>
        /// <param name="gQuarazoDataId">所属Id</param>
        /// <returns>成功或失败说明</returns>
        public int UseDistribution(long Id, long LevelId, Guid gQuarazoDataId)
        {
            // Same as the other enabling overload, but the data layer also receives the customer
            // level id. The log object here is built with the parameterless constructor rather
            // than with _dbName.
            if (Id <= 0)
            {
                return -1;
            }
            int r = _dal.UseDistribution(Id, LevelId);
            if (r > 0)
            {
                _distributionMemberLog = new DistributionMemberLog();

                Model.DistributionMemberLog model = new Model.DistributionMemberLog();
                model.Id = GetRandomId.CreateModelId();

                model.QuarazoDataId = gQuarazoDataId;
                model.DistributionId = Id;
                model.LogType = 1;
                model.LogName = "状态";
                model.OldName = EnumData.GeSaveDesctionByValue<EnumDistributionUse>((int)EnumDistributionUse.NotUse);
                model.OldValue = ((int)EnumDistributionUse.NotUse).ToString();
                model.NewName = EnumData.GeSaveDesctionByValue<EnumDistributionUse>((int)EnumDistributionUse.IsUse);
                model.NewValue = ((int)EnumDistributionUse.IsUse).ToString();

                model.CreateTime = DateTime.Now;
                _distributionMemberLog.Add(model);




            }
            return r;
        }

        /// <summary>
        /// 禁用分销会员
        /// </summary>
        /// <param name="Id">分销会员标志</param>
        /// <param name="gQuarazoDataId">所属Id</param>
        /// <returns>成功或失败说明</returns>
        public int DisabledDistribution(long Id, Guid gQuarazoDataId)
        {
            // Mirror of UseDistribution: disables the member and logs IsUse as the old value and
            // NotUse as the new one, again without reading the prior state.
            if (Id <= 0)
            {
                return -1;
            }
            int r = _dal.DisabledDistribution(Id);
            if (r > 0)
            {
                _distributionMemberLog = new DistributionMemberLog(_dbName);

                Model.DistributionMemberLog model = new Model.DistributionMemberLog();
                model.Id = GetRandomId.CreateModelId();
                model.QuarazoDataId = gQuarazoDataId;
                model.DistributionId = Id;
                model.LogType = 1;
                model.LogName = "状态";
                model.OldName = EnumData.GeSaveDesctionByValue<EnumDistributionUse>((int)EnumDistributionUse.IsUse);
                model.OldValue = ((int)EnumDistributionUse.IsUse).ToString();
                model.NewName = EnumData.GeSaveDesctionByValue<EnumDistributionUse>((int)EnumDistributionUse.NotUse);
                model.NewValue = ((int)EnumDistributionUse.NotUse).ToString();

                model.CreateTime = DateTime.Now;
                _distributionMemberLog.Add(model);




            }
            return r;
        }

        /// <summary>
        /// 解绑分销会员
        /// </summary>
        /// <param name="Id">分销会员标志</param>
        /// <returns>成功或失败说明</returns>
        public int UnbindDistribution(long Id)
        {
            // Rejects non-positive ids with -1; otherwise the data layer's return value is passed
            // through.
            if (Id <= 0)
            {
                return -1;
            }
            return _dal.UnbindDistribution(Id);
        }

        /// <summary>
        /// 分销员删除无效分销申请
        /// </summary>
        /// <param name="mid">厂家Id</param>
        /// <param name="quarazoDataId">QuarazoDataId</param>
        /// <param name="InviterId">邀请人</param>
        /// <param name="disMemberId">DisMemberId</param>
        /// <returns></returns>
        public ReturnData DeleteInvalidDisApply(Guid mid,Guid quarazoDataId,Guid InviterId,long disMemberId)
        {
            // Lets an inviter remove one of their invalid applications. The record is deleted only
            // when its AuditState is notPassAudit and the same phone is already approved under a
            // different inviter, as CheckRecruitedByOther reports. In every other case no delete
            // is attempted, and whenever Result ends false the message says the delete failed.
            ReturnData r = new ReturnData();

            Model.DistributionMember dism = GetModel(disMemberId);
            if (dism == null)
            {
                r.Result = false;
                r.Message = "未找到该数据";
                return r;
            }

            if (dism.AuditState == (int)EnumDistributionAudit.notPassAudit)
            {
                if (CheckRecruitedByOther(InviterId, dism.PhoneNumber))
                {
                    r.Result =  Delete(dism.Id);
                }
            }

            if (!r.Result)
            {
                r.Message = "删除分销员失败";
            }
            return r;

        }

        /// <summary>
        /// 删除分销会员
        /// </summary>
        /// <param name="Id">分销会员标志</param>
        /// <returns>成功或失败说明</returns>
        public bool DeleteDistribution(long Id, out string strErrorInfo, Guid gCustomerId=default(Guid))
        {
            // The data layer fills strErrorInfo, and an omitted gCustomerId is passed as
            // Guid.Empty.
            return _dal.DeleteDistribution(Id, out strErrorInfo, gCustomerId);
        }

        /// <summary>
        ///  分销客户彻底删除(恢复客户)
        /// </summary>
        /// <param name="Id">分销会员标志</param>
        /// <param name="gCustomerId">客户Id</param>
        /// <returns>是否成功</returns>
        public bool DeleteDistributionRecover(long Id, out string strErrorInfo, Guid gCustomerId = default(Guid))
        {
            return _dal.DeleteDistributionRecover(Id, out strErrorInfo, gCustomerId);
        }

        /// <summary>
        /// 调整分销级别
        /// </summary>
        /// <param name="Id">分销员Id</param>
        /// <param name="LevelId">分销级别Id</param>
        /// <param name="userAcount">会员账号</param>
        /// <returns>成功或失败说明</returns>
        public bool UpdateCommissionLevel(long Id, long LevelId, string userAcount)
        {
            // Both the member id and the new level id must be positive before the data layer is
            // called.
            if (Id <= 0 || LevelId<=0)
            {
                return false;
            }
            return _dal.UpdateCommissionLevel(Id, LevelId, userAcount);
        }


        /// <summary>
        /// 获取列表数据
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <param name="orderBy">排序条件 eg: Id desc</param>
        /// <param name="pageSize">一页条数</param>
        /// <param name="pageIndex">当前页</param>
        public PageData<Model.CustomerData> GetCustomerPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Copies the data layer page into PageData.Items one by one and stores the total row
            // count that came back through Counts.
            PageData<Model.CustomerData> result = new PageData<Model.CustomerData>();
            int Counts = 0;

            var items = DataTableHelper.DataTableToList<Model.CustomerData>(_dal.GetCustomerListByView(strWhere, orderBy, pageSize, pageIndex, out Counts));
            foreach (var i in items)
            {
                result.Items.Add(i);
            }
            result.RecordCount = Counts;
            return result;
        }

        /// <summary>
        /// 分销客户管理列表
        /// GetDistributionCustomerList
        /// </summary>
        /// <param name="pageSize">除数</param>
        /// <param name="pageIndex">模(0、1....)</param>
        /// <returns></returns>
        public List<Model.CustomerData> GetDistributionCustomerList(string dbkey, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The grant lookups use the dbkey argument, while the page itself is read through
            // _dbName. Each customer on the page costs two more queries, one for the order count
            // and one for the order total.
            DistributionCommissionGrantBll grantBll = new DistributionCommissionGrantBll(dbkey);
            Counts = 0;
            PageData<Model.CustomerData> resultPageModel = GetCustomerPageData(strWhere, orderBy, pageSize, pageIndex);
            List<Model.CustomerData> result = resultPageModel.Items;
            Counts = resultPageModel.RecordCount;
            foreach (Model.CustomerData cd in result)
            {
                cd.DistributionOrderCount = grantBll.GetDistributionOrderListCount(string.Format("CustomerId = '{0}'", cd.Id));
                cd.DistributionOrderAmount = grantBll.GetDistributionSumOrderPrice(string.Format("CustomerId = '{0}'", cd.Id));
            }

            return result;
        }

        /// <summary>
        /// 查询每次新增或暂停分销客户
        /// </summary>
        /// <param name="customerId">客户Id</param>
        /// <param name="banState">禁用状态true：禁用，false：没禁用</param>
        /// <returns></returns>
        public bool BanCustomer(Guid customerId, bool banState)
        {
            // banState true disables the customer and false re-enables them, as the parameter
            // documentation describes.
            return _dal.BanCustomer(customerId, banState);
        }

        /// <summary>
        /// 获取移交列表数据
        /// </summary>
        public IList<Model.CustomerData> GetMyCustomerList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return DataTableHelper.DataTableToList<Model.CustomerData>(_dal.GetMyCustomerList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts));
        }


        /// <summary>
        /// 获取分销会员列表
        /// Procedures：PR_GetMyTeamList
        /// </summary>
        /// <param name="fldName">查询列</param>
        /// <param name="strWhere">查询条件</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="pageSize">一页条数</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="Counts">总记录数</param>
        public IList<Model.DistributionMember> GetMyTeamList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return DataTableHelper.DataTableToList<Model.DistributionMember>(_dal.GetMyTeamList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts));
        }

        /// <summary>
        /// 团队列表
        /// GetDistributionTeamList
        /// </summary>
        /// <param name="quarazoDataId">QuarazoDataId</param>
        /// <param name="InviterId">InviterId</param>
        /// <param name="isVerData">isVerData</param>
        /// <param name="orderby">orderby</param>
        /// <param name="pageSize">pageSize</param>
        /// <param name="pageIndex">pageIndex</param>
        /// <param name="counts">counts</param>
        /// <returns>ReturnData</returns>
        public ReturnData GetDistributionTeamList(string mid,string quarazoDataId, string InviterId, string searchContent, bool isVerData, bool isNoPassData, string orderby, int pageSize, int pageIndex, out int counts)
        {
            // Returns one inviter's team under three modes: isVerData lists pending members only;
            // isNoPassData lists pending or rejected members; otherwise approved members are
            // listed through GetMyTeamList with each row's OrderAmountTotal refreshed. Search text
            // matches nickname, WeChat name or phone with LIKE. On rows found, ReturnObj holds the
            // list and State holds a count. In the normal mode ReturnObj2 holds the inviter's
            // pending count.
            ReturnData r = new ReturnData();
            // Without an explicit order, the newest members come first.
            orderby = string.IsNullOrEmpty(orderby) ? " CreateTime desc" : orderby;
            // Both ids arrive as strings, so they pass through SqlSafe before being placed in the
            // clause.
            string where = string.Format(" Release=1 and QuarazoDataId='{0}' and InviterId='{1}' ", SqlSafe(quarazoDataId),SqlSafe(InviterId));

            if (!string.IsNullOrEmpty(searchContent))
            {
                string safeSearch = SqlSafe(searchContent);
                where += $" and  (Nickname like '%{safeSearch}%' or WXName like '%{safeSearch}%' or [PhoneNumber] like '%{safeSearch}%') ";
            }

            if (isVerData)
            {
                where += string.Format(" and AuditState= {0} ", (int)EnumDistributionAudit.applyAudit); //审核
            }
            else if (isNoPassData)
            {
                where += string.Format(" and (AuditState= {0} or AuditState= {1})", (int)EnumDistributionAudit.applyAudit , (int)EnumDistributionAudit.notPassAudit); //无效分销
            }
            else
            {
                where += string.Format(" and {0}=AuditState ", (int)EnumDistributionAudit.isPassAudit); //正常分销
            }

            IList<Model.DistributionMember> result = null;
            if (isVerData == true)
            {
                result = GetList("*", where.ToString(), orderby, pageSize, pageIndex, out counts);//审核
            }
            else if (isNoPassData)
            {
                result = GetList("*", where.ToString(), orderby, pageSize, pageIndex, out counts);
                where += " and RecruitedByOtherCounts=0 ";
                // This extra one-row query runs only for its out count, which replaces the first
                // query's count. State therefore reports the number of records with
                // RecruitedByOtherCounts=0, while ReturnObj holds the unfiltered page.
                GetList("*", where.ToString(), orderby, 1, 1, out counts);
            }
            else
            {
                result = GetMyTeamList("*", where.ToString(), orderby, pageSize, pageIndex, out counts);//正常分销
            }
            // With no rows, Result, State and ReturnObj keep the values ReturnData starts with.
            if (result != null && result.Count > 0)
            {
                Model.DistributionMember dism = null;
                if (!isVerData)
                {
                    for (int i = 0; i < result.Count; i++)
                    {
                        if (!isNoPassData)
                        {
                            // One extra query per row copies OrderAmountTotal from the detailed
                            // member read. The blank instance GetDistributionMemberById returns
                            // for a missing row would copy its default total.
                            dism = GetDistributionMemberById(result[i].Id);
                            if (dism != null)
                            {
                                result[i].OrderAmountTotal = dism.OrderAmountTotal;
                            }
                        }
                    }
                }
                r.Result = true;
                r.ReturnObj = result;
                r.State = counts;
            }
            if (!isVerData && !isNoPassData)
            {
                where = string.Empty;
                int OneCount = 0;
                where = string.Format("  Release=1 and InviterId='{0}' and AuditState={1} ", SqlSafe(InviterId), (int)EnumDistributionAudit.applyAudit);

                // Only the out count is used. This count is filtered by InviterId and pending
                // state but not by QuarazoDataId.
                GetList("*", where.ToString(), orderby, 1000, 1, out OneCount);

                r.ReturnObj2 = OneCount;

            }

            return r;
        }


        /// <summary>
        /// 检查是否被竞争注册
        /// </summary>
        /// <param name="ownInviterId"></param>
        /// <param name="phone"></param>
        /// <returns></returns>
        public bool CheckRecruitedByOther(Guid ownInviterId, string phone)
        {
            // True when the phone already has an approved, released record whose inviter is
            // someone other than ownInviterId.
            string where = string.Format(" PhoneNumber='{0}' and Release=1 and AuditState = 1 and InviterId <> '{1}'", SqlSafe(phone),ownInviterId);
            return Exists(where);
        }

        /// <summary>
        /// 获取下单统计图表数据
        /// Procedure: PR_Analysis_DistributionOrder
        /// </summary>
        /// <param name="dto">统计参数实体</param>
        /// <param name="iDataCount">返回记录数量</param>
        /// <param name="strErrorInfo">错误信息</param>
        /// <returns></returns>
        public string GetDistributionOrderChart(DistributionAnalysisDTO dto, out int iDataCount, out string strErrorInfo)
        {
            // Turns the first table from the data layer's order analysis into a JavaScript-style
            // array literal with unquoted keys and single-quoted strings. Each row becomes name
            // (AddYear), x (GroupType), numeric y (OrderMoney) and a description string joining
            // OrderMoney, CommissionMoney, AddCustomer, OrderTotal, SinglePrice and CustomerPrice
            // with commas. Operate defaults to "chart" only when the caller left it empty. No rows
            // gives an empty string rather than "[]", and an exception also gives an empty string
            // after logging.
            iDataCount = 0;
            strErrorInfo = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "chart";
                }
                DataSet ds = this._dal.GetDistributionOrderAnalysis(dto,out iDataCount, out strErrorInfo);
                StringBuilder sbRes = new StringBuilder();
                if (ds != null && ds.Tables.Count > 0)
                {
                    DataTable dtRow = ds.Tables[0];
                    if (dtRow.Rows.Count > 0)
                    {
                        sbRes.Append("[");
                        foreach (DataRow row in dtRow.Rows)
                        {
                            // IndexOf scans the row collection, so deciding whether to write a
                            // comma costs a linear search for every row.
                            if (dtRow.Rows.IndexOf(row) > 0)
                            {
                                sbRes.Append(",");
                            }
                            sbRes.Append("{");
                            sbRes.Append("name:'" + Convert.ToString(row["AddYear"]));
                            sbRes.Append("',x:'" + Convert.ToString(row["GroupType"]));
                            // Decimals are formatted with "0.##", so 1200.50 prints as 1200.5, 100
                            // prints as 100 and 3.456 prints as 3.46.
                            sbRes.Append("',y:" + Transform.TransDecimal(row["OrderMoney"].ToString(), 0).ToString("0.##"));
                            sbRes.Append(",description:'");
                            sbRes.Append(Transform.TransDecimal(row["OrderMoney"].ToString(), 0).ToString("0.##"));
                            sbRes.Append(",");
                            sbRes.Append(Transform.TransDecimal(row["CommissionMoney"].ToString(), 0).ToString("0.##"));
                            sbRes.Append(",");
                            sbRes.Append(Convert.ToString(row["AddCustomer"]));
                            sbRes.Append(",");
                            sbRes.Append(Convert.ToString(row["OrderTotal"]));
                            sbRes.Append(",");
                            sbRes.Append(Transform.TransDecimal(row["SinglePrice"].ToString(), 0).ToString("0.##"));
                            sbRes.Append(",");
                            sbRes.Append(Transform.TransDecimal(row["CustomerPrice"].ToString(), 0).ToString("0.##"));
                            sbRes.Append("'}");
                        }
                        sbRes.Append("]");
                    }
                }
                return sbRes.ToString();
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                return string.Empty;
            }
        }

        /// <summary>
        /// 获取下单统计明细数据列表
        /// Procedure: PR_Analysis_DistributionOrder
        /// </summary>
        /// <param name="dto">统计参数实体</param>
        /// <param name="iDataCount">返回记录数量</param>
        /// <param name="strErrorInfo">错误信息</param>
        /// <returns></returns>
        public IList<View_DistributionOrderAnalysis> GetDistributionOrderDetail(DistributionAnalysisDTO dto, out int iDataCount, out string strErrorInfo)
        {
            // Runs the same analysis with Operate defaulting to "detail" and maps the first table
            // to rows. An empty list is returned when there is no table or when an exception is
            // logged.
            iDataCount = 0;
            strErrorInfo = string.Empty;
            IList<View_DistributionOrderAnalysis> result = new List<View_DistributionOrderAnalysis>();
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "detail";
                }
                DataSet ds = this._dal.GetDistributionOrderAnalysis(dto,out iDataCount, out strErrorInfo);
                if (ds != null && ds.Tables.Count > 0)
                {
                    result = DataTableHelper.DataTableToList<View_DistributionOrderAnalysis>(ds.Tables[0]);
                }

                return result;
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                return result;
            }
        }

        /// <summary>
        /// 获取下单统计总记录
        /// Procedure: PR_Analysis_DistributionOrder
        /// </summary>
        /// <param name="dto">统计参数实体</param>
        /// <param name="strErrorInfo">错误信息</param>
        /// <returns></returns>
        public View_DistributionOrderAnalysis GetDistributionOrderVeidoo(DistributionAnalysisDTO dto, out string strErrorInfo)
        {
            // Maps the first row of the first table to the summary. A first table with no rows
            // makes Rows[0] throw, and the catch then returns the blank summary created at the
            // start.
            View_DistributionOrderAnalysis result = new View_DistributionOrderAnalysis();
            int iDataCount = 0;
            strErrorInfo = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "veidoo";
                }
                DataSet ds = this._dal.GetDistributionOrderAnalysis(dto, out iDataCount, out strErrorInfo);
                if (ds != null && ds.Tables.Count > 0)
                {
                    result = DataTableHelper.DataRowToModel<View_DistributionOrderAnalysis>(ds.Tables[0].Rows[0]);
                }

                return result;
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                return result;
            }
        }

        /// <summary>
        /// 获取下单统计图表、明细、总记录
        /// Procedure: PR_Analysis_DistributionOrder
        /// </summary>
        /// <param name="dto">统计参数实体</param>
        /// <param name="iDataCount">返回记录数量</param>
        /// <param name="strErrorInfo">错误信息</param>
        /// <returns></returns>
        public object[] GetDistributionOrderAnalysis(DistributionAnalysisDTO dto, out int iDataCount, out string strErrorInfo)
        {
            // Gets chart, summary and detail in one round trip. The result slots are [0] the chart
            // literal built exactly as in GetDistributionOrderChart, [1] the summary row and [2]
            // the detail list. Operate defaults to "order". Each slot is pre-filled with an empty
            // value and is replaced only when the data set has at least three tables and that
            // table has rows, so callers always get three non-null entries.
            object[] list = new object[3];
            list[0] = string.Empty;
            list[1] = new View_DistributionOrderAnalysis();
            list[2] = new List<View_DistributionOrderAnalysis>();
            iDataCount = 0;
            strErrorInfo = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "order";
                }
                DataSet ds = this._dal.GetDistributionOrderAnalysis(dto,out iDataCount, out strErrorInfo);
                // Fewer than three tables leaves all three default slots untouched, so a partly
                // returned data set shows as empty results.
                if (ds != null && ds.Tables.Count > 2)
                {
                    DataTable dtRow = ds.Tables[0];
                    DataTable dtVeidoo = ds.Tables[1];
                    DataTable dtList = ds.Tables[2];
                    StringBuilder sbRes = new StringBuilder();
                    if (dtRow.Rows.Count > 0)
                    {
                        sbRes.Append("[");
                        foreach (DataRow row in dtRow.Rows)
                        {
                            if (dtRow.Rows.IndexOf(row) > 0)
                            {
                                sbRes.Append(",");
                            }
                            sbRes.Append("{");
                            sbRes.Append("name:'" + Convert.ToString(row["AddYear"]));
                            sbRes.Append("',x:'" + Convert.ToString(row["GroupType"]));
                            sbRes.Append("',y:" + Transform.TransDecimal(row["OrderMoney"].ToString(), 0).ToString("0.##"));
                            sbRes.Append(",description:'");
                            sbRes.Append(Transform.TransDecimal(row["OrderMoney"].ToString(), 0).ToString("0.##"));
                            sbRes.Append(",");
                            sbRes.Append(Transform.TransDecimal(row["CommissionMoney"].ToString(), 0).ToString("0.##"));
                            sbRes.Append(",");
 
                            sbRes.Append(Convert.ToString(row["AddCustomer"]));
                            sbRes.Append(",");
                            sbRes.Append(Convert.ToString(row["OrderTotal"]));
                            sbRes.Append(",");
                            sbRes.Append(Transform.TransDecimal(row["SinglePrice"].ToString(), 0).ToString("0.##"));
                            sbRes.Append(",");
                            sbRes.Append(Transform.TransDecimal(row["CustomerPrice"].ToString(), 0).ToString("0.##"));
                            sbRes.Append("'}");
                        }
                        sbRes.Append("]");
                    }
                    list[0] = sbRes.ToString();
                    if (dtVeidoo.Rows.Count > 0)
                    {
                        list[1] = DataTableHelper.DataRowToModel<View_DistributionOrderAnalysis>(dtVeidoo.Rows[0]);
                    }
                    if (dtList.Rows.Count > 0)
                    {
                        list[2] = DataTableHelper.DataTableToList<View_DistributionOrderAnalysis>(dtList);
                    }
                }
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                return list;
            }
            return list;
        }

        /// <summary>
        /// 获取分销员统计图表数据
        /// Procedure: PR_Analysis_DistributionMember
        /// </summary>
        /// <param name="dto">统计参数实体</param>
        /// <param name="iDataCount">返回记录数量</param>
        /// <param name="strErrorInfo">错误信息</param>
        /// <returns></returns>
        public string GetDistributionMemberChart(DistributionAnalysisDTO dto, out int iDataCount, out string strErrorInfo)
        {
            // Member counterpart of GetDistributionOrderChart: y is TillTotal read as an integer,
            // and the description joins GroupType, TillTotal, TillOneLevelTotal, TillTwoLevelTotal
            // and NewTotal. Operate defaults to "chart", and no rows or an exception give an empty
            // string.
            iDataCount = 0;
            strErrorInfo = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "chart";
                }
                DataSet ds = this._dal.GetDistributionMemberAnalysis(dto,out iDataCount, out strErrorInfo);
                StringBuilder sbRes = new StringBuilder();
                if (ds != null && ds.Tables.Count > 0)
                {
                    DataTable dtRow = ds.Tables[0];
                    if (dtRow.Rows.Count > 0)
                    {
                        sbRes.Append("[");
                        foreach (DataRow row in dtRow.Rows)
                        {
                            if (dtRow.Rows.IndexOf(row) > 0)
                            {
                                sbRes.Append(",");
                            }
                            sbRes.Append("{");
                            sbRes.Append("name:'" + Convert.ToString(row["AddYear"]));
                            sbRes.Append("',x:'" + Convert.ToString(row["GroupType"]));
                            sbRes.Append("',y:" + Transform.TransInt32(row["TillTotal"].ToString()));
                            sbRes.Append(",description:'");
                            sbRes.Append(Convert.ToString(row["GroupType"]));
                            sbRes.Append(",");
                            sbRes.Append(Convert.ToString(row["TillTotal"]));
                            sbRes.Append(",");
                            sbRes.Append(Convert.ToString(row["TillOneLevelTotal"]));
                            sbRes.Append(",");
                            sbRes.Append(Convert.ToString(row["TillTwoLevelTotal"]));
                            sbRes.Append(",");
                            sbRes.Append(Convert.ToString(row["NewTotal"]));
                            sbRes.Append("'}");
                        }
                        sbRes.Append("]");
                    }
                }
                return sbRes.ToString();
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                return string.Empty;
            }
        }

        /// <summary>
        /// 获取分销员统计明细数据列表
        /// Procedure: PR_Analysis_DistributionMember
        /// </summary>
        /// <param name="dto">统计参数实体</param>
        /// <param name="iDataCount">返回记录数量</param>
        /// <param name="strErrorInfo">错误信息</param>
        /// <returns></returns>
        public IList<View_DistributionMemberAnalysis> GetDistributionMemberDetail(DistributionAnalysisDTO dto, out int iDataCount, out string strErrorInfo)
        {
            // Runs the member analysis with Operate defaulting to "detail" and maps the first
            // table to rows. An empty list is returned when there is no table or when an exception
            // is logged.
            iDataCount = 0;
            strErrorInfo = string.Empty;
            IList<View_DistributionMemberAnalysis> result = new List<View_DistributionMemberAnalysis>();
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "detail";
                }
                DataSet ds = this._dal.GetDistributionMemberAnalysis(dto, out iDataCount, out strErrorInfo);
                if (ds != null && ds.Tables.Count > 0)
                {
                    result = DataTableHelper.DataTableToList<View_DistributionMemberAnalysis>(ds.Tables[0]);
                }

                return result;
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                return result;
            }
        }

        /// <summary>
        /// 获取分销员统计总记录
        /// Procedure: PR_Analysis_DistributionMember
        /// </summary>
        /// <param name="dto">统计参数实体</param>
        /// <param name="strErrorInfo">错误信息</param>
        /// <returns></returns>
        public View_DistributionMemberAnalysis GetDistributionMemberVeidoo(DistributionAnalysisDTO dto, out string strErrorInfo)
        {
            // Reads the first row as the member summary. An empty first table throws on Rows[0],
            // and the catch then returns the blank summary.
            View_DistributionMemberAnalysis result = new View_DistributionMemberAnalysis();
            int iDataCount = 0;
            strErrorInfo = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "veidoo";
                }
                DataSet ds = this._dal.GetDistributionMemberAnalysis(dto, out iDataCount, out strErrorInfo);
                if (ds != null && ds.Tables.Count > 0)
                {
                    result = DataTableHelper.DataRowToModel<View_DistributionMemberAnalysis>(ds.Tables[0].Rows[0]);
                }

                return result;
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                return result;
            }
        }

        /// <summary>
        /// 获取分销员统计图表、明细、总记录
        /// Procedure: PR_Analysis_DistributionMember
        /// </summary>
        /// <param name="dto">统计参数实体</param>
        /// <param name="iDataCount">返回记录数量</param>
        /// <param name="strErrorInfo">错误信息</param>
        /// <returns></returns>
        public object[] GetDistributionMemberAnalysis(DistributionAnalysisDTO dto, out int iDataCount, out string strErrorInfo)
        {
            // Member counterpart of GetDistributionOrderAnalysis, with Operate defaulting to
            // "member". The same three slots (chart literal, summary, detail list) are pre-filled
            // and replaced only when at least three tables come back and the matching table has
            // rows.
            object[] list = new object[3];
            list[0] = string.Empty;
            list[1] = new View_DistributionMemberAnalysis();
            list[2] = new List<View_DistributionMemberAnalysis>();

            iDataCount = 0;
            strErrorInfo = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(dto.Operate))
                {
                    dto.Operate = "member";
                }
                DataSet ds = this._dal.GetDistributionMemberAnalysis(dto, out iDataCount, out strErrorInfo);
                if (ds != null && ds.Tables.Count > 2)
                {
                    DataTable dtRow = ds.Tables[0];
                    DataTable dtVeidoo = ds.Tables[1];
                    DataTable dtList = ds.Tables[2];
                    StringBuilder sbRes = new StringBuilder();
                    if (dtRow.Rows.Count > 0)
                    {
                        sbRes.Append("[");
                        foreach (DataRow row in dtRow.Rows)
                        {
                            if (dtRow.Rows.IndexOf(row) > 0)
                            {
                                sbRes.Append(",");
                            }
                            sbRes.Append("{");
                            sbRes.Append("name:'" + Convert.ToString(row["AddYear"]));
                            sbRes.Append("',x:'" + Convert.ToString(row["GroupType"]));
                            sbRes.Append("',y:" + Transform.TransInt32(row["TillTotal"].ToString()));
                            sbRes.Append(",description:'");
                            sbRes.Append(Convert.ToString(row["GroupType"]));
                            sbRes.Append(",");
                            sbRes.Append(Convert.ToString(row["TillTotal"]));
                            sbRes.Append(",");
                            sbRes.Append(Convert.ToString(row["TillOneLevelTotal"]));
                            sbRes.Append(",");
                            sbRes.Append(Convert.ToString(row["TillTwoLevelTotal"]));
                            sbRes.Append(",");
                            sbRes.Append(Convert.ToString(row["NewTotal"]));
                            sbRes.Append("'}");
                        }
                        sbRes.Append("]");
                    }
                    list[0] = sbRes.ToString();
                    if (dtVeidoo.Rows.Count > 0)
                    {
                        list[1] = DataTableHelper.DataRowToModel<View_DistributionMemberAnalysis>(dtVeidoo.Rows[0]);
                    }
                    if (dtList.Rows.Count > 0)
                    {
                        list[2] = DataTableHelper.DataTableToList<View_DistributionMemberAnalysis>(dtList);
                    }
                }
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                return list;
            }
            return list;
        }

        /// <summary>
        /// 获取分销客户不是员工
        /// </summary>
        /// <param name="strArrId"></param>
        /// <returns></returns>
        public string[] GetSetStaffDataCustomerById(string strArrId)
        {
            return _dal.GetSetStaffDataCustomerById(strArrId);
        }

        /// <summary>
        /// 按条件查询获取 将分销会员实体 返回
        /// </summary>
        public Model.DistributionMember GetModelWithConn(string strWhere, string strConn)
        {
            // Reads through the given connection string instead of _dbName and returns the first
            // matching member, or null when nothing matches, unlike the blank-instance getters
            // above.
            DataTable dt = _dal.GetListWithConn(strWhere, strConn);
            if (dt != null && dt.Rows.Count > 0)
            {
                return this.DataTableToList(dt)[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 自己团队二级团队数量
        /// </summary>
        /// <param name="inviterId">邀请人customerId</param>
        /// <param name="where">查询条件</param>
        /// <returns></returns>
        public int GetDistributionMemeberLevelTwoCount(Guid inviterId, string where)
        {
            return _dal.GetDistributionMemeberLevelTwoCount(inviterId, where);
        }


        /// <summary>
        /// 员工关联客户数量
        /// </summary>
        /// <param name="disMemberId">分销表主键</param>
        /// <param name="where"></param>
        /// <returns></returns>
        public int GetDistributionCustomerCount(Int64 disMemberId, string where)
        {
            return _dal.GetDistributionCustomerCount(disMemberId, where);
        }

        /// <summary>
        /// 判断客户是是否是分销员
        /// customerId 客户ID
        /// </summary>
        public bool IsDistributionMember(Guid customerId)
        {
            // A customer counts as a distributor only with an approved, released record; pending
            // or rejected applications return false.
            Model.DistributionMember dm = GetModel(string.Format("CustomerId='{0}' AND AuditState=1 AND Release=1", customerId));
            if (dm != null)
            {
                return true;
            }
            return false;

        }

        /// <summary>
        /// 分销升级
        /// UpgradeLevelTwo
        /// </summary>
        /// <param name="model">分销员</param>
        /// <param name="levelId">升级级别Id</param>
        /// <param name="userAcount">微信账号</param>
        /// <returns>true成功false失败</returns>
        public bool UpgradeLevelTwo(Model.DistributionMember model, long levelId, string userAcount)
        {
            return _dal.UpgradeLevelTwo(model, levelId, userAcount);
        }

        /// <summary>
        /// 分销员购买级别升级
        /// </summary>
        /// <param name="proceedItem">提成表</param>
        /// <returns></returns>
        public bool UpgradePay(Model.ProceedsData proceedItem)
        {
            // The member is the approved, released record of the customer on the proceeds row, and
            // it is passed on even when that lookup finds nothing.
            Model.DistributionMember model = GetModel(string.Format("CustomerId='{0}' AND AuditState=1 AND Release=1", proceedItem.CustomerId));
            return _dal.UpgradePay(proceedItem, model);

        }


        /// <summary>
        /// 分销员自动升级
        /// </summary>
        /// <returns></returns>
        public bool UpgradeCondition(Guid affliDataId, Guid customerId, long newLevelId)
        {
            // Loads the customer's approved, released membership and leaves the upgrade decision
            // to the data layer.
            Model.DistributionMember model = GetModel(string.Format("CustomerId='{0}' AND AuditState=1 AND Release=1", customerId));
            return _dal.UpgradeCondition(model, affliDataId, newLevelId);

        }

        /// <summary>
        /// 开放注册客户
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public ReturnData ConvertRegisterCustomer(Guid quarazoDataId, Guid customerId)
        {
            // Turns a customer back into a plain registered customer: DistributionMemberId becomes
            // 0, StaffId becomes an empty Guid, AccountType becomes Register and LevelId is set to
            // a chosen level. If the AllowPublicLogin setting is the exact string "True", the
            // level is the number stored in PublicLoginCustomerLevel. Otherwise the account's
            // level flagged IsDefault is used, and failing that the level named "默认级别". A level id
            // of 0 stops with a message. On success, Result comes from the Update and Message
            // keeps its initial failure text.
            ReturnData r = new ReturnData() { Message = "操作失败" };

            long levelId = 0;

            SystemSetting sysBll = new SystemSetting(_dbName);
            LevelData levelBll = new LevelData(_dbName);
            CustomerData customerBll = new CustomerData(_dbName);

            //查询默认级别
            List<Model.LevelData> level = levelBll.GetModelList(string.Format("ManufacturersId='{0}' AND (IsDefault=1 OR Name='默认级别')", quarazoDataId)) ?? new List<Model.LevelData>();

            // Both settings are read in one query and picked out by Code below. A missing setting
            // becomes a blank object, so its Value is simply not "True" or not a number.
            List<Model.SystemSetting> setModel = sysBll.GetModelList(
                                                                    string.Format(
                                                                                         "CustomerId='{0}' AND (Code='{1}' OR Code='{2}')",
                                                                                                     quarazoDataId,
                                                                                                     "AllowPublicLogin",
                                                                                                     "PublicLoginCustomerLevel"
                                                                                    )
                                                                ) ?? new List<Model.SystemSetting>();

            Model.SystemSetting allowPublicLogin = setModel.FirstOrDefault(t => t.Code == "AllowPublicLogin") ?? new Model.SystemSetting();
            Model.SystemSetting publicLoginCustomerLevel = setModel.FirstOrDefault(t => t.Code == "PublicLoginCustomerLevel") ?? new Model.SystemSetting();

            // The comparison is ordinal and case-sensitive, so a stored "true" takes the
            // default-level branch.
            if (allowPublicLogin.Value == "True")
            {
                // Example: a stored value of "15" gives level 15. An empty or non-numeric value
                // parses to 0 here, which stops the conversion with the message that the public
                // registration level does not exist.
                levelId = Transform.TransInt64(publicLoginCustomerLevel.Value);
                if (levelId == 0)
                {
                    r.Message = "开放客户注册级别不存在";
                    return r;
                }
            }
            else
            {
                // IsDefault takes precedence over the name match, and the first match in query
                // order wins when several levels qualify.
                if (level.Count(t => t.IsDefault == true) > 0)
                {
                    levelId = level.FirstOrDefault(t => t.IsDefault == true).Id;
                }
                else if (level.Count(t => t.Name == "默认级别") > 0)
                {
                    levelId = level.FirstOrDefault(t => t.Name == "默认级别").Id;
                }
                if (levelId == 0)
                {
                    r.Message = "默认级别不存在";
                    return r;
                }
            }

            r.Result = customerBll.Update(
                                                    string.Format(
                                                                       "DistributionMemberId=0,StaffId='{0}',AccountType={1},LevelId={2}"
                                                                       , Guid.Empty
                                                                       , (int)AccountType.Register
                                                                       , levelId)
                                                    , string.Format("Id='{0}'", customerId)
                                      );

            return r;
        }



        /// <summary>
        /// 检查能否批量修改分销级别
        /// </summary>
        /// <param name="QuarazoDataId">QuarazoDataId</param>
        /// <param name="ids">分销会员id</param>
        /// <param name="levelId">分销级别id</param>
        /// <returns></returns>
        public ReturnData CheckUpdateCommissionLevel(Guid QuarazoDataId, string ids, long levelId)
        {
            // Checks, before a bulk level change, whether it would move members down while
            // automatic upgrades are enabled. Only when IsUpgradeCondition or IsUpgradePay is set
            // are the released level-1 tiers loaded. The member ids keep only digits and commas,
            // so "12, 34,x" becomes "12,34". Every member whose current tier has a higher Discount
            // than the target tier is named in the message, and Result becomes false. Any
            // exception, such as a target id that is not among the tiers, also gives false with a
            // failure message.
            ReturnData r = new ReturnData() { Result = true };
            DistributionCommissionBll comBll = new DistributionCommissionBll(_dbName);
            DistributionLevel disLevelBll = new DistributionLevel(_dbName);
            try
            {
                Model.DistributionCommission model = comBll.GetModel(string.Format("CustomerId='{0}'", QuarazoDataId));
                if (model.IsUpgradeCondition || model.IsUpgradePay)
                {
                    //新的分销级别
                    List<Model.DistributionLevel> upLevelList = disLevelBll.GetModelList(string.Format("QuarazoDataId='{0}' AND LevelNum=1 AND Release=1 ",QuarazoDataId));
                    //会员
                    List<Model.DistributionMember> disMemberList = GetModelList("ID IN (" + new string(ids.Where(c => char.IsDigit(c) || c == ',').ToArray()).Trim(new char[] { ',' }) + ")");
                    //选中新的分销级别的佣金比例
                    decimal baseData = upLevelList.FirstOrDefault(t => t.Id == levelId).Discount;

                    // Example: a target tier with discount 10 and tiers at 10, 20 and 30 give
                    // check ids for the 20 and 30 tiers, so a member on the 20 tier is reported as
                    // a downgrade.
                    List<long> checkLevelIds = upLevelList.Where(t=>t.Discount> baseData).Select(t => t.Id).ToList();
                    if (checkLevelIds.Count > 0)
                    {
                        foreach (Model.DistributionMember item in disMemberList)
                        {
                            //如果修改后的会员的新级别小于原始级别 则不允许修改
                            if (checkLevelIds.Contains(item.DistributionLevelId))
                            {
                               
                                r.Result = false;
                                r.Message += ("【"+item.WXName+"】,");
                            }


                        }
                        if (!r.Result)
                        {
                            // The collected names are joined with commas and wrapped in a sentence
                            // saying the members can upgrade again by meeting the upgrade
                            // conditions.
                            r.Message = "当前已开启分销员升级，用户" + r.Message.Trim(new char[] { ',' })+"降级后可通过满足升级条件继续升级";
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                r.Result = false;
                r.Message = "检查是否降级失败";
                ExceptionHandler.HandleException(ex);
            }
            return r;
        }

        /// <summary>
        /// 转义SQL字符串值中的单引号
        /// </summary>
        private static string SqlSafe(string value)
        {
            // Doubles every single quote so a value can sit inside a quoted literal in the
            // hand-built where clauses, so a'b becomes a''b. Null stays null and is formatted as
            // an empty string by string.Format.
            return value == null ? null : value.Replace("'", "''");
        }
    }


}
