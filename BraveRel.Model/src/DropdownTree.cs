/*
 * One node of a dropdown tree, listed flat and joined to its parent by ParentId. Strings default
 * to empty rather than null, IsOpen starts true, IsChecked false, and Value holds extra data whose
 * meaning depends on the business use.
 */
namespace BraveRel.Model
{
    public class DropdownTree
    {
        private string _id = string.Empty;
        /// <summary>
        /// 编码
        /// </summary>
        public string Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// Nothing here links nodes; a tree forms only when a consumer matches each ParentId to
        /// another node's Id.
        /// </summary>
        private string _parentId = string.Empty;
        /// <summary>
        /// 父结点
        /// </summary>
        public string ParentId
        {
            set { _parentId = value; }
            get { return _parentId; }
        }
        private string _name = string.Empty;
        /// <summary>
        /// 结点名称
        /// </summary>
        public string Name
        {
            set { _name = value; }
            get { return _name; }
        }
        /// <summary>
        /// 是否展开
        /// </summary>
        public bool IsOpen { get; set; } = true;
        /// <summary>
        /// IsChecked starts false, while IsOpen starts true, so new nodes display expanded but
        /// unselected.
        /// </summary>
        private bool _isChecked = false;
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsChecked
        {
            set { _isChecked = value; }
            get { return _isChecked; }
        }
        /// <summary>
        /// 扩展属性(基于不同业务,其存储值不同)
        /// </summary>
        public string Value { get; set; } = string.Empty;
    }
}
