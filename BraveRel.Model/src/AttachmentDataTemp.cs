using System;

namespace BraveRel.Model
{
    //临时保存的附件文件 
    /// <summary>
    ///     临时保存的附件文件 实体类
    /// </summary>
    [Serializable]
    public class AttachmentDataTemp
    {
        /// <summary>
        ///     Id
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        ///     厂家Id
        /// </summary>
        public Guid ManufacturersId { get; set; }

        /// <summary>
        ///     唯一文件名:GUID
        /// </summary>
        public string SaveName { get; set; }

        /// <summary>
        ///     上传文件原名称
        /// </summary>
        public string OldName { get; set; }

        /// <summary>
        ///     附件大小
        /// </summary>
        public long Size { get; set; }

        /// <summary>
        /// Like the other Str properties, this only returns ToString of the long and has no setter,
        /// so setting it during binding has no effect.
        /// </summary>
        public string SizeStr
        {
            get { return Size.ToString(); }
        }

        /// <summary>
        ///     附件类型
        /// </summary>
        public long Category { get; set; }

        public string CategoryStr
        {
            get { return Category.ToString(); }
        }

        /// <summary>
        ///     数据对应的附件Id、会员头像用
        /// </summary>
        public string ItemId { get; set; }

        /// <summary>
        ///     排序号
        /// </summary>
        public long OrderIndex { get; set; }

        public string OrderIndexStr
        {
            get { return OrderIndex.ToString(); }
        }

        /// <summary>
        ///     是否发布
        /// </summary>
        public long Release { get; set; }

        public string ReleaseStr
        {
            get { return Release.ToString(); }
        }
    }
}
