/*
 * Serializable record for one background or advertising image on a manufacturer's page. Type picks
 * the page area, ImgName and ImgText hold the picture and its caption, and the upload-related
 * strings sit beside the numeric Id. All members are plain get and set, with no checks.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 页面背景区域装饰
    /// </summary>
    [Serializable]
    public class AIOPageBackGround
    {
        /// <summary>
        /// Backing fields; any value not assigned stays 0, Guid.Empty or null.
        /// </summary>
        private long _id;
        private Guid _manufacturersid;
        private int _type;
        private string _imgname;
        private string _imgtext;
        /// <summary>
        /// 给附件上传使用
        /// </summary>
        public string FileUploadKey { get; set; }

        /// <summary>
        /// 图片地址
        /// </summary>
        public string ImgUrl { get; set; }

        public string OldName { get; set; }

        /// <summary>
        /// 页面背景的id(先生成id，后上传文件夹使用)
        /// </summary>
        public string Id2 { get; set; }

        /// <summary>
        /// 原ID
        /// </summary>
        public long Id { get { return _id; } set { _id = value; } }

        /// <summary>
        /// Decimal text of Id, rebuilt on every read; it has no setter.
        /// </summary>
        public string IdStr { get { return Id.ToString(); } }

        /// <summary>
        /// 商家Id
        /// </summary>
        public Guid ManufacturersId { get { return _manufacturersid; } set { _manufacturersid = value; } }
        /// <summary>
        /// 模块类型：0:页头背景，1:页脚背景，2：背景框图，3：广告图
        /// </summary>
        public int Type { get { return _type; } set { _type = value; } }
        /// <summary>
        /// 图片名
        /// </summary>
        public string ImgName { get { return _imgname; } set { _imgname = value; } }
        /// <summary>
        /// 广告语
        /// </summary>
        public string ImgText { get { return _imgtext; } set { _imgtext = value; } }
    }
}
