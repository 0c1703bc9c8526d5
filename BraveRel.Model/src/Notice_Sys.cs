/*
 * Carries one system notice: title, content, integer Type, creation and update times, author,
 * remark and a release flag. It also holds IsRead, a preformatted CreateTimeStr, FileCount, an
 * attachment list, RecoudCount and a second integer, Notice_Type. Each property is a plain get/set
 * pair over a private field and none is computed, so CreateTimeStr does not follow CreateTime and
 * FileCount does not follow AttachmentList.
 */
using System;
using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// 实体类Notice_Sys 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class Notice_Sys
    {
        #region Model
        private Guid _id;
        private string _title;
        private string _content;
        private int _type;
        private DateTime _createtime;
        private string _creater;
        private string _remark;
        private DateTime _updatetime;
        private bool _release;
        private string _createTimeStr;
        private bool _isRead;
        /// <summary>
        /// Counted independently of _attachmentList: adding two attachments leaves FileCount at 0
        /// unless FileCount is assigned as well.
        /// </summary>
        private int fileCount;
        /// <summary>
        /// Created with the instance, so a new notice exposes an empty list rather than null.
        /// Assigning null through the setter makes the getter return null.
        /// </summary>
        private List<AttachmentOtherData> _attachmentList = new List<AttachmentOtherData>(); 

        /// <summary>
        /// _recoudCount is only stored; nothing here computes it.
        /// </summary>
        private int _recoudCount;
        public Guid Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            set { _title = value; }
            get { return _title; }
        }
        /// <summary>
        /// 内容
        /// </summary>
        public string Content
        {
            set { _content = value; }
            get { return _content; }
        }
        /// <summary>
        /// 类型
        /// </summary>
        public int Type
        {
            set { _type = value; }
            get { return _type; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }
        public string Creater
        {
            set { _creater = value; }
            get { return _creater; }
        }

        public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        public DateTime UpdateTime
        {
            set { _updatetime = value; }
            get { return _updatetime; }
        }
        public bool Release
        {
            set { _release = value; }
            get { return _release; }
        }

        /// <summary>
        /// 创建时间(String)
        /// </summary>
        public string CreateTimeStr
        {
            set { _createTimeStr = value; }
            get { return _createTimeStr; }
        }
       
        /// <summary>
        /// 是否已读
        /// </summary>
        public bool IsRead
        {
            set { _isRead = value; }
            get { return _isRead; }
        }
        /// <summary>
        /// 附件总数
        /// </summary>
        public int FileCount
        {
            set { fileCount = value; }
            get { return fileCount; }
        }
        /// <summary>
        /// The getter returns the live list, so items a caller adds change this notice; the setter
        /// replaces the whole reference.
        /// </summary>
        public List<AttachmentOtherData> AttachmentList
        {
            set { _attachmentList = value; }
            get { return _attachmentList; }
        }

        /// <summary>
        /// 记录数
        /// </summary>
        public int RecoudCount
        {
            set { _recoudCount = value; }
            get { return _recoudCount; }
        }

        /// <summary>
        /// _notice_Type is kept apart from _type; setting one never changes the other.
        /// </summary>
        private int _notice_Type;

        public int Notice_Type
        {
            get { return _notice_Type; }
            set { _notice_Type = value; }
        }

        #endregion Model
    }
}
