/*
 * Groups order product rows under one category and customer, holding a single View_OrderProduct
 * and a list of them, both null until assigned.
 */
using System;
using System.Collections.Generic;

namespace BraveRel.Model
{
    public class View_OrderProductParent
    {
        public View_OrderProduct CustomerProduct { get; set; }

        /// <summary>
        /// Not kept in step with CustomerProduct; either may be set without the other.
        /// </summary>
        public IList<View_OrderProduct> CustomerProductList { get; set; }

        public string MultipleCategoryId { get; set; }

        /// <summary>
        /// 分类ID
        /// </summary>
        public long CategoryId { get; set; }
        /// <summary>
        /// 分类名称
        /// </summary>
        public string CategoryName { get; set; }
        /// <summary>
        /// 客户ID
        /// </summary>
        public Guid CustomerID { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName { get; set; }
    }
}
