/*
 * Holds one distributor's wallet record for a portal: cumulative recharge, current balance,
 * turnover, pending amount and its expected arrival time, plus validity and audit fields. Each
 * property reads and writes its own private field with no checks. Nothing in the class keeps
 * TotalAmount, SurplusAmount and NoArriveAmount consistent with one another, so the code that
 * loads or saves a record must do that. [Serializable] lets the runtime serializer copy the
 * private fields directly.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace BraveRel.Model
{
    /// <summary>
    /// 分销商钱包余额
    /// </summary>
    [Serializable]
    public class DistributionBalance
    {
        private long _id;
        /// <summary>
        /// Both Guid ids start as Guid.Empty, so a record that was never filled in carries the
        /// empty Guid rather than a real portal or distributor.
        /// </summary>
        private Guid _manufacturersid = Guid.Empty;
        private Guid _customerid = Guid.Empty;
        /// <summary>
        /// The amounts are decimal, so a sum such as 100.10 plus 0.20 comes out as exactly 100.30
        /// with no binary rounding.
        /// </summary>
        private decimal _totalamount;
        private decimal _surplusamount;
        private bool _release;
        private string _creater = string.Empty;
        /// <summary>
        /// Creator and modifier text start empty, and both timestamps start at DateTime.MinValue
        /// until a caller assigns them.
        /// </summary>
        private DateTime _createtime = DateTime.MinValue;
        private string _modifier = string.Empty;
        private DateTime _modifytime = DateTime.MinValue;
        private decimal _WatercourseAmount;  //流水金额
        private decimal _NoArriveAmount;          //预计金额
        /// <summary>
        /// Unlike CreateTime and ModifyTime, this starts at 1900-01-01, parsed from text each time
        /// an instance is built. Code that tests for an unset arrival time must compare against
        /// that date, not DateTime.MinValue.
        /// </summary>
        private DateTime _WaitArriveTime = Convert.ToDateTime("1900-01-01");  //预计到账时间


        /// <summary>
        /// 主Id
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 门户Id
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        /// <summary>
        /// 分销商Id
        /// </summary>
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }

        /// <summary>
        /// 累计充值金额
        /// </summary>
        public decimal TotalAmount
        {
            get { return _totalamount; }
            set { _totalamount = value; }
        }

        /// <summary>
        /// 钱包余额
        /// </summary>
        public decimal SurplusAmount
        {
            get { return _surplusamount; }
            set { _surplusamount = value; }
        }

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }

        /// <summary>
        /// 创建人
        /// </summary>
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

        /// <summary>
        /// 修改人
        /// </summary>
        public string Modifier
        {
            get { return _modifier; }
            set { _modifier = value; }
        }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime ModifyTime
        {
            get { return _modifytime; }
            set { _modifytime = value; }
        }

        public decimal WatercourseAmount
        {
            get { return _WatercourseAmount; }
            set { _WatercourseAmount = value; }
        }

        public decimal NoArriveAmount
        {
            get { return _NoArriveAmount; }
            set { _NoArriveAmount = value; }
        }

        public DateTime WaitArriveTime
        {
            get { return _WaitArriveTime; }
            set { _WaitArriveTime = value; }
        }

    }
}
