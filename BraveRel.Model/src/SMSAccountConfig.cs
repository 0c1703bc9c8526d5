/*
 * Holds the settings for one SMS service account: id, account name, password, service endpoint
 * address, use state, child-account marker and a remark. Every field is a string, including the
 * state and child markers, so this class does not limit their values.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// 短信账号配置实体类
    /// </summary>
    [Serializable]
    public class SMSAccountConfig
    {

        #region 属性

        /// <summary>
        /// A string id, unlike the numeric or Guid keys of the other records.
        /// </summary>
        private string _id;
        /// <summary>
        /// ID
        /// </summary>
        public string Id
        {
            get { return _id; }
            set { _id = value; }//取得或设置ID。
        }

        private string _account;
        /// <summary>
        /// 账号
        /// </summary>
        public string Account
        {
            get { return _account; }
            set { _account = value; }//取得或设置账号。
        }

        private string _password;
        /// <summary>
        /// 密码
        /// </summary>
        public string PassWord
        {
            get { return _password; }
            set { _password = value; }//取得或设置密码。
        }

        /// <summary>
        /// Endpoint address of the SMS service, stored as given without format checks.
        /// </summary>
        private string _actionUrl;
        /// <summary>
        /// 短信服务地址
        /// </summary>
        public string ActionUrl
        {
            get { return _actionUrl; }
            set { _actionUrl = value; }//取得或设置短信服务地址。
        }

        /// <summary>
        /// Free text rather than a flag or number. No member here interprets it.
        /// </summary>
        private string _usestate;
        /// <summary>
        /// 账号状态
        /// </summary>
        public string UseState
        {
            get { return _usestate; }
            set { _usestate = value; }//账号状态。
        }

        /// <summary>
        /// A string, not a bool, so any text can be stored. Users must agree on what marks a child
        /// account.
        /// </summary>
        private string _ischild;
        /// <summary>
        /// 子账户
        /// </summary>
        public string IsChild
        {
            get { return _ischild; }
            set { _ischild = value; }
        }

        /// <summary>
        /// Free-text remark with no length or format rule.
        /// </summary>
        private string _remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        #endregion
    }
}
