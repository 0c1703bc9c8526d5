/*
 * Shop data contracts: ShopObject wraps a list of ShopModel records, each holding id, name,
 * address, principal and phone as strings, while ShopParameter extends ApiRequest, inheriting its
 * createBy, to ask by shopId.
 */
using System.Collections.Generic;

namespace BraveRel.Model.OpenModel
{
    public class ShopObject
    {
        /// <summary>
        /// Null until assigned, since no constructor creates the list.
        /// </summary>
        public List<ShopModel> shopInfo { get; set; }
    }


    public class ShopModel
    {
        /// <summary>
        /// 门店id
        /// </summary>
        public string shopId { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string shopName { get; set; }

        /// <summary>
        /// 门店地址
        /// </summary>
        public string shopAddress { get; set; }

        /// <summary>
        /// 负责人
        /// </summary>
        public string shopPrincipal { get; set; }

        /// <summary>
        /// 负责人电话
        /// </summary>
        public string principalPhone { get; set; }
    }

    public class ShopParameter : ApiRequest
    {
        public string shopId { get; set; }
    }
}
