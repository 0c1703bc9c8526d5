/*
 * Carries one logistics company record for a manufacturer: identifiers, name, code, contact person
 * and phone, address, sort order, and default and release flags. IdStr and ManufacturersIdStr are
 * read-only text views recomputed from Id and ManufacturersId on each read. Every other member is
 * a plain stored value, and the only check is the Required attribute on Name.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// 表UD_LogisticsCompany实体类
    /// </summary>
    [Serializable]
    public class LogisticsCompanyData
    {
        #region 属性

        /// <summary>
        /// Nothing in this class keeps IsDefault unique across companies, so more than one record
        /// can be marked default.
        /// </summary>
        private bool _isdefault;
        /// <summary>
        /// 是否默认
        /// </summary>
        public bool IsDefault
        {
            get { return _isdefault; }
            set { _isdefault = value; }//取得或设置是否默认。
        }

        /// <summary>
        /// Letter and Code are separate strings. No member ties one to the other.
        /// </summary>
        private string _letter;
        /// <summary>
        /// 物流公司编号
        /// </summary>
        public string Letter
        {
            get { return _letter; }
            set { _letter = value; }//取得或设置物流公司编号。
        }

        private long _id;
        /// <summary>
        /// 物流公司ID
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }//取得或设置物流公司ID。
        }

        /// <summary>
        /// Recomputed from Id on every read and has no setter, so it cannot drift from Id.
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }

        private Guid _manufacturersid;
        /// <summary>
        /// 厂商ID
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }//取得或设置厂商ID。
        }

        /// <summary>
        /// Uses Guid.ToString() with no format, which gives the hyphenated 36-character form.
        /// </summary>
        public string ManufacturersIdStr
        {
            get { return ManufacturersId.ToString(); }
        }

        private string _name;
        /// <summary>
        /// 物流公司名
        /// </summary>
        [Required(ErrorMessage = "物流公司名不能为空")]
        public string Name
        {
            // Returns whatever was set, including null. The Required message appears only when
            // validation runs.
            get { return _name; }
            set { _name = value; }//取得或设置物流公司名。
        }

        private string _code;
        /// <summary>
        /// 物流编号
        /// </summary>
        public string Code
        {
            get { return _code; }
            set { _code = value; }//取得或设置物流编号。
        }

        private string _linkman;
        /// <summary>
        /// 联系人
        /// </summary>
        public string Linkman
        {
            get { return _linkman; }
            set { _linkman = value; }//取得或设置联系人。
        }

        private string _linkphone;
        /// <summary>
        /// 联系电话
        /// </summary>
        public string Linkphone
        {
            get { return _linkphone; }
            set { _linkphone = value; }//取得或设置联系电话。
        }

        private string _address;
        /// <summary>
        /// 地址
        /// </summary>
        public string Address
        {
            get { return _address; }
            set { _address = value; }//取得或设置地址。
        }

        private int _orderindex;
        /// <summary>
        /// 排序
        /// </summary>
        public int OrderIndex
        {
            get { return _orderindex; }
            set { _orderindex = value; }//取得或设置排序。
        }

        /// <summary>
        /// Stored flag only. Nothing here filters records by it.
        /// </summary>
        private bool _release;
        /// <summary>
        /// 发布标识
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }//取得或设置发布标识。
        }

        #endregion

    }
}
