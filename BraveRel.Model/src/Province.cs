/*
 * Holds one province's numeric value and name with its cities, for cascading menus; CityList stays
 * null until assigned.
 */
using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// 获取省市服级联菜单
    /// </summary>
    public class Province
    {
        public int ProvinceValue { get; set; }
        public string ProvinceName { get; set; }
        public IList<City> CityList { get; set; }
    }
}
