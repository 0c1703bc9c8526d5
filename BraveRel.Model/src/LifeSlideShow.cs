/*
 * Holds one slide of a slideshow: owner, stored image value, an optional link to material with its
 * title and description, audit fields and a release flag. SlideImgURL and SlideImgShareURL are
 * separate auto-properties, not computed from SlideImg, so they stay null until something fills
 * them.
 */
using System;


namespace BraveRel.Model
{
    /// <summary>
    /// LifeSlideShow
    /// </summary>	
    [Serializable]
    public class LifeSlideShow
{

        #region Model
        private long _id;
        /// <summary>
        /// Id
        /// </summary>
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// Base-10 text of Id, for consumers that expect ids as strings.
        /// </summary>
        public string IdStr
        {
            get
            {
                return Id.ToString();
            }
        }


    private System.Guid _manufacturersid;
    /// <summary>
    /// 厂家ID
    /// </summary>
    public System.Guid ManufacturersId
    {
        set { _manufacturersid = value; }
        get { return _manufacturersid; }
    }
        /// <summary>
        /// Stored image text; the URL forms are held separately in SlideImgURL and
        /// SlideImgShareURL.
        /// </summary>
        private string _slideimg;
        /// <summary>
        /// 图片
        /// </summary>
        public string SlideImg
        {
            set { _slideimg = value; }
            get { return _slideimg; }
        }
        /// <summary>
        /// Nothing here clears or requires MaterialTitle and MaterialDescription when this flag
        /// changes; they are stored whatever its value.
        /// </summary>
        private bool _islink;
        /// <summary>
        /// 是否关联动态素材
        /// </summary>
        public bool IsLink
        {
            set { _islink = value; }
            get { return _islink; }
        }
        private string _materialtitle;
        /// <summary>
        /// 素材标题
        /// </summary>
        public string MaterialTitle
        {
            set { _materialtitle = value; }
            get { return _materialtitle; }
        }
        private string _materialdescription;
        /// <summary>
        /// 素材描述
        /// </summary>
        public string MaterialDescription
        {
            set { _materialdescription = value; }
            get { return _materialdescription; }
        }
        private string _creater;
        /// <summary>
        /// 创建人
        /// </summary>
        public string Creater
        {
            set { _creater = value; }
            get { return _creater; }
        }
        private System.DateTime _createtime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public System.DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }
        /// <summary>
        /// Not updated automatically when other members change; the caller sets it.
        /// </summary>
        private System.DateTime _updatetime;
        /// <summary>
        /// 更新时间
        /// </summary>
        public System.DateTime UpdateTime
        {
            set { _updatetime = value; }
            get { return _updatetime; }
        }
        /// <summary>
        /// Defaults to false, so a new slide counts as unreleased until the flag is set.
        /// </summary>
        private bool _release;
        /// <summary>
        /// 是否发布
        /// </summary>
        public bool Release
        {
            set { _release = value; }
            get { return _release; }
        }
        #endregion Model


        /// <summary>
        /// Independent of SlideImg; changing SlideImg does not update this value or
        /// SlideImgShareURL.
        /// </summary>
        public string SlideImgURL
        {
            get;set;
        }

        public string SlideImgShareURL
        {
            get;set;
        }
    }
}
