/*
 * Stores one message template setting: owner Guid, AppId, full and short template ids, a usage
 * type, content, remark and creation time. IdStr gives the long Id as text on each read.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 微信模板ID表
    /// </summary>
    [Serializable]
    public class WXTemplate
    {
        /// <summary>
        /// id
        /// </summary>
        private long _id;
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// id
        /// </summary>
        public string IdStr
        {
            // Id 77 reads as "77"; later changes to Id show through because nothing is cached.
            get { return Id.ToString(); }
        }
        /// <summary>
        /// 服务商id
        /// </summary>
        private Guid _manufacturersid;
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        /// <summary>
        /// 服务商AppId
        /// </summary>
        private string _appid;
        public string AppId
        {
            get { return _appid; }
            set { _appid = value; }
        }
        /// <summary>
        /// 模板ID
        /// </summary>
        private string _template_id;
        /// <summary>
        /// Template_id and Template_id_short are separate strings; the class does not derive one
        /// from the other.
        /// </summary>
        public string Template_id
        {
            get { return _template_id; }
            set { _template_id = value; }
        }
        /// <summary>
        /// 模板ID简码
        /// </summary>
        private string _template_id_short;
        public string Template_id_short
        {
            get { return _template_id_short; }
            set { _template_id_short = value; }
        }
        /// <summary>
        /// 1用户使用 2服务商使用 3门店使用
        /// </summary>
        private int _template_type;
        /// <summary>
        /// The comment names 1 for users, 2 for service providers and 3 for stores; a fresh
        /// instance holds 0, which matches none, and any other int is accepted.
        /// </summary>
        public int Template_type
        {
            get { return _template_type; }
            set { _template_type = value; }
        }
        /// <summary>
        /// 模板内容
        /// </summary>
        private string _templatecontent;
        /// <summary>
        /// TemplateContent and Remark are null until assigned.
        /// </summary>
        public string TemplateContent
        {
            get { return _templatecontent; }
            set { _templatecontent = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime _createtime;
        /// <summary>
        /// DateTime.MinValue until set.
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }


    }
}
