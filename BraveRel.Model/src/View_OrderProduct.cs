using System;

namespace BraveRel.Model
{
    /// <summary>
    /// Flat row for listing an ordered product with its order and customer. GetValue lets callers
    /// read a column by property name.
    /// </summary>
    public class View_OrderProduct
    {
        /// <summary>
        /// 订单ID
        /// </summary>
        public long OrderId { get; set; }

        /// <summary>
        /// 选择的产品的订单量
        /// </summary>
        public decimal OrderCount { get; set; }
        /// <summary>
        /// 产品总订单量
        /// </summary>
        public decimal TotalOrderCount { get; set; }
        /// <summary>
        /// 订单编码
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// 订单状态
        /// </summary>
        public int OrderState { get; set; }
        /// <summary>
        /// 订单付款状态
        /// </summary>
        public int PaymentState { get; set; }
        /// <summary>
        /// 是否赠品
        /// </summary>
        public bool IsGift { get; set; }
        /// <summary>
        /// 是否发布订单
        /// </summary>
        public bool OrderRelease { get; set; }
        
        /// <summary>
        /// 客户ID
        /// </summary>
        public Guid CustomerId { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName { get; set; }
        /// <summary>
        /// 客户联系人电话
        /// </summary>
        public string LinkmanPhone { get; set; }

        /// <summary>
        /// 产品ID
        /// </summary>
        public long ProductId { get; set; }
        /// <summary>
        /// 产品编码
        /// </summary>
        public string ProductCode { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// 产品规格
        /// </summary>
        public string SpecNameValue { get; set; }
        /// <summary>
        /// 型号
        /// </summary>
        public string ModelNum { get; set; }
        /// <summary>
        /// 关键字
        /// </summary>
        public string Keyword { get; set; }
        /// <summary>
        /// 单位ID
        /// </summary>
        public long UnitId { get; set; }
        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get; set; }
        /// <summary>
        /// 产品类别Code
        /// </summary>
        public string MultipleCategoryId { get; set; }
        /// <summary>
        /// 产品类别ID
        /// </summary>
        public long CategoryId { get; set; }
        /// <summary>
        /// 产品类别
        /// </summary>
        public string CategoryName { get; set; }
        /// <summary>
        /// 产品品牌ID
        /// </summary>
        public long BrandId { get; set; }
        /// <summary>
        /// 产品品牌
        /// </summary>
        public string BrandName { get; set; }
        /// <summary>
        /// 可用库存量
        /// </summary>
        public decimal FactQty { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 订单产品序号
        /// </summary>
        public int OrderIndex { get; set; }

        /// <summary>
        /// Looks the property up by its exact, case-sensitive public name. An unknown name makes
        /// GetProperty return null, and the next call then throws NullReferenceException.
        /// Value-type properties come back boxed.
        /// </summary>
        public object GetValue(string propertyName)
        {
            // Uses reflection on every call, so it is slower than reading the property directly in
            // tight loops.
            return this.GetType().GetProperty(propertyName).GetValue(this, null);
        }
    }
}
