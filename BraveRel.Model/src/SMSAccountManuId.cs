/*
 * Links a messaging account id to a company id, with a use state and a remark. All four values are
 * strings behind plain get/set properties, so nothing here parses or validates them and each
 * starts as null.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 企业和平台号码关系数据
    /// </summary>
    [Serializable]
    public class SMSAccountManuId
    {
        private string _smsId;
        private string _mid;
        /// <summary>
        /// UseState is text rather than a bool or enum, so any string is accepted.
        /// </summary>
        private string _usestate;
        private string _remark;
       

        /// <summary>
        /// 发送消息账号id
        /// </summary>
        public string SmsId
        {
            get { return _smsId; }
            set { _smsId = value; }
        }

        /// <summary>
        /// 企业id
        /// </summary>
        public string Mid
        {
            get { return _mid; }
            set { _mid = value; }
        }
     
        /// <summary>
        /// 关联的使用状态
        /// </summary>
        public string UseState
        {
            get { return _usestate; }
            set { _usestate = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        
    }
}
