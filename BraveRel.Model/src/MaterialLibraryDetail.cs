/*
 * Holds one image row that belongs to a material library item through MaterialLibraryId, with the
 * image path, a description and a sort number. Both long keys have read-only string forms computed
 * on each read.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// materiallibrarydetail:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public partial class MaterialLibraryDetail
    {
        public MaterialLibraryDetail()
        { }
        #region Model
        private long _id;
        private long _materiallibraryid;
        private string _imgpath;
        private string _imgdescription;
        /// <summary>
        /// Not checked for duplicates, so two rows may carry the same sort number.
        /// </summary>
        private int _sortnumber;
        /// <summary>
        /// 自增长ID
        /// </summary>
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }

        public string IdStr
        {
            get
            {
                return Id.ToString();
            }
        }
        /// <summary>
        /// 素材库ID
        /// </summary>
        public long MaterialLibraryId
        {
            set { _materiallibraryid = value; }
            get { return _materiallibraryid; }
        }

        /// <summary>
        /// The default MaterialLibraryId of 0 reads as "0", so an unlinked row does not show as
        /// empty.
        /// </summary>
        public string MaterialLibraryIdStr
        {
            get
            {
                return MaterialLibraryId.ToString();
            }
        }
        /// <summary>
        /// 图片路径
        /// </summary>
        public string ImgPath
        {
            set { _imgpath = value; }
            get { return _imgpath; }
        }
        /// <summary>
        /// 图片描述
        /// </summary>
        public string ImgDescription
        {
            set { _imgdescription = value; }
            get { return _imgdescription; }
        }
        /// <summary>
        /// 排序号
        /// </summary>
        public int SortNumber
        {
            set { _sortnumber = value; }
            get { return _sortnumber; }
        }
        #endregion Model

    }
}
