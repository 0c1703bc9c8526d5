/*
 * Holds the reply to one registration, keyed by YopId: a return code and message, the parent and
 * generated merchant numbers, the request number, an external id and a success flag. Fields are
 * only stored; the class interprets none of the codes.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 易宝结算返回结果
    /// </summary>
    [Serializable]
    public class YopEnterpriseRegisterResult
    {
        /// <summary>
        /// 易宝ID
        /// </summary>
        private Guid _yopid;
        public Guid YopId
        {
            get { return _yopid; }
            set { _yopid = value; }
        }
        /// <summary>
        /// 返回码
        /// </summary>
        private string _returncode;
        /// <summary>
        /// ReturnCode and ReturnMsg are text as received; success is read from State, not derived
        /// from the code here.
        /// </summary>
        public string ReturnCode
        {
            get { return _returncode; }
            set { _returncode = value; }
        }
        /// <summary>
        /// 返回信息
        /// </summary>
        private string _returnmsg;
        public string ReturnMsg
        {
            get { return _returnmsg; }
            set { _returnmsg = value; }
        }
        /// <summary>
        /// 父级商户编号
        /// </summary>
        private string _parentmerchantno;
        public string ParentMerchantNo
        {
            get { return _parentmerchantno; }
            set { _parentmerchantno = value; }
        }
        /// <summary>
        /// 易宝生成的商户编号
        /// </summary>
        private string _merchantno;
        public string MerchantNo
        {
            get { return _merchantno; }
            set { _merchantno = value; }
        }
        /// <summary>
        /// 唯一请求号
        /// </summary>
        private string _requestno;
        /// <summary>
        /// Spelled Requestno, so case-sensitive matching against RequestNo on the register type
        /// fails.
        /// </summary>
        public string Requestno
        {
            get { return _requestno; }
            set { _requestno = value; }
        }
        /// <summary>
        /// 效验码
        /// </summary>
        private string _externalid;
        public string ExternalId
        {
            get { return _externalid; }
            set { _externalid = value; }
        }

        /// <summary>
        /// 成功标准
        /// </summary>
        private bool _State;
        /// <summary>
        /// False on a new instance, so an unset result reads as not successful.
        /// </summary>
        public bool State
        {
            get { return _State; }
            set { _State = value; }
        }
    }
}
