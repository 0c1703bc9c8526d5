using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 整铺轮播图片
    /// </summary>
    [Serializable]
    public class WholeHouseSlideShow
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
        /// 厂商编号
        /// </summary>
        private Guid _manufacturersid;
        /// <summary>
        /// 厂商编号
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        /// <summary>
        /// 图片全路径
        /// </summary>
        private string _slideimg;

        /// <summary>
        /// 图片全路径
        /// </summary>
        public string SlideImg
        {
            // Holds the full image path, unlike WholeHouseImage, which keeps the name and the URL
            // in separate fields.
            get { return _slideimg; }
            set { _slideimg = value; }
        } 

        /// <summary>
        /// 创建人工号
        /// </summary>
        private string _creater;
        /// <summary>
        /// 创建人工号
        /// </summary>
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; }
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
        /// <summary>
        /// 修改时间
        /// </summary>
        private DateTime _updatetime;

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime UpdateTime
        {
            get { return _updatetime; }
            set { _updatetime = value; }
        }

        /// <summary>
        /// 是否发布
        /// </summary>
        private bool _release;
        /// <summary>
        /// 是否发布
        /// </summary>
        public bool Release
        {
            // Only slides with Release set to true are meant to be published; this class does not
            // filter them itself.
            get { return _release; }
            set { _release = value; }
        }


        #endregion

    }
}
