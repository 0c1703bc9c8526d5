using System;

namespace BraveRel.Model
{
   /// <summary>
   /// Flat per-customer live-stream statistics row. It is not marked Serializable, unlike the other
   /// models.
   /// </summary>
   public class DiverLiveData
    {
       public Guid Id { get; set; }
       /// <summary>
       /// Counts are int and money is decimal. The two conversion rates are also decimal, but they
       /// are not computed in this class.
       /// </summary>
       public string CustomerName { get; set; }
       /// <summary>
       /// 粉丝量
       /// </summary>
       public int LiveCustomerCount { get; set; }
       /// <summary>
       /// 点击量
       /// </summary>
       public int ClickCount { get; set; }
       /// <summary>
       /// 评论量
       /// </summary>
       public int CommentCount { get; set; }
       /// <summary>
       /// 下单量
       /// </summary>
       public int OrderCount { get; set; }
       /// <summary>
       /// 累计金额
       /// </summary>
       public decimal OrderCumCount { get; set; }
       /// <summary>
       /// 成交量
       /// </summary>
       public int DealCustomerCount { get; set; }
       /// <summary>
       /// 订单转化率
       /// </summary>
       public decimal OrderConverCount { get; set; }
       /// <summary>
       /// 顾客转化率
       /// </summary>
       public decimal CustomerConverCount { get; set; }
    }
}
