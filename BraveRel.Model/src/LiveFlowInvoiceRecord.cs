/*
 * Holds one invoice request for purchased live-streaming traffic: the manufacturer and dealer IDs,
 * the order and recharge it bills, the invoice header, tax number, content and amount, and the
 * postal details for delivery. The class has no logic, so every rule about amounts, state values
 * and address IDs is kept by its callers. LiveFlowRechargeId points to a LiveFlowRecharge row,
 * while LiveFlowRecharge and LiveFlowBalance carry an InvoiceRecordId. The tables therefore
 * reference each other in both directions, and a caller linking them sets both sides.
 */
using System;


namespace BraveRel.Model
{
    /// <summary>
    /// 直播流量发票开具记录表
    /// </summary>
    [Serializable]
    public class LiveFlowInvoiceRecord
    {
        /// <summary>
        /// Guid key; it stays Guid.Empty until assigned, because nothing here generates it.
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
        /// 订单号
        /// </summary>
        private string _orderno;

        /// <summary>
        /// 访客直播流量充值记录ID
        /// </summary>
        private Guid _liveflowrechargeid;

        /// <summary>
        /// 发票抬头
        /// </summary>
        private string _title;

        /// <summary>
        /// 税号
        /// </summary>
        private string _taxesno;

        /// <summary>
        /// 发票内容
        /// </summary>
        private string _invoicecontent;

        /// <summary>
        /// 发票金额
        /// </summary>
        private decimal _invoiceamount;

        /// <summary>
        /// 发票接收人
        /// </summary>
        private string _recipients;

        /// <summary>
        /// 发票联系电话
        /// </summary>
        private string _mobile;

        /// <summary>
        /// 接收发票省市ID
        /// </summary>
        private int _province;

        /// <summary>
        /// 接收发票市ID
        /// </summary>
        private int _city;

        /// <summary>
        /// 接收发票区Id
        /// </summary>
        private int _area;

        /// <summary>
        /// 接收发票地址
        /// </summary>
        private string _adress;

        /// <summary>
        /// 开票状态 0，未开票，1已开票
        /// </summary>
        private int _state;

        /// <summary>
        /// 是否启用
        /// </summary>
        private bool _release;

        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;

        /// <summary>
        /// 添加人
        /// </summary>
        private string _creater;

        /// <summary>
        /// 添加时间
        /// </summary>
        private DateTime _createtime;

        /// <summary>
        /// 修改人
        /// </summary>
        private string _modifier;

        /// <summary>
        /// 修改时间
        /// </summary>
        private DateTime _modifierdate;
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
        public string OrderNo
        {
            get { return _orderno; }
            set { _orderno = value; }
        }
        /// <summary>
        /// Guid link to a LiveFlowRecharge record. An unset link reads as Guid.Empty, not null,
        /// since the type is not nullable.
        /// </summary>
        public Guid LiveFlowRechargeId
        {
            get { return _liveflowrechargeid; }
            set { _liveflowrechargeid = value; }
        }
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        public string TaxesNo
        {
            get { return _taxesno; }
            set { _taxesno = value; }
        }
        public string InvoiceContent
        {
            get { return _invoicecontent; }
            set { _invoicecontent = value; }
        }
        /// <summary>
        /// Stored as a decimal so cents stay exact. Nothing here ties it to the RechargeMoney of
        /// the linked recharge.
        /// </summary>
        public decimal InvoiceAmount
        {
            get { return _invoiceamount; }
            set { _invoiceamount = value; }
        }
        public string Recipients
        {
            get { return _recipients; }
            set { _recipients = value; }
        }
        public string Mobile
        {
            get { return _mobile; }
            set { _mobile = value; }
        }
        /// <summary>
        /// Province, City and Area are plain ints that default to 0 when unset; no lookup here
        /// checks that they exist or belong together.
        /// </summary>
        public int Province
        {
            get { return _province; }
            set { _province = value; }
        }
        public int City
        {
            get { return _city; }
            set { _city = value; }
        }
        public int Area
        {
            get { return _area; }
            set { _area = value; }
        }
        /// <summary>
        /// The property keeps the spelling Adress, and any serializer or mapper that matches on
        /// property name depends on that exact spelling.
        /// </summary>
        public string Adress
        {
            get { return _adress; }
            set { _adress = value; }
        }
        /// <summary>
        /// Any int is accepted; values other than the two listed on the field are not rejected.
        /// </summary>
        public int State
        {
            get { return _state; }
            set { _state = value; }
        }
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; }
        }
        /// <summary>
        /// This class names the field CreateTime, while LiveFlowBalance and LiveFlowPackage use
        /// CreatedDate. Code that maps columns by name must use each class's own spelling.
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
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
    }
}
