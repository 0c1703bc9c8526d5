/*
 * Holds one shop row for a customer-service contact list: the shop's identity and picture, the
 * latest message with its time, and an unread count. SendTimeStr formats SendTime relative to the
 * current local date.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 客服联系
    /// </summary>
    public class CustomerServiceShop
    {
        /// <summary>
        /// 店铺ID
        /// </summary>
        public Guid ShopId { get; set; }

        /// <summary>
        /// 店铺名称
        /// </summary>
        public string ShopName { get; set; }

        /// <summary>
        /// 店铺的真实名称
        /// </summary>
        public string ShopRealName { get; set; }

        /// <summary>
        /// 店铺头像
        /// </summary>
        public string ShopImg { get; set; }

        /// <summary>
        /// 店铺类别
        /// </summary>
        public int ShopType { get; set; }

        /// <summary>
        /// 信息内容
        /// </summary>
        public string SendContent { get; set; }

        /// <summary>
        /// 时间
        /// </summary>
        public DateTime SendTime { get; set; }

        /// <summary>
        /// 时间 yyyy-MM-dd类型
        /// </summary>
        public string SendTimeStr
        {
            get
            {
                string d = "-";
                // Times at or before 2000-01-01 00:00, including the default DateTime.MinValue,
                // show "-".
                if (SendTime > new DateTime(2000, 1, 1))
                {
                    // Anything after today's local midnight, future times included, shows only the
                    // clock, such as 14:05.
                    if (SendTime > DateTime.Now.Date)
                    {
                        d = SendTime.ToString("HH:mm");
                    }
                    else
                    {
                        // Older times from the current year show month and day, such as 03-07;
                        // times from earlier years add the year.
                        if (SendTime.Year == DateTime.Now.Year)
                        {
                            //当年不展示年
                            d = SendTime.ToString("MM-dd");
                        }
                        else
                        {
                            //非当年 显示年
                            d = SendTime.ToString("yyyy-MM-dd");
                        }
                    }
                }
                return d;
            }
        }

        /// <summary>
        /// 未读消息个数
        /// </summary>
        public int NoReadCount { get; set; }
    }
}
