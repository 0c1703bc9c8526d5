using System;
using System.Web;

namespace BraveRel.Model
{
    /// <summary>
    /// 竞品商品信息
    /// </summary>
    [Serializable]
    public class CompetingGoodsRecords
    {
        private Guid _id;

        /// <summary>
        /// 厂家ID
        /// </summary>
        private Guid _manufacturersid;

        /// <summary>
        /// 行业账号
        /// </summary>
        private Guid _quarazoDataId;

        /// <summary>
        /// 供应商ID
        /// </summary>
        private Guid _customerId;

        /// <summary>
        /// 创建人
        /// </summary>
        private Guid _creater;

        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime _createtime;

        /// <summary>
        /// 修改人
        /// </summary>
        private Guid _modifier;

        /// <summary>
        /// 修改时间
        /// </summary>
        private DateTime _updateTime;

        /// <summary>
        /// 是否可用
        /// </summary>
        private bool _release;

        /// <summary>
        /// 品牌编号
        /// </summary>
        private Int64 _brandId;

        /// <summary>
        /// 分类编号
        /// </summary>
        private Int64 _categoryId;

        /// <summary>
        /// 展示类型(1、主图，2、普通)
        /// </summary>
        private int _showType;

        /// <summary>
        /// 商品名称
        /// </summary>
        private string _productName;

        /// <summary>
        /// 参考价
        /// </summary>
        private decimal _purchasePrice;

        /// <summary>
        /// 零售价
        /// </summary>
        private decimal _retailPrice;

        /// <summary>
        /// 商品描述
        /// </summary>
        private string _productDescript;

        /// <summary>
        /// 商品卖点
        /// </summary>
        private string _productSellingPoint;

        /// <summary>
        /// 商品活动
        /// </summary>
        private string _productActivity;

        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;

        /// <summary>
        /// 拜访记录
        /// </summary>
        private Guid _visitRecordId;

        /// <summary>
        /// 完成拜访的客户
        /// </summary>
        private Guid _visitCustomerId;

        /// <summary>
        /// 状态(1、录入商品，2、上传图片, 3、上传规格参数，4、添加关键字 5、上传完成)
        /// </summary>
        private int _state;

        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Unlike the Int64 *Str helpers, this formats a Guid in the default "D" form with hyphens.
        /// </summary>
        public String IdStr 
        { 
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 厂家ID
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        /// <summary>
        /// 行业账号
        /// </summary>
        public Guid QuarazoDataId
        {
            get { return _quarazoDataId; }
            set { _quarazoDataId = value; }
        }

        /// <summary>
        /// 供应商ID
        /// </summary>
        public Guid CustomerId
        {
            get { return _customerId; }
            set { _customerId = value; }
        }

        /// <summary>
        /// 创建人
        /// </summary>
        public Guid Creater
        {
            get { return _creater; }
            set { _creater = value; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

        /// <summary>
        /// 修改人
        /// </summary>
        public Guid Modifier
        {
            get { return _modifier; }
            set { _modifier = value; }
        }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime UpdateTime
        {
            get { return _updateTime; }
            set { _updateTime = value; }
        }

        /// <summary>
        /// 是否可用
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }

        /// <summary>
        /// 品牌编号
        /// </summary>
        public Int64 BrandId
        {
            get { return _brandId; }
            set { _brandId = value; }
        }

        /// <summary>
        /// 分类编号
        /// </summary>
        public Int64 CategoryId
        {
            get { return _categoryId; }
            set { _categoryId = value; }
        }

        /// <summary>
        /// 展示类型(1、主图，2、普通)
        /// </summary>
        public int ShowType
        {
            get { return _showType; }
            set { _showType = value; }
        }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ProductName
        {
            get { return _productName; }
            set { _productName = value; }
        }

        /// <summary>
        /// 参考价
        /// </summary>
        public decimal PurchasePrice
        {
            get { return _purchasePrice; }
            set { _purchasePrice = value; }
        }

        /// <summary>
        /// 零售价
        /// </summary>
        public decimal RetailPrice
        {
            get { return _retailPrice; }
            set { _retailPrice = value; }
        }

        /// <summary>
        /// 商品描述
        /// </summary>
        public string ProductDescript
        {
            get { return _productDescript; }
            set { _productDescript = value; }
        }

        /// <summary>
        /// 商品卖点
        /// </summary>
        public string ProductSellingPoint
        {
            get { return _productSellingPoint; }
            set { _productSellingPoint = value; }
        }

        /// <summary>
        /// 商品活动
        /// </summary>
        public string ProductActivity
        {
            get { return _productActivity; }
            set { _productActivity = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        /// <summary>
        /// 拜访记录
        /// </summary>
        public Guid VisitRecordId
        {
            get { return _visitRecordId; }
            set { _visitRecordId = value; }
        }

        /// <summary>
        /// 完成拜访的客户
        /// </summary>
        public Guid VisitCustomerId
        {
            get { return _visitCustomerId; }
            set { _visitCustomerId = value; }
        }

        /// <summary>
        /// 状态(1、录入商品，2、上传图片, 3、上传规格参数，4、添加关键字 5、上传完成)
        /// </summary>
        public int State
        {
            get { return _state; }
            set { _state = value; }
        }
    }
}
