using System;
using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// A visit record plus customer, scheduling and display fields for lists and detail views.
    /// </summary>
    public class VisitRecordsModel : VisitRecords
    {
        ///<summary>
        ///客户名称
        ///</summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// 客户父级Id
        /// </summary>
        public Guid CustomerParentId { set; get; }

        ///<summary>
        ///经销商地址
        ///</summary>
        public string CustomerAddress { get; set; }
        public Int32 CustomerProvince { get; set; }
        public Int32 CustomerCity { get; set; }
        public Int32 CustomerArea { get; set; }
        /// <summary>
        /// 下次拜访时间
        /// </summary>
        public DateTime NextVisitTime { set; get; }
        /// <summary>
        /// Visit intention code. Its meaning is not defined here.
        /// </summary>
        public int Intention { set; get; }
        public DateTime RemindTime { get; set; }
        /// <summary>
        /// 间隔
        /// </summary>
        public int Interval { set; get; }
        /// <summary>
        /// 间隔单位
        /// </summary>
        public int IntervalUnit { set; get; }
        /// <summary>
        /// Numeric row position. RowNumString is a separate, settable display value and is not
        /// derived from it.
        /// </summary>
        public long RowNum { set; get; }
        /// <summary>
        /// 序号
        /// </summary>
        public string RowNumString { set; get; }
        /// <summary>
        ///账号
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 客户所属区域
        /// </summary>
        public string AreaName { get; set; }
        /// <summary>
        /// 经销商级别
        /// </summary>
        public string LevelName { get; set; }
        /// <summary>
        /// 经销商电话
        /// </summary>
        public string LinkmanPhone { get; set; }
        /// <summary>
        /// Creates imgList so a record with no images has an empty list, not null.
        /// </summary>
        public VisitRecordsModel()
        {
            imgList = new List<string>();
        }

        /// <summary>
        ///经销商头像
        /// </summary>
        public string HeadImg { set; get; }

        /// <summary>
        /// ConclusionId and Conclusion are set independently. Nothing here keeps the text in step
        /// with the id.
        /// </summary>
        public Guid ConclusionId { get; set; }

        public string Conclusion { get; set; }

        public List<string> imgList { get; set; }
    }
}
