/*
 * Groups one city's numeric value and name with its list of areas.
 */
using System.Collections.Generic;

namespace BraveRel.Model
{
    public class City
    {
        public int CityValue { get; set; }
        public string CityName { get; set; }
        public IList<Area> AreaList { get; set; }
    }
}
