/*
 * Business-layer access to all-in-one device records. Almost every public method forwards its
 * arguments to one AIOFileDal instance and returns the DAL's result unchanged, with no checks of
 * its own. The exception is SendAIOSMS, which builds a status message from the device serial
 * number and hands it to SendSMS. SendSMS sends that message through SMSHelper and logs each
 * failed number through ExceptionHandler. The DAL instance is the only state the methods share.
 */
using System;
using System.Collections.Generic;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// 一体机文件
    /// </summary>
    public class AIOFileBll : AIOFile
    {
        #region 公共变量
        /// <summary>
        /// Shared by every forwarding method. It is built with AIOFileDal's parameterless
        /// constructor whichever constructor of this class runs, so the dbname given to the second
        /// constructor reaches only the AIOFile base.
        /// </summary>
        private AIOFileDal dal = new AIOFileDal();
        #endregion

        #region 构造函数
        public AIOFileBll()
        {

        }
        /// <summary>
        /// dbname goes to the base class only; the dal field is already created by its initializer.
        /// </summary>
        public AIOFileBll(string dbname)
            : base(dbname)
        {
        }
        #endregion

        #region 方法
        /// <summary>
        /// 功能：获取一体机授权码(apk的授权码取数据库AuthAIOKey，LASTOR取数据库IOSkey）
        /// </summary>
        /// <param name="aioDeviceId">授权码</param>
        /// <returns></returns>
        public string GetAIOAuthorizationCode(string aioDeviceId)
        {
            // The DAL's string is returned as is, and aioDeviceId is not checked here.
            return dal.GetAIOAuthorizationCode(aioDeviceId);
        }

        /// <summary>
        /// 功能：获取一体机授权码(apk的授权码取数据库AuthAIOKey，LASTOR取数据库IOSkey）
        /// </summary>
        /// <param name="aioDeviceId">授权码</param>
        /// <returns></returns>
        public ReturnData GetAIOAuthorizationCodeNew(string aioDeviceId)
        {
            // Same lookup as GetAIOAuthorizationCode, except that the DAL wraps the outcome in a
            // ReturnData.
            return dal.GetAIOAuthorizationCodeNew(aioDeviceId);
        }

        /// <summary>
        /// 功能：获取IOS一体机mid
        /// </summary>
        /// <param name="aioDeviceId"></param>
        /// <returns></returns>
        public string GetAioMid(string aioDeviceId)
        {
            return dal.GetAioMid(aioDeviceId);
        }

        /// <summary>
        /// 修改一体机中文件更新状态
        /// </summary>
        /// <param name="ManufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <param name="aioDeviceId"></param>
        /// <param name="ModuleCode"></param>
        /// <param name="sfupload"></param>
        /// <param name="dbkey"></param>
        /// <returns></returns>
        public bool UpdateFlag(string ManufacturersId, string affidataId, string aioDeviceId, string ModuleCode, string sfupload, string dbkey)
        {
            // All six arguments are passed through in the same order, and the bool is the DAL's
            // own result.
            return dal.UpdateFlag(ManufacturersId, affidataId, aioDeviceId, ModuleCode, sfupload, dbkey);
        }

        /// <summary>
        /// 更新一体机是否更新了菜单信息
        /// 功能：0：没有更新，1：已更新
        /// </summary>
        /// <param name="ManufacturersId"></param>
        /// <param name="sfupload"></param>
        /// <returns></returns>
        public bool UpdateMidFlag(string ManufacturersId, int sfupload)
        {
            // The summary describes sfupload as 0 or 1, but no range check is made here and any
            // int is passed on.
            return dal.UpdateMidFlag(ManufacturersId, sfupload);
        }

        /// <summary>
        /// 功能：获取一体机不在当前更新状态的文件列表
        /// </summary>
        /// <param name="ManufacturersId">接口认证客户Id</param>
        /// <param name="aioDeviceId">一体机设备Id</param>
        /// <param name="dbkey">数据库连接字符串</param>
        /// <param name="ModuleCode">更新模块</param>
        /// <returns></returns>
        public List<Model.AIOFile> GetUpdateAIOFileList(string ManufacturersId, string aioDeviceId, string dbkey, string ModuleCode)
        {
            return dal.GetUpdateAIOFileList(ManufacturersId, aioDeviceId, dbkey, ModuleCode);
        }

        /// <summary>
        /// 功能：获取一体机首页图片链接
        /// </summary>
        /// <param name="ManufacturersId">接口认证客户Id</param>
        /// <param name="affidataId">会员企业Id</param>
        /// <param name="dbkey">数据库连接字符串</param>
        /// <returns></returns>
        public List<Model.AIOFile> GetAIOFirstImgLink(string ManufacturersId, string affidataId, string dbkey)
        {
            return dal.GetAIOFirstImgLink(ManufacturersId, affidataId, dbkey);
        }

        /// <summary>
        /// 功能：保存一体机序列号
        /// </summary>
        /// <param name="aioDeviceId">序列号</param>
        /// <param name="ApplyDesc">申请说明</param>
        /// <returns></returns>
        public string UpdateAioSerialNumber(string aioDeviceId, string ApplyDesc)
        {
            return dal.UpdateAioSerialNumber(aioDeviceId, ApplyDesc);
        }

        /// <summary>
        /// 功能：发送短信一体机序列号
        /// </summary>
        /// <param name="GetPhoneList">所有手机号码</param>
        /// <param name="content">开始语句</param>
        /// <param name="aioDeviceId">设备ID</param>
        /// <param name="IsVerify">是否通过</param>
        public void SendAIOSMS(List<string> GetPhoneList, string content, string aioDeviceId, bool IsVerify = false)
        {
            string smsContent = string.Empty;
            // IsVerify true picks the approval notice. False, the default, picks the
            // request-for-review notice.
            smsContent = IsVerify ? " 一体机使用授权已通过审核" : "提交一体机使用授权申请,请尽快审核";
            // Example: content "A", device "X1" and IsVerify false give "A  序列号：X1
            // 提交一体机使用授权申请,请尽快审核".
            smsContent = content + "  序列号：" + aioDeviceId + "  " + smsContent;
            // The literal parts are always appended, so smsContent is never empty here even when
            // content is null, and SendSMS is always reached.
            if (!string.IsNullOrEmpty(smsContent))
            {
                SendSMS(GetPhoneList, smsContent);
            }
        }

        /// <summary>
        /// 功能：发送短信
        /// </summary>
        /// <param name="phoneList">手机号码</param>
        /// <param name="sendContent">发送内容</param>
        private void SendSMS(List<string> phoneList, string sendContent)
        {
            //厂家名称
            string ManuName = "订货帮";
            // A null or empty list sends nothing and logs nothing.
            if (phoneList == null || phoneList.Count == 0)
                return;
            //发送客户手机短信内容
            string phoneNumbers = phoneList[0].ToString().Trim();
            // The trimmed first entry and the bracketed sender name are appended to the text, so
            // every recipient receives the same text carrying that number.
            string content = sendContent + "  " + phoneNumbers + "【" + ManuName + "】";
            // Sends start at index 1, so the entry at index 0 appears only inside the text and is
            // not itself sent to. A list of one number sends nothing.
            for (int i = 1; i < phoneList.Count; i++)
            {
                // .Result blocks until the asynchronous send finishes. A false result is logged
                // together with that number, and the loop goes on to the next one.
                if (!SMSHelper.SMSSendContent(phoneList[i], content, "").Result)
                {
                    ExceptionHandler.HandleException("短信接口发送失败！" + phoneList[i]);
                }
            }
        }

        /// <summary>
        /// 修改一体机在线状态
        /// </summary>
        /// <param name="aioDeviceId"></param>
        /// <returns></returns>
        public string UpdateOnLineState(string aioDeviceId)
        {
            return dal.UpdateOnLineState(aioDeviceId);
        }

        /// <summary>
        /// 获取一体机设备个数和在线个数
        /// </summary>
        /// <param name="ManufacturersId"></param>
        /// <returns></returns>
        public AIOTotal GetAioTotal(Guid ManufacturersId)
        {
            // The DAL fills the AIOTotal with the device count and the online count for this
            // company id.
            return dal.GetAioTotal(ManufacturersId);
        }
        #endregion

    }
}
