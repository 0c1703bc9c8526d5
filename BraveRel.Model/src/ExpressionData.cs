using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// Expression:表情
    /// </summary>
    public class ExpressionData
    {
        /// <summary>
        /// 编号
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 编号字符串
        /// </summary>
        public string IdStr
        {
            // Recomputed from Id on every read, e.g. Id 1024 gives "1024". It has no setter, so it
            // can never disagree with Id.
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 文件名对应的png地址
        /// </summary>
        public string FileName_PNG { get; set; }

        /// <summary>
        /// URL
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// Png图片对应的URL
        /// </summary>
        public string Url_PNG { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// 发送次数
        /// </summary>
        public int SendCount { get; set; }

        /// <summary>
        /// 微信头像
        /// </summary>
        public string CusWXHeadUrl { get; set; }
        /// <summary>
        /// 随动轨道头像
        /// </summary>
        public string CusHeadImg
        {
            // Head image kept separately from CusWXHeadUrl, so the two may differ.
            get;
            set;
        }
        /// <summary>
        /// 微信名称
        /// </summary>
        public string CusWXName { get; set; }
        /// <summary>
        /// 客户手机号
        /// </summary>
        public string CusMobile { get; set; }
    }
}
