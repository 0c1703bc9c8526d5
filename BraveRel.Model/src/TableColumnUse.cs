/*
 * Records how one account under one manufacturer uses a column of a native mobile table, repeating
 * the column's definition fields (field name, captions, width, show, sort and optional flags, sort
 * number) alongside the two owning Guids and a remark. It mirrors TableColumn field for field and
 * adds ManufacturersId, AccountId and Remark, so a per-account copy can differ from the shared
 * definition. Every property except TableIdStr is a direct get/set wrapper over a private field.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// 移动端原生表格的栏目使用情况。
    /// </summary>
    [Serializable]
    public class TableColumnUse
    {
        /// <summary>
        /// All fields start at their defaults, and ManufacturersId and AccountId read as Guid.Empty
        /// until assigned, which cannot be told apart from an explicit empty id.
        /// </summary>
        public TableColumnUse()
        { }

        #region Model

        /// <summary>
        /// The field set matches TableColumn's plus _manufacturersid, _accountid and _remark.
        /// Nothing in either class copies values between them, so the two stay in step only if they
        /// are kept so by hand.
        /// </summary>
        private int _id;
        private Guid _manufacturersid;
        private Guid _accountid;
        private long _tableid;
        private string _tablename;
        private string _fieldname;
        private string _fieldcaption;
        private string _fieldcaptionen;
        private int _columnwidth;
        private bool _isshow;
        private bool _issortable;
        private bool _isoptional;
        private int _sortnumber;
        private string _remark;

        /// <summary>
        /// 表的栏目表使用情况ID。
        /// </summary>
        public int Id
        {
            set { _id = value; }
            get { return _id; }
        }

        /// <summary>
        /// 厂商ID。
        /// </summary>
        public Guid ManufacturersId
        {
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
        }

        /// <summary>
        /// 帐号ID。
        /// </summary>
        public Guid AccountId
        {
            set { _accountid = value; }
            get { return _accountid; }
        }

        /// <summary>
        /// 表名称使用情况ID。
        /// </summary>
        public long TableId
        {
            set { _tableid = value; }
            get { return _tableid; }
        }

        /// <summary>
        /// 表名称使用情况IDStr。
        /// </summary>
        public string TableIdStr
        {
            // Derived from TableId on every read, with no setter, so it is not a stored field and
            // cannot be assigned; a TableId of 0 yields "0".
            get { return TableId.ToString(); }
        }

        /// <summary>
        /// 表名称。
        /// </summary>
        public string TableName
        {
            set { _tablename = value; }
            get { return _tablename; }
        }

        /// <summary>
        /// 字段名称。
        /// </summary>
        public string FieldName
        {
            set { _fieldname = value; }
            get { return _fieldname; }
        }

        /// <summary>
        /// 字段标题。
        /// </summary>
        public string FieldCaption
        {
            set { _fieldcaption = value; }
            get { return _fieldcaption; }
        }

        /// <summary>
        /// 字段标题英文。
        /// </summary>
        public string FieldCaptionEN
        {
            set { _fieldcaptionen = value; }
            get { return _fieldcaptionen; }
        }

        /// <summary>
        /// 栏目宽度。
        /// </summary>
        public int ColumnWidth
        {
            set { _columnwidth = value; }
            get { return _columnwidth; }
        }

        /// <summary>
        /// 是否显示字段。
        /// </summary>
        public bool IsShow
        {
            set { _isshow = value; }
            get { return _isshow; }
        }

        /// <summary>
        /// 是否可排序。
        /// </summary>
        public bool IsSortable
        {
            set { _issortable = value; }
            get { return _issortable; }
        }

        /// <summary>
        /// 是否可选项。
        /// </summary>
        public bool IsOptional
        {
            set { _isoptional = value; }
            get { return _isoptional; }
        }

        /// <summary>
        /// 排序号。
        /// </summary>
        public int SortNumber
        {
            // Stores any int without checks, and equal values across columns are allowed here.
            set { _sortnumber = value; }
            get { return _sortnumber; }
        }

        /// <summary>
        /// 备注。
        /// </summary>
        public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }

        #endregion Model
    }
}
