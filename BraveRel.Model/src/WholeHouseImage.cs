using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 整铺图片
    /// </summary>
    [Serializable]
    public class WholeHouseImage
    {
        #region 实体属性
        /// <summary>
        /// 编号
        /// </summary>
        private long _id;
        /// <summary>
        /// 编号
        /// </summary>
        public long Id
        {
            // A long key, with IdStr giving its text form.
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 编号字符串
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 方案编号
        /// </summary>
        private long _wid;

        /// <summary>
        /// 方案编号
        /// </summary>
        public long WId
        {
            // Points to WholeHouse.Id, the scheme this image belongs to.
            get { return _wid; }
            set { _wid = value; }
        }
        /// <summary>
        /// 方案编号字符串
        /// </summary>
        public string WIdStr
        {
            get { return WId.ToString(); }
        }


        /// <summary>
        /// 保存名称
        /// </summary>
        private string _savename;

        /// <summary>
        /// 保存名称
        /// </summary>
        public string SaveName
        {
            // SaveName is the stored file name and OldName the name it was uploaded with; ImgUrl
            // is kept separately.
            get { return _savename; }
            set { _savename = value; }
        } 
        /// <summary>
        /// 文件名称
        /// </summary>
        private string _oldname;

        /// <summary>
        /// 文件名称
        /// </summary>
        public string OldName
        {
            get { return _oldname; }
            set { _oldname = value; }
        }
        
        /// <summary>
        /// 排序
        /// </summary>
        private int _orderindex;

        /// <summary>
        /// 排序
        /// </summary>
        public int OrderIndex
        {
            // Images are ordered by this value; WholeHouse.FirstImage is set from outside, not
            // taken from this order here.
            get { return _orderindex; }
            set { _orderindex = value; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime _createtime;

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
        #endregion

        /// <summary>
        /// 图片路径
        /// </summary>
        public string ImgUrl { get; set; } = string.Empty;
    }
}
