/*
 * Represents one announcement in a data scope identified by QuarazoDataId: title, content, type,
 * target users, sender, and flags for validity and popup. Title, Content, Type and TargetUserId
 * carry [Required] for data-annotation validation such as MVC model binding. TypeStr is computed
 * from Type. CreateTimeStr, TypeName, IsRead and IsReadCount are plain settable display fields and
 * are not derived from CreateTime, Type or any read record here.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace BraveRel.Model
{
    /// <summary>
    /// 公告
    /// </summary>
    [Serializable]
    public class SysNotice
    {
        private Guid _id;
        /// <summary>
        /// The field is named _affidataid but is exposed as QuarazoDataId. Serializers that work on
        /// fields see the former name; property-based binders see the latter.
        /// </summary>
        private Guid _affidataid;
        private string _title;
        private string _content;
        private DateTime _createtime;
        private string _creater;
        private long _type;
        /// <summary>
        /// Because TargetUserId is [Required] with default settings, both null and an empty string
        /// fail validation. Splitting the stored string into separate user ids is up to the caller.
        /// </summary>
        private string _targetuserid;
        private Guid _senduserid;
        private string _remark;
        private DateTime _updatetime;
        private bool _release;
        private bool _ispopup;

        /// <summary>
        /// These two display strings start as empty text rather than null, unlike the other string
        /// fields here.
        /// </summary>
        private string _createTimeStr = string.Empty;
        private string _typeName = string.Empty;
		/// <summary>
		/// IsRead and IsReadCount default to false and 0, and this class does not fill them from
		/// SysNoticeRead.
		/// </summary>
		private bool _isRead;
		private int _isReadCount;
        
		
		/// <summary>
		/// 主键
		/// </summary>
        public Guid Id
        {
            get {return _id;}
            set {_id = value;}
        }
        public Guid QuarazoDataId
        {
            get {return _affidataid;}
            set {_affidataid = value;}
        }
		/// <summary>
		/// 标题
		/// </summary>
		[Required]
        public string Title
        {
            get {return _title;}
            set {_title = value;}
        }
		/// <summary>
		/// 内容
		/// </summary>
		[Required]
        public string Content
        {
            get {return _content;}
            set {_content = value;}
        }
        public DateTime CreateTime
        {
            get {return _createtime;}
            set {_createtime = value;}
        }
		/// <summary>
		/// 创建人
		/// </summary>
        public string Creater
        {
            get {return _creater;}
            set {_creater = value;}
        }
		/// <summary>
		/// 工具类型,0通知1报警
		/// </summary>
		[Required]
        public long Type
        {
            get {return _type;}
            set {_type = value;}
        }
		/// <summary>
		/// 工具类型字符串
		/// </summary>
		public string TypeStr
		{
		    // Recomputed on each read, so Type 1 gives "1". It has no setter, so binding cannot
		    // change Type through it.
		    get{ return this.Type.ToString(); }
		}

        public string CreateTimeStr
        {
            get { return this._createTimeStr; }
            set { this._createTimeStr = value; }
        }
		 
		/// <summary>
		/// 目标用户,userid,userid
		/// </summary>
		[Required]
        public string TargetUserId
        {
            get {return _targetuserid;}
            set {_targetuserid = value;}
        }
		/// <summary>
		/// 发件人
		/// </summary>
        public Guid SendUserId
        {
            get {return _senduserid;}
            set {_senduserid = value;}
        }
		/// <summary>
		/// 备注
		/// </summary>
        public string Remark
        {
            get {return _remark;}
            set {_remark = value;}
        }
        public DateTime UpdateTime
        {
            get {return _updatetime;}
            set {_updatetime = value;}
        }
		/// <summary>
		/// 是否有效
		/// </summary>
        public bool Release
        {
            get {return _release;}
            set {_release = value;}
        }
		/// <summary>
		/// 是否弹出
		/// </summary>
        public bool IsPopup
        {
            get {return _ispopup;}
            set {_ispopup = value;}
        }

		/// <summary>
		/// 是否已读
		/// </summary>
		public bool IsRead
		{
			get { return this._isRead; }
			set { this._isRead = value; }
		}

		/// <summary>
		/// 类型名称
		/// </summary>
		public string TypeName
		{
			get { return this._typeName; }
			set { this._typeName = value; }
		}

		/// <summary>
		/// 已读数量
		/// </summary>
		public int IsReadCount
		{
			get { return _isReadCount; }
			set { _isReadCount = value; }
		}
    }
}
