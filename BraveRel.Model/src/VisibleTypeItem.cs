namespace BraveRel.Model
{
    /// <summary>
    /// A column node in a tree linked by ParentId. The Str members repeat the long ids as text so
    /// they survive JSON number precision.
    /// </summary>
    public class VisibleTypeItem
    {
        /// <summary>
        /// 栏目ID
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 栏目ID
        /// </summary>
        public string IdStr { get { return Id.ToString(); } }
        /// <summary>
        /// 栏目名称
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
        /// 可见客户
        /// </summary>
        public string VisibleCustomerStr { get; set; }

        /// <summary>
        /// 可见客户数
        /// </summary>
        public int VisibleCustomerCount { get; set; }

        /// <summary>
        /// 可见客户等级
        /// </summary>
        public string VisibleLevelStr { get; set; }

        /// <summary>
        /// 可见客户等级数
        /// </summary>
        public int VisibleLevelCount { get; set; }

        /// <summary>
        /// 可见客户区域
        /// </summary>
        public string VisibleAreaStr { get; set; }

        /// <summary>
        /// 可见客户区域数
        /// </summary>
        public int VisibleAreaCount { get; set; }

        /// <summary>
        /// 栏目图片名称
        /// </summary>
        public string ImageName { get; set; } = "";

        /// <summary>
        /// 栏目图片URL
        /// </summary>
        public string ImageUrl { get; set; } = "";


      
      
    }
}
