/*
 * Carries the same attachment metadata plus an Id, as a property bag that does no validation or
 * conversion. All strings start empty and Category starts at 0, and each setter stores the value
 * as given, null included.
 */
namespace BraveRel.Model
{
    /// <summary>
    /// 附件类
    /// </summary>
    public class AttachmentJson
    {
        private string _id = string.Empty;
        private string _size = string.Empty;
        private int _category = 0;
        private string _itemId = string.Empty;
        private string _oldName = string.Empty;
        private string _saveName = string.Empty;
        /// <summary>
        /// 文件Id，为NEW的时候，代表新增，为其他的值时候代表需要修改
        /// </summary>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 附件类型Id
        /// </summary>
        public int Category
        {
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
            // Size is text, not a number, so whatever unit or format the caller writes is kept
            // unchanged.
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
            // SaveName and OldName are independent fields, so setting one never changes the other.
            get { return _saveName; }
            set { _saveName = value; }
        }       
    }
}
