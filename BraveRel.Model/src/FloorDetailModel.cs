/*
 * Models the entries inside a floor. FloorDetail is one serializable entry: a product, promotion,
 * article or custom activity chosen by Type, shown as image, text or both according to Flag. Each
 * entry has an image, link, sort order, free text and three spare values. It also carries related
 * data, such as the parent Floor, product and promotion objects, filled in for display.
 * FloorDetailString repeats the entry fields without the related objects and adds name, code,
 * state and remark strings. RetData is a bare name/code pair. In both entry classes ItemId is a
 * string, and ItemIdStr turns a null ItemId into an empty string.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// Only FloorDetail carries this attribute; FloorDetailString and RetData do not.
    /// </summary>
    [Serializable]
    public class FloorDetail
    {
        /// <summary>
        /// _AffidataId backs AffidataId. ManufacturersId is a separate auto-property, so the two
        /// ids can differ.
        /// </summary>
        private Guid _AffidataId;
        private long _id;
        private long _floorid;
        /// <summary>
        /// The item id is held as a string rather than a number, so ItemIdStr only has to handle
        /// null.
        /// </summary>
        private string _itemid;
        private string _imgurl;
        private string _linkurl;
        private int _sortnumber;
        private int _type;
        private int _flag;
        private string _imgtext;
        private long _parameterfloorid;
        private string _value1;
        private string _value2;
        private string _value3;

        #region 关联数据
        /// <summary>
        /// 楼层类
        /// </summary>
        public int FloorClass { get; set; }
        /// <summary>
        /// 关联楼层名称
        /// </summary>
        public string FloorName { get; set; }
        /// <summary>
        /// 关联楼层实体
        /// </summary>
        public Floor FloorModel { get; set; }
        /// <summary>
        /// 关联产品Id
        /// </summary>
        public long ProductId { get; set; }
        /// <summary>
        /// 关联产品实体
        /// </summary>
        public ProductData ProductModel { get; set; }
        /// <summary>
        /// 关联营销活动PromotionMainID
        /// </summary>
        public Guid PromotionMainId { get; set; }
        /// <summary>
        /// 关联营销活动实体
        /// </summary>
        public PromotionMainData PromotionMainModel { get; set; }
        /// <summary>
        /// 是否无链接产品
        /// </summary>
        public bool IsNoLinkProduct { get; set; }
        /// <summary>
        /// 是否无链接
        /// </summary>
        public bool IsNoLink { get; set; }

        /// <summary>
        /// 商户Id
        /// </summary>
        public Guid ManufacturersId { get; set; }
        /// <summary>
        /// 供应商Id
        /// </summary>
        public Guid AffidataId
        {
            get { return _AffidataId; }
            set { _AffidataId = value; }
        }
        /// <summary>
        /// A plain int with no comment or check, defaulting to 0.
        /// </summary>
        public int LivingStyle { get; set; }
        #endregion

        /// <summary>
        /// 编号
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 编号字符串
        /// </summary>
        public string IdStr
        {
            // Read-only text of Id. For example, 7 reads as "7".
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 楼层编号
        /// </summary>
        public long FloorId
        {
            set { _floorid = value; }
            get { return _floorid; }
        }
        /// <summary>
        /// 楼层编号字符串
        /// </summary>
        public string FloorIdStr
        {
            // Computed from FloorId on every read with no setter. For example, 12 reads as "12".
            get { return FloorId.ToString(); }
        }

        /// <summary>
        /// 单品编号
        /// </summary> 
        public string ItemId
        {
            set { _itemid = value; }
            get { return _itemid; }
        }
        /// <summary>
        /// 单品编号字符串
        /// </summary>
        public string ItemIdStr
        {
            get
            {
                // Guards against an unset ItemId, so callers binding ItemIdStr never receive null.
                if (ItemId != null)
                {
                    // ToString on a string returns the same string, so a set ItemId comes back
                    // unchanged.
                    return ItemId.ToString();
                }
                else
                {
                    // A new FloorDetail has a null ItemId, so ItemIdStr reads as an empty string
                    // until ItemId is set.
                    return "";
                }
            }
        }
        /// <summary>
        /// 图片URL
        /// </summary>
        public string ImgUrl
        {
            set { _imgurl = value; }
            get { return _imgurl; }
        }

        /// <summary>
        /// 链接地址
        /// </summary>
        public string LinkUrl
        {
            set { _linkurl = value; }
            get { return _linkurl; }
        }

        /// <summary>
        /// 排序号
        /// </summary>
        public int SortNumber
        {
            set { _sortnumber = value; }
            get { return _sortnumber; }
        }

        /// <summary>
        /// 1产品 2营销活动 4文章 27 手机自定义活动
        /// </summary>
        public int Type
        {
            // Type codes 1, 2, 4 and 27 are listed in the comment above, but the setter accepts
            // any int. The matching ProductId or PromotionMainId is not checked against Type.
            set { _type = value; }
            get { return _type; }
        }

        /// <summary>
        /// 0 图文 1图片 2纯文字
        /// </summary>
        public int Flag
        {
            // Flag values 0, 1 and 2 are listed in the comment above. The default is 0, and other
            // values are not rejected.
            set { _flag = value; }
            get { return _flag; }
        }

        /// <summary>
        /// 自定义文本
        /// </summary>
        public string ImgText
        {
            set { _imgtext = value; }
            get { return _imgtext; }
        }

        /// <summary>
        /// 参考商户楼层
        /// </summary>
        public long ParameterFloorId
        {
            // Defaults to 0. ParameterFloorIdStr formats it on every read, so an unset value reads
            // as "0".
            set { _parameterfloorid = value; }
            get { return _parameterfloorid; }
        }
        /// <summary>
        /// 参考商户楼层
        /// </summary>
        public string ParameterFloorIdStr
        {
            get { return ParameterFloorId.ToString(); }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Value1
        {
            // Value1 to Value3 are free strings with no fixed meaning in this class, and they
            // start null.
            set { _value1 = value; }
            get { return _value1; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Value2
        {
            set { _value2 = value; }
            get { return _value2; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Value3
        {
            set { _value3 = value; }
            get { return _value3; }
        }
    }

    #region floorDetailString 自定义楼层内容实体
    /// <summary>
    /// Mirrors FloorDetail's own fields without the related-data members and without
    /// [Serializable]. It adds OtherName, OtherCode, State and Remarks. Several of its backing
    /// fields use capitalised names.
    /// </summary>
    public class FloorDetailString
    {
        private long _id;
        private long _floorid;
        private string _itemid;
        private string _imgurl;
        private string _linkurl;
        private int _SortNumber;
        private int _Type;
        private int _Flag;
        private string _ImgText;
        private string _OtherName;
        private string _OtherCode;
        private string _State;
        private string _Remarks;
        private string _value1;
        private string _value2;
        private string _value3;
        /// <summary>
        /// 编号
        /// </summary>
        public long Id
        {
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
        /// 楼层编号
        /// </summary>
        public long FloorId
        {
            set { _floorid = value; }
            get { return _floorid; }
        }
        /// <summary>
        /// 楼层编号字符串
        /// </summary>
        public string FloorIdStr
        {
            // Read-only text of FloorId. For example, 12 reads as "12".
            get { return FloorId.ToString(); }
        }

        /// <summary>
        /// 单品编号
        /// </summary> 
        public string ItemId
        {
            set { _itemid = value; }
            get { return _itemid; }
        }
        /// <summary>
        /// 单品编号字符串
        /// </summary>
        public string ItemIdStr
        {
            // Same null rule as FloorDetail.ItemIdStr, written in one expression: null reads as
            // "", and any other value comes back unchanged.
            get { return ItemId != null ? ItemId.ToString() : ""; }
        }
        /// <summary>
        /// 图片URL
        /// </summary>
        public string ImgUrl
        {
            set { _imgurl = value; }
            get { return _imgurl; }
        }

        /// <summary>
        /// 链接地址
        /// </summary>
        public string LinkUrl
        {
            set { _linkurl = value; }
            get { return _linkurl; }
        }

        /// <summary>
        /// 排序号
        /// </summary>
        public int SortNumber
        {
            set { _SortNumber = value; }
            get { return _SortNumber; }
        }

        /// <summary>
        /// 1产品 2营销活动 4文章 27 手机自定义活动
        /// </summary>
        public int Type
        {
            set { _Type = value; }
            get { return _Type; }
        }

        /// <summary>
        /// 0 图文 1图片 2纯文字
        /// </summary>
        public int Flag
        {
            set { _Flag = value; }
            get { return _Flag; }
        }

        /// <summary>
        /// 自定义文本
        /// </summary>
        public string ImgText
        {
            set { _ImgText = value; }
            get { return _ImgText; }
        }

        /// <summary>
        /// 名称备注
        /// </summary>
        public string OtherName
        {
            // OtherName, OtherCode, State and Remarks are free strings. State is text, and no code
            // list is checked here.
            set { _OtherName = value; }
            get { return _OtherName; }
        }
        /// <summary>
        /// 编码
        /// </summary>
        public string OtherCode
        {
            set { _OtherCode = value; }
            get { return _OtherCode; }
        }

        /// <summary>
        /// 商品状态
        /// </summary>
        public string State
        {
            set { _State = value; }
            get { return _State; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remarks
        {
            set { _Remarks = value; }
            get { return _Remarks; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Value1
        {
            set { _value1 = value; }
            get { return _value1; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Value2
        {
            set { _value2 = value; }
            get { return _value2; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Value3
        {
            set { _value3 = value; }
            get { return _value3; }
        }

    }
    #endregion

    /// <summary>
    /// A plain name and code pair with no id. Both start null and are never derived from other
    /// data.
    /// </summary>
    public class RetData
    {
        private string _Name;
        private string _Code;

        /// <summary>
        /// 名称
        /// </summary>  
        public string Name
        {
            set { _Name = value; }
            get { return _Name; }
        }
        /// <summary>
        /// 编码
        /// </summary>  
        public string Code
        {
            set { _Code = value; }
            get { return _Code; }
        }
    }

}
