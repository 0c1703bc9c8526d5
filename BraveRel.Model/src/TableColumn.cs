/*
 * Holds one column definition for a native table on the mobile side: which field it shows, its
 * captions in two languages, its width, and flags for sorting, optional selection and visibility,
 * with SortNumber giving its place. Every property except TableIdStr is a plain get/set wrapper
 * around a private field, and [Serializable] stores those fields as they are.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// 移动端原生表格的栏目。
    /// </summary>
    [Serializable]
    public class TableColumn
    {
        /// <summary>
        /// The parameterless constructor leaves every field at its default: 0 for the numbers,
        /// false for the flags and null for the strings, so an unset caption reads as null, not as
        /// empty text.
        /// </summary>
        public TableColumn()
        { }

        #region Model

        /// <summary>
        /// [Serializable] copies these private fields rather than the properties, so renaming one
        /// changes what is written and read back.
        /// </summary>
        private int _id;
        private long _tableid;
        private string _tablename;
        private string _fieldname;
        private string _fieldcaption;
        private string _fieldcaptionen;
        private int _columnwidth;
        private bool _issortable;
        private bool _isoptional;
        private bool _isshow;
        private int _sortnumber;

        /// <summary>
        /// 表的栏目表ID。
        /// </summary>
        public int Id
        {
            set { _id = value; }
            get { return _id; }
        }

        /// <summary>
        /// 表ID。
        /// </summary>
        public long TableId
        {
            set { _tableid = value; }
            get { return _tableid; }
        }

        /// <summary>
        /// 表IDStr。
        /// </summary>
        public string TableIdStr
        {
            // Computed on each read from TableId, with no backing field and no setter, so it is
            // never stored and always matches the current TableId; for example, TableId 1024
            // yields "1024".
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
        /// 是否显示字段。
        /// </summary>
        public bool IsShow
        {
            set { _isshow = value; }
            get { return _isshow; }
        }

        /// <summary>
        /// 排序号。
        /// </summary>
        public int SortNumber
        {
            // No ordering rule is enforced here: two columns may carry the same SortNumber, and
            // the setter accepts negatives.
            set { _sortnumber = value; }
            get { return _sortnumber; }
        }

        #endregion Model
    }
}
