/*
 * Holds a version text entry for a small shop app: its name, app id, version string, a display
 * flag for an amount label and its creation time; IdStr is computed from Id and the rest wrap
 * private fields.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// 微小店更新版本文案表。
    /// </summary>
    [Serializable]
    public class WxSmallShowText
    {
        /// <summary>
        /// New entries start with Id 0, null strings and IsShowEasyText false.
        /// </summary>
        public WxSmallShowText()
        { }

        #region Model

        private long _id;
        private string _name;
        private string _appid;
        /// <summary>
        /// Version is free text with no parsing here, so within this class it can be compared only
        /// as a string.
        /// </summary>
        private string _Version;
        private bool _isShowEasyText;
        private DateTime _createtime;

        /// <summary>
        /// 微小店更新版本文案表的ID。
        /// </summary>
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }

        /// <summary>
        /// 微小店更新版本的ID。
        /// </summary>
        public string IdStr
        {
            // Derived from Id on each read and not stored, so it is never out of step with Id.
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 小微商户的名称。
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// 小微商户的appid。
        /// </summary>
        public string AppId
        {
            set { _appid = value; }
            get { return _appid; }
        }


        /// <summary>
        /// 微小店更新版本的Version。
        /// </summary>
        public string Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        /// <summary>
        /// 是否显示易联通作为金额文本字段。
        /// </summary>
        public bool IsShowEasyText
        {
            get { return _isShowEasyText; }
            set { _isShowEasyText = value; }
        }

        /// <summary>
        /// 微小店更新版本的CreateTime。
        /// </summary>
        public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }

        #endregion Model
    }
}
