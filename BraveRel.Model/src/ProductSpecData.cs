/*
 * Represents one specification entry of a product. It combines a name and value pair, the ids and
 * sort positions of the spec name and spec value, product codes, and settings for customer-defined
 * specs. Most text fields start as empty strings, but Name, Value, AffiliationId, CustomSpecId,
 * CustomSpecs and CustomSpecList start as null. Apart from the Str properties, which format ids on
 * each read, every member is stored as given. Nothing links SpecNameValue to SpecName and
 * SpecValue, or CustomSpecs to CustomSpecList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// ProductSpecData：实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable()] 
    public class ProductSpecData
    {
        public ProductSpecData()
        { }
        #region Model
        private long _id;
        private long _productid;
        private string _affiliationid;
        private string _name;
        private string _value;
	    private string _specName = string.Empty;
        private string _specValue = string.Empty;
        private string _productCode = string.Empty;
        private string _barcode = string.Empty;
        private string _specNameValue = string.Empty;
        private string _modelNum = string.Empty;
        private bool _release;
        private int _nameorderindex;
        private int _valueorderindex;
        private long _specnameid;
        private long _specvalueid;
        private int _specCount;
        private bool _IsPutaway;
        private Guid _CustomerId = Guid.Empty;
        /// <summary>
        /// Defaults to a fixed early date that Convert.ToDateTime parses with the current culture
        /// at construction, so an unset row compares equal to that date, not to DateTime.MinValue.
        /// </summary>
        private DateTime _CreateTime = Convert.ToDateTime("1900-01-01");
        private long _PermissionProductId;

        private long _SalesPresellId = 0;
        /// <summary>
        /// Initialized to empty text, unlike CustomSpecs and CustomSpecId below, which start as
        /// null.
        /// </summary>
        public string CustomSpecValue { get; set; } = "";
        /// <summary>
        /// 产品规格名
        /// </summary>	
        public string SpecName
        {
            get { return _specName; }
            set { _specName = value; }
        }
        /// <summary>
        /// 产品规格值
        /// </summary>	
        public string SpecValue
        {
            get { return _specValue; }
            set { _specValue = value; }
        }
        public string ProductCode
        {
            get { return _productCode; }
            set { _productCode = value; }
        }
        public string Barcode
        {
            get { return _barcode; }
            set { _barcode = value; }
        }
        /// <summary>
        /// 产品规格值
        /// </summary>	
        public string SpecNameValue
        {
            // Stored independently, so changing SpecName or SpecValue does not update this
            // combined text.
            get { return _specNameValue; }
            set { _specNameValue = value; }
        }
        public int SpecCount
        {
            get { return _specCount; }
            set { _specCount = value; }
        }
        public string ModelNum
        {
            get { return _modelNum; }
            set { _modelNum = value; }
        }
        public bool IsPutaway
        {
            get { return _IsPutaway; }
            set { _IsPutaway = value; }
        }
        public DateTime CreateTime
        {
            get { return _CreateTime; }
            set { _CreateTime = value; }
        }
        /// <summary>
        /// A second long product key kept alongside ProductId; nothing here requires the two to
        /// match.
        /// </summary>
        public long PermissionProductId
        {
            get { return _PermissionProductId; }
            set { _PermissionProductId = value; }
        }
        public Guid CustomerId
        {
            get { return _CustomerId; }
            set { _CustomerId = value; }
        }
        public long SalesPresellId
        {
            get { return _SalesPresellId; }
            set { _SalesPresellId = value; }
        }
        public bool IsAllowCustom { get; set; }

        public string CustomSpecId { get; set; }
        /// <summary>
        /// Both bounds are stored as given. The class does not check that MinCustomPrice is at most
        /// MaxCustomPrice, or that either bound is set only when IsAllowCustom is true.
        /// </summary>
        public decimal MinCustomPrice { get; set; }
        public decimal MaxCustomPrice { get; set; }
        public bool IsCustom { get; set; }

        public string CustomSpecs { get; set; }
        /// <summary>
        /// Null until assigned, so code that reads it must test for null before iterating.
        /// </summary>
        public List<ProductSpecCustomData> CustomSpecList { get; set; }
        

        /// <summary>
        /// 编号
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
                return this.Id.ToString();
            }
        }
        /// <summary>
        /// 产品编号
        /// </summary>
        public long ProductId
        {
            set { _productid = value; }
            get { return _productid; }
        }
        public string ProductIdStr
        {
            get
            {
                return this.ProductId.ToString();
            }
        }
        /// <summary>
        /// 所所属企业编号
        /// </summary>
        public string AffiliationId
        {
            // A string here, not a Guid like CustomerId, and null until set.
            set { _affiliationid = value; }
            get { return _affiliationid; }
        }
        /// <summary>
        /// 参数名
        /// </summary>
        public string Name
        {
            set { _name = value; }
            get { return _name; }
        }
        /// <summary>
        /// 参数值
        /// </summary>
        public string Value
        {
            set { _value = value; }
            get { return _value; }
        }
        /// <summary>
        /// 是否发布
        /// </summary>
        public bool Release
        {
            set { _release = value; }
            get { return _release; }
        }
        /// <summary>
        /// NameOrderIndex and ValueOrderIndex are separate sort keys for the name and the value.
        /// Both default to 0, so entries never given an order tie with each other.
        /// </summary>
        public int NameOrderIndex
        {
            set { _nameorderindex = value; }
            get { return _nameorderindex; }
        }
        public int ValueOrderIndex
        {
            set { _valueorderindex = value; }
            get { return _valueorderindex; }
        }
        /// <summary>
        ///产品规格名id
        /// </summary>
        public long SpecNameId
        {
            set { _specnameid = value; }
            get { return _specnameid; }
        }
        /// <summary>
        /// Text forms of the spec name and spec value ids, recomputed on every read; an unset id
        /// gives "0".
        /// </summary>
        public string SpecNameIdStr
        {
            get
            {
                return this.SpecNameId.ToString();
            }
        }
        /// <summary>
        ///产品规格值id
        /// </summary>
        public long SpecValueId
        {
            set { _specvalueid = value; }
            get { return _specvalueid; }
        }
        public string SpecValueIdStr
        {
            get
            {
                return this.SpecValueId.ToString();
            }
        }
        
        #endregion
    }
}
