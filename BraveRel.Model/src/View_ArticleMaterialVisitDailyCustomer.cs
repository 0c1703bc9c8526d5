using System;
using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// 视图：微信端素材库阅读记录(按天人分组)
    /// </summary>
    public class View_ArticleMaterialVisitDailyCustomer
    {
        #region 模型
        /// <summary>
        /// A view row holds one customer on one visit date, and RecordList holds that customer's
        /// reading records for the same day.
        /// </summary>
        private DateTime _visitdate;
        private Guid _customerid;
        /// <summary>
        /// A DateTime left unset is DateTime.MinValue, so a row that was never filled does not show
        /// up as null.
        /// </summary>
        private DateTime _lastvisittime;

        /// <summary>
        /// 访问日期
        /// </summary>
        public DateTime VisitDate
        {
            get { return _visitdate; }
            set { _visitdate = value; }
        }
        /// <summary>
        /// 客户编号
        /// </summary>
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }
        /// <summary>
        /// 最后查看时间
        /// </summary>
        public DateTime LastVisitTime
        {
            get { return _lastvisittime; }
            set { _lastvisittime = value; }
        }
        /// <summary>
        /// 手机号
        /// </summary>
        public string LinkmanPhone { get; set; }
        /// <summary>
        /// 微信昵称
        /// </summary>
        public string NickName { get; set; }
        /// <summary>
        /// 客户公司
        /// </summary>
        public string CustomerName { get; set; }
        /// <summary>
        /// 微信头像
        /// </summary>
        public string avatarUrl { get; set; }
        /// <summary>
        /// 大于等于当天的客户访问次数
        /// </summary>
        public int DailyCustomerCount { get; set; }
        /// <summary>
        /// 大于等于当天的客户浏览量
        /// </summary>
        public int PageCount { get; set; }
        /// <summary>
        /// 每天的阅读记录列表
        /// </summary>
        public List<View_ArticleMaterialVisitRecordDaily> RecordList { get; set; }
        #endregion
    }
}
