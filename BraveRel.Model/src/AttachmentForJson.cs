/*
 * Holds one attachment's metadata as plain mutable properties, each backed by a private field,
 * with no logic of its own. Every string starts empty and Category starts at 0, so a new instance
 * returns no null until a caller assigns one.
 */
namespace BraveRel.Model
{
    /// <summary>
    /// 附件类
    /// </summary>
    public class AttachmentForJson
    {
        private string _size = string.Empty;
        private int _category = 0;
        private string _itemId = string.Empty;
        private string _oldName = string.Empty;
        private string _saveName = string.Empty;

        /// <summary>
        /// 附件类型Id--0 资源文件 1模板文件 2 公告文件 3 报销附件文件 4支付单附件文件 5支付单回单文件
        /// </summary>
        public int Category
        {
            // Category is a raw int with no range check, so a value outside the codes in its
            // summary is kept as given.
            get { return _category; }
            set { _category = value; }
        }

        /// <summary>
        /// 隶属父表Id
        /// </summary>
        public string ItemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        /// <summary>
        /// 文件大小KB
        /// </summary>
        public string Size
        {
            get { return _size; }
            set { _size = value; }
        }

        /// <summary>
        /// 上传文件名称
        /// </summary>
        public string OldName
        {
            get { return _oldName; }
            set { _oldName = value; }
        }

        /// <summary>
        /// 上传保存名称
        /// </summary>
        public string SaveName
        {
            get { return _saveName; }
            set { _saveName = value; }
        }       
    }
}
