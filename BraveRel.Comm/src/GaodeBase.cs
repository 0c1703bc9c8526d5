/*
 * Asks the AMap reverse-geocoding web service for the address at a longitude/latitude pair and
 * maps the JSON reply onto plain classes. The reply is parsed twice, first as the shared status
 * fields to detect failure, then as the full result. Any exception, including the one raised on
 * failure, makes the caller get null.
 */
using Newtonsoft.Json;
using System;

namespace BraveRel.Comm
{
    public class GaodeMapHelper
    {
        public static RegeoResult GetAddress(string longitude, string latitude)
        {
            try
            {
                string k = "YOUR_AMAP_KEY";
                // The location parameter puts longitude first, then latitude, joined by a comma.
                string url = "https://restapi.amap.com/v3/geocode/regeo?key=" + k + "&location=" + longitude + "," + latitude + "&poitype=&radius=0&extensions=base&batch=false&roadlevel=1";
                var json = HttpHelper.Get(url);
                GaodeBase baseModel = JsonConvert.DeserializeObject<GaodeBase>(json);
                // A status of "0" marks a failed request; the exception thrown here is caught
                // below and turned into null.
                if (baseModel.status == "0")
                {
                    throw new Exception("高德地图API请求失败，接口：GetRegeo，地址：" + url + "，错误码：" + baseModel.infocode);
                }
                return JsonConvert.DeserializeObject<RegeoResult>(json);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    public class GaodeBase
    {
        public string status { get; set; }
        public string info { get; set; }
        public string infocode { get; set; }
    }

    public class RegeoResult : GaodeBase
    {
        public RegeoCode regeocode { get; set; }
    }

    public class RegeoCode
    {
        public AddressComponent addressComponent { get; set; }

        public string formatted_address { get; set; }
    }

    public class AddressComponent
    {
        public string province { get; set; }

        /// <summary>
        /// Typed as object so Json.NET accepts any JSON shape here without failing deserialization.
        /// </summary>
        public object city { get; set; }

        public object district { get; set; }
    }
}
