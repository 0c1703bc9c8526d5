/*
 * Serializable data holders for a manufacturer's page floors (layout modules) and the items inside
 * each floor. An AIOFloor carries the module kind, template and position, and can hold its
 * AIOFloorDetail items in FloorDetailList. Each detail points back to its floor through FloorId.
 * Neither class has any logic beyond plain get and set, so sorting by SortNumber, matching FloorId
 * to the parent Id and keeping Type codes in range are all left to callers.
 */
using System;
using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// 楼层区分（降城修饰）
    /// </summary>
    [Serializable]
    public class AIOFloor
    {
        /// <summary>
        /// Backing fields for the properties below. Each property only reads and writes its field,
        /// with no checks, so unset values stay 0, false, Guid.Empty, null or DateTime.MinValue.
        /// </summary>
        private long _id;
        private Guid _manufacturersid;
        private bool _ismainpage;
        private int _type;
        private string _name;
        private int _templateid;
        private int _sortnumber;
        private DateTime _createtime;

        public string Id2 { get; set; }

        /// <summary>
        /// 给附件使用
        /// </summary>
        public string FileUploadKey { get; set; }

        /// <summary>
        /// Not initialized, so it is null until a caller assigns a list; check it before iterating.
        /// </summary>
        public List<AIOFloorDetail> FloorDetailList { get; set; }

        /// <summary>
        /// ID
        /// </summary>
        public long Id { get { return _id; } set { _id = value; } }

        /// <summary>
        /// Read-only decimal text of Id, rebuilt on every read. A value such as 9007199254740993
        /// stays exact as text, whereas a JavaScript number would round it.
        /// </summary>
        public string IdStr { get { return Id.ToString(); } }

        /// <summary>
        /// 商家Id
        /// </summary>
        public Guid ManufacturersId { get { return _manufacturersid; } set { _manufacturersid = value; } }
        /// <summary>
        /// 主页或商铺页
        /// </summary>
        public bool IsMainPage { get { return _ismainpage; } set { _ismainpage = value; } }
        /// <summary>
        /// 模块类型：0:通栏广告，1:轮播图(此时floordetail应为大图和小图)，2:商品区(此时为楼层下对应商品)，3商家资讯(此时为楼层下相关资讯集合)，4：红包（前提:要先建立活动红包，类型2）
        /// </summary>
        public int Type { get { return _type; } set { _type = value; } }
        /// <summary>
        /// 楼层模板名
        /// </summary>
        public string Name { get { return _name; } set { _name = value; } }
        /// <summary>
        /// 楼层模板
        /// </summary>
        public int TemplateId { get { return _templateid; } set { _templateid = value; } }
        /// <summary>
        /// 模块排列顺序
        /// </summary>
        public int SortNumber { get { return _sortnumber; } set { _sortnumber = value; } }
        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime CreateTime { get { return _createtime; } set { _createtime = value; } }
    }

    /// <summary>
    /// 取出楼层详细(降城装饰)
    /// </summary>
    [Serializable]
    public class AIOFloorDetail
    {
        /// <summary>
        /// Same plain-field pattern as the floor, with language defaults; for example, FloorId is 0
        /// until set. The Type codes here (2, 3, 10, 99) are a separate set from the floor's 0 to
        /// 4, and nothing enforces either set.
        /// </summary>
        private long _id;
        private long _floorid;
        private string _itemid;
        private string _imgname;
        private string _linkurl;
        private int _type;
        private string _imgtext;
        private bool _islogo;
        private int _sortnumber;

        public string Id2 { get; set; }

        /// <summary>
        /// 图片地址
        /// </summary>
        public string ImgUrl { get; set; }

        public string OldName { get; set; }

        /// <summary>
        /// 明细ID
        /// </summary>
        public long Id { get { return _id; } set { _id = value; } }

        public string IdStr { get { return Id.ToString(); } }

        /// <summary>
        /// 明细的楼层ID(顺带冗余到这里的楼层详细中做数据核对)
        /// </summary>
        public long FloorId { get { return _floorid; } set { _floorid = value; } }

        /// <summary>
        /// Text form of FloorId. Like IdStr, it is computed from the long on each read and has no
        /// setter.
        /// </summary>
        public string FloorIdStr { get { return FloorId.ToString(); } }

        /// <summary>
        /// 楼层详细关联的ID号(可以指什么id和才楼层详细的类型有关)，皮肤下为0
        /// </summary>
        public string ItemId { get { return _itemid; } set { _itemid = value; } }
        /// <summary>
        /// 图片名称
        /// </summary>
        public string ImgName { get { return _imgname; } set { _imgname = value; } }
        /// <summary>
        /// 图片链接
        /// </summary>
        public string LinkUrl { get { return _linkurl; } set { _linkurl = value; } }
        /// <summary>
        /// 类型(先定商品2,资讯3,红包10,楼层附属为99)
        /// </summary>
        public int Type { get { return _type; } set { _type = value; } }
        /// <summary>
        /// 楼层详细页广告语
        /// </summary>
        public string ImgText { get { return _imgtext; } set { _imgtext = value; } }
        /// <summary>
        /// 是否为楼logo
        /// </summary>
        public bool IsLogo { get { return _islogo; } set { _islogo = value; } }
        /// <summary>
        /// 楼层详细中特殊的排列顺序(例如楼层大图和小图顺序)
        /// </summary>
        public int SortNumber { get { return _sortnumber; } set { _sortnumber = value; } }
    }
}
