/*
 * Holds one block of a mini-program home page for a manufacturer. It keeps a title with a
 * show/hide flag, content and a description, a type code that picks which part of the page the
 * block fills, a sort order, and the attachments shown inside it. Accessors are field-backed with
 * no validation. The attachment list starts empty, so items can be added straight after
 * construction.
 */
using System;
using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// 小程序首页
    /// </summary>
    [Serializable]
    public class WXSmallCompanyInfo
    {
        #region 实体属性

        private long _id;
        /// <summary>
        /// 编号
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 编号字符串
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }

        private Guid _manufacturersid;
        /// <summary>
        /// 厂商编号
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        private string _title;
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// The summary speaks of 1 and 0, but the value is a bool, so true means shown and false
        /// means hidden.
        /// </summary>
        private bool _isshowtitle;
        /// <summary>
        /// 是否显示标题（1：显示 0：隐藏）
        /// </summary>
        public bool IsShowTitle
        {
            get { return _isshowtitle; }
            set { _isshowtitle = value; }
        }

        private string _content;
        /// <summary>
        /// 内容
        /// </summary>
        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }

        private string _description;
        /// <summary>
        /// 描叙
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// A plain int. The summary lists 1 to 7 and 9, with no 8, and any other value is stored
        /// without checks.
        /// </summary>
        private int _type;
        /// <summary>
        /// 类型（1：头部喜报 2：头部信息 3：贴图模块标题 4：系统功能标题 5：文章模块标题 6：案例模块标题 7：联系方式 9:尾部信息）
        /// </summary>
        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// An ordering key only; the class does not sort anything by it.
        /// </summary>
        private int _sortnumber;
        /// <summary>
        /// 排序
        /// </summary>
        public int SortNumber
        {
            get { return _sortnumber; }
            set { _sortnumber = value; }
        }

        private DateTime _createtime;
        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
        /// <summary>
        /// ShopId is declared private, so only code inside this class can read or write it; its
        /// field is still part of the serialized state.
        /// </summary>
        private int _shopId;
        /// <summary>
        /// 门店编号
        /// </summary>
        private int ShopId
        {
            get { return _shopId; }
            set { _shopId = value; }
        }

        /// <summary>
        /// Starts as an empty list, so WxSmallAttachMent is non-null after construction; assigning
        /// null through the setter makes it null again.
        /// </summary>
        private List<WXSmallAttachment> _wxSmallAttachMent = new List<WXSmallAttachment>();
        /// <summary>
        /// 附件
        /// </summary>
        public List<WXSmallAttachment> WxSmallAttachMent
        {
            get { return _wxSmallAttachMent; }
            set { _wxSmallAttachMent = value; }
        }
        #endregion

    }
}
