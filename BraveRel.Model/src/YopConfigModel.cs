/*
 * Holds one payment-service configuration per owner: the parent and platform merchant numbers, the
 * app key, the service's public key and the platform's private key as strings, a request path, a
 * remark, creation stamps and an int activity flag. Unlike YopEnterpriseRegister and
 * YopEnterpriseRegisterResult, it carries no [Serializable] mark.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 易宝参数配置
    /// </summary>
    public class YopConfigModel
    {
        /// <summary>
        /// 易宝ID
        /// </summary>
        private Guid _yopid;
        /// <summary>
        /// YopId is Guid.Empty until set, as is ManufacturesId.
        /// </summary>
        public Guid YopId
        {
            get { return _yopid; }
            set { _yopid = value; }
        }
        /// <summary>
        /// 服务商ID
        /// </summary>
        private Guid _manufacturesid;
        public Guid ManufacturesId
        {
            get { return _manufacturesid; }
            set { _manufacturesid = value; }
        }
        /// <summary>
        /// 服务商编号
        /// </summary>
        private string _parentmerchantno;
        /// <summary>
        /// ParentMerchantNo and MerchantNo are two separate numbers; YopEnterpriseRegister and its
        /// result also carry a ParentMerchantNo string.
        /// </summary>
        public string ParentMerchantNo
        {
            get { return _parentmerchantno; }
            set { _parentmerchantno = value; }
        }
        /// <summary>
        /// AppKey
        /// </summary>
        private string _Appkey;
        public string Appkey
        {
            get { return this._Appkey; }
            set { this._Appkey = value; }
        }
        /// <summary>
        /// 易宝给平台商分配的商户编号
        /// </summary>
        private string _MerchantNo;
        public string MerchantNo
        {
            get { return this._MerchantNo; }
            set { this._MerchantNo = value; }
        }
        /// <summary>
        /// 易宝公钥
        /// </summary>
        private string _Yop_public_key;
        /// <summary>
        /// Both keys are kept as whatever text is assigned; no parsing or format check happens
        /// here.
        /// </summary>
        public string Yop_public_key
        {
            get { return this._Yop_public_key; }
            set { this._Yop_public_key = value; }
        }
        /// <summary>
        /// 平台商私钥
        /// </summary>
        private string _Private_key;
        public string Private_key
        {
            get { return this._Private_key; }
            set { this._Private_key = value; }
        }
        /// <summary>
        /// 请求路径
        /// </summary>
        private string _Serviceinterface;
        /// <summary>
        /// A request path stored as text; nothing here joins it to a host.
        /// </summary>
        public string Serviceinterface
        {
            get { return this._Serviceinterface; }
            set { this._Serviceinterface = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        private string _Remark;
        public string Remark
        {
            get { return this._Remark; }
            set { this._Remark = value; }
        }
        /// <summary>
        /// 配置时间
        /// </summary>
        private DateTime _CreateDate;
        public DateTime CreateDate
        {
            get { return this._CreateDate; }
            set { this._CreateDate = value; }
        }
        /// <summary>
        /// 创建人
        /// </summary>
        private string _Creater;
        public string Creater
        {
            get { return this._Creater; }
            set { this._Creater = value; }
        }
        /// <summary>
        /// 是否生效 是生效 其它不生效
        /// </summary>
        private int _Iseffective;
        /// <summary>
        /// An int flag that a new instance sets to 0; the comment gives only the effective case,
        /// and the class checks no value.
        /// </summary>
        public int Iseffective
        {
            get { return this._Iseffective; }
            set { this._Iseffective = value; }
        }

    }
}
