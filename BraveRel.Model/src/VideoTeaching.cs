/*
 * Describes one video tutorial by software version, port, module and function point, together with
 * the video's link and a flag marking it as exclusive to manufacturers; each property wraps one
 * private field with no checks.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// 视频教程。
    /// </summary>
    [Serializable]
    public class VideoTeaching
    {
        /// <summary>
        /// A new instance has null strings, Id 0 and IsOnlyManu false, so a tutorial is not
        /// manufacturer-only unless the flag is set.
        /// </summary>
        public VideoTeaching()
        { }

        #region Model

        private long _id;
        private string _version;
        private string _port;
        private string _model;
        private string _function;
        private string _link;
        private bool _isOnlyManu;

        /// <summary>
        /// 视频教程ID。
        /// </summary>
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }

        /// <summary>
        /// 软件版本。
        /// </summary>
        public string Version
        {
            // Version is free text that nothing here parses, so a value such as "1.10" has no
            // numeric meaning within this class.
            get { return _version; }
            set { _version = value; }
        }

        /// <summary>
        /// 端口。
        /// </summary>
        public string Port
        {
            set { _port = value; }
            get { return _port; }
        }
        /// <summary>
        /// 模块。
        /// </summary>
        public string Model
        {
            set { _model = value; }
            get { return _model; }
        }

        /// <summary>
        /// 功能点。
        /// </summary>
        public string Function
        {
            set { _function = value; }
            get { return _function; }
        }

        /// <summary>
        /// 视频路径。
        /// </summary>
        public string Link
        {
            set { _link = value; }
            get { return _link; }
        }

        /// <summary>
        /// 是否厂商专属。
        /// </summary>
        public bool IsOnlyManu
        {
            set { _isOnlyManu = value; }
            get { return _isOnlyManu; }
        }

        #endregion Model
    }
}
