/*
 * Describes one sellable package of live-streaming traffic: name and content text, a price in
 * LiveFlowMoney, an integer traffic amount in LiveFlow, a sort key and an enabled flag. Like the
 * other models here, it is a serializable set of get/set properties with no validation. LiveFlow
 * is an int while LiveFlowBalance tracks traffic as decimal, so moving a package amount into a
 * balance is a widening conversion that loses nothing.
 */
using System;

namespace BraveRel.Model
{
    //直播流量系列商品包
    [Serializable]
    public class LiveFlowPackage
    {
        /// <summary>
        /// Guid key; Guid.Empty until a caller assigns one.
        /// </summary>
        private Guid _id;
        /// <summary>
        /// 厂家ID
        /// </summary>
        private Guid _manufacturersid;
        /// <summary>
        /// 经销商ID
        /// </summary>
        private Guid _customerid;
        /// <summary>
        /// 系列包名称
        /// </summary>
        private string _packagename;
        /// <summary>
        /// 系列包内容
        /// </summary>
        private string _packagecontent;
        /// <summary>
        /// 充值直播流量的钱
        /// </summary>
        private decimal _liveflowmoney;
        /// <summary>
        /// 系列包小时数
        /// </summary>
        private int _liveflow;
        /// <summary>
        /// 排序
        /// </summary>
        private int _sortnumber;
        /// <summary>
        /// 添加人
        /// </summary>
        private string _creater;
        /// <summary>
        /// 添加时间
        /// </summary>
        private DateTime _createddate;
        /// <summary>
        /// 修改人
        /// </summary>
        private string _modifier;
        /// <summary>
        /// 修改时间
        /// </summary>
        private DateTime _modifierdate;
        /// <summary>
        /// 是否启用
        /// </summary>
        private bool _release;

        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }
        public string PackageName
        {
            get { return _packagename; }
            set { _packagename = value; }
        }
        public string PackageContent
        {
            get { return _packagecontent; }
            set { _packagecontent = value; }
        }
        /// <summary>
        /// Price for the package as a decimal. A value of 0 or a negative value is not rejected
        /// here.
        /// </summary>
        public decimal LiveFlowMoney
        {
            get { return _liveflowmoney; }
            set { _liveflowmoney = value; }
        }
        /// <summary>
        /// Integer traffic amount of the package, the same type as LiveFlowRecharge.RechargeFlow.
        /// </summary>
        public int LiveFlow
        {
            get { return _liveflow; }
            set { _liveflow = value; }
        }
        /// <summary>
        /// Only a stored number. Ordering by it happens wherever the packages are queried or
        /// sorted, and nothing here makes the values unique.
        /// </summary>
        public int SortNumber
        {
            get { return _sortnumber; }
            set { _sortnumber = value; }
        }
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; }
        }
        public DateTime CreatedDate
        {
            get { return _createddate; }
            set { _createddate = value; }
        }
        public string Modifier
        {
            get { return _modifier; }
            set { _modifier = value; }
        }
        public DateTime ModifierDate
        {
            get { return _modifierdate; }
            set { _modifierdate = value; }
        }
        /// <summary>
        /// Defaults to false, so a package created without setting it reads as not enabled.
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }
    }
}
