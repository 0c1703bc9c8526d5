/*
 * Records that one customer has read one notice, linking SysNoticeId and CustomerId by Guid with a
 * creation time. Nothing here prevents two records for the same pair, and Id stays Guid.Empty
 * until a caller assigns one.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace BraveRel.Model
{
    /// <summary>
    /// 公告阅读记录
    /// </summary>
    [Serializable]
    public class SysNoticeRead
    {
        private Guid _id;
        private Guid _sysnoticeid;
        private Guid _customerid;
        /// <summary>
        /// CreateTime stays at DateTime.MinValue until it is set.
        /// </summary>
        private DateTime _createtime;
        
		
		/// <summary>
		/// 系列ID
		/// </summary>
        public Guid Id
        {
            get {return _id;}
            set {_id = value;}
        }
		/// <summary>
		/// 公告ID
		/// </summary>
        public Guid SysNoticeId
        {
            get {return _sysnoticeid;}
            set {_sysnoticeid = value;}
        }
		/// <summary>
		/// 客户ID
		/// </summary>
        public Guid CustomerId
        {
            get {return _customerid;}
            set {_customerid = value;}
        }
		/// <summary>
		/// 创建时间
		/// </summary>
        public DateTime CreateTime
        {
            get {return _createtime;}
            set {_createtime = value;}
        }
        
    }
}
