/*
 * Holds live-room counters and turns the large ones into display text. Each *Text property passes
 * its int counter through GetBigNumberText, and per-product order counts sit in
 * LiveNumberProductList.
 */
using System;
using System.Collections.Generic;

namespace BraveRel.Model
{
    public class LiveNumberInfo
    {
        public long Id { get; set; }

        public string IdStr
        {
            get { return Id.ToString(); }
        }

        public Guid ManufacturersId { get; set; }

        public bool IsEnd { get; set; }
        public bool IsComment { get; set; }
        public bool IsStart { get; set; }
        public int FictitiousNumber { get; set; }

        /// <summary>
        /// 点赞数
        /// </summary>
        public int FabulousNumber { get; set; }

        /// <summary>
        /// 点赞数
        /// </summary>
        public string FabulousNumberText {
            get {
                return GetBigNumberText(this.FabulousNumber);
            }
        }

        /// <summary>
        /// 观看人数
        /// </summary>
        public int LiveCustomerQty { get; set; }

        /// <summary>
        /// 观看人数
        /// </summary>
        public string LiveCustomerQtyText {
            get {
                return GetBigNumberText(this.LiveCustomerQty);
            }
        }

        /// <summary>
        /// 在线观看人数
        /// </summary>
        public int LiveCustomerOnlineQty { get; set; }
        /// <summary>
        /// 评论数
        /// </summary>
        public int LiveCommentQty { get; set; }
        /// <summary>
        /// 评论数
        /// </summary>
        public string LiveCommentQtyText {
            get {
                return GetBigNumberText(this.LiveCommentQty);
            }
        }

        public IList<LiveNumberProduct> LiveNumberProductList { get; set; }

        /// <summary>
        /// Below 10000 the value prints unchanged, negatives included. Otherwise d/1000 is rounded
        /// up with Ceiling and then divided by 10 to give tenths: 12345 → 12.345 → 13 → "1.3w";
        /// 10000 → "1w"; 10001 → "1.1w". The decimal separator follows the current culture.
        /// </summary>
        public string GetBigNumberText(decimal d)
        {
            if (d< 10000)
            {
                return d.ToString();
            }
            //千位进上来,取一位小数
            return (Math.Ceiling(d / 1000) / 10).ToString()+"w";
        }
    }
}
