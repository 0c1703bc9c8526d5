namespace BraveRel.Model
{
    /// <summary>
    /// A menu node in a tree linked by ParentId. The IdStr and ParentIdStr members are read-only
    /// text copies of the long ids.
    /// </summary>
    public class PermissionTypeItem
    {
        /// <summary>
        /// 菜单ID
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 菜单ID
        /// </summary>
        public string IdStr { get { return Id.ToString(); } }
        /// <summary>
        /// 菜单名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 父ID
        /// </summary>
        public long ParentId { get; set; }
        /// <summary>
        /// 父ID
        /// </summary>
        public string ParentIdStr { get { return ParentId.ToString(); } }
        /// <summary>
        /// 菜单图标
        /// </summary>
        public string IamgeName { get; set; } = "";
        /// <summary>
        /// 菜单图标URL
        /// </summary>
        public string IamgeUrl { get; set; } = "";
      
    }
}
