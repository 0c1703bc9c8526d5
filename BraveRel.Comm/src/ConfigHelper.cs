/*
 * Reads settings and lookup tables from XML files in the application's configuration folder, and
 * writes key/value groups back into them. Key/value groups are add elements with key and value
 * attributes under /configuration/{group}. GetConfigFunc reads such a group, the GetConfig
 * overloads and the typed readers build on it, and WriteConfig merges new pairs into a group and
 * saves the whole file. The region, range, merchant, bank, courier and Excel header lookups query
 * fixed files by XPath instead, and map the matching elements' attributes into collections or
 * model objects. Every lookup loads its file again through GetXmlDocument, so nothing is cached
 * and an edit to a file shows on the next call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using System.Collections.Specialized;
using BraveRel.Model;
using System.Web;

namespace BraveRel.Comm
{
    /// <summary>
    /// 系统配置类
    /// </summary>
    public class ConfigHelper
    {
        #region 构造函数
        /// <summary>
        /// The private constructor stops the class from being instantiated; every member is static
        /// and is reached through the type name.
        /// </summary>
        private ConfigHelper()
        {

        } 
        #endregion

        #region 静态变量
        /// <summary>
        /// 配置文件路径
        /// </summary>
        static readonly string _filePath = SystemPath.ConfigurationFilePath("runtimeconfiguration.config");
        /// <summary>
        /// 省市区文件路径
        /// </summary>
        static readonly string _regionPath = SystemPath.ConfigurationFilePath("region.config");

        /// <summary>
        /// 地区范围划分文件路径
        /// </summary>
        static readonly string _RangePath = SystemPath.ConfigurationFilePath("RegionDivision.config");
        /// <summary>
        /// 快递公司的路径
        /// </summary>
        static readonly string _ExpressPath = SystemPath.ConfigurationFilePath("ExpressType.config");
        /// <summary>
        /// excel表头的配置文件路径
        /// </summary>
        static readonly string _excelheaderPath = SystemPath.ConfigurationFilePath("excel.config");
        /// <summary>
        /// 快递100公司编码的路径
        /// </summary>
        static readonly string _KdEorderTypePath = SystemPath.ConfigurationFilePath("KdEorderType.config");
        /// <summary>
        /// 商户省市区的路径
        /// </summary>
        static readonly string _MerAreasTypePath = SystemPath.ConfigurationFilePath("MerAreas.config");
        /// <summary>
        /// 商户分类的路径
        /// </summary>
        static readonly string _MerLevelCodePath = SystemPath.ConfigurationFilePath("MerLevelCode.config");
        /// <summary>
        /// 银行卡开户银行编码的路径
        /// </summary>
        static readonly string _YopBankCodePath = SystemPath.ConfigurationFilePath("YopBankCode.config");
        /// <summary>
        /// 微信支付配置文件
        /// </summary>
        static readonly string _WXPayMerchantPath = SystemPath.ConfigurationFilePath("WXPayMerchant.config");
        /// <summary>
        /// 其他设置文件
        /// </summary>
        static readonly string _UtilityPath = SystemPath.ConfigurationFilePath("utility.config");
        #endregion

        #region 属性
        /// <summary>
        /// 配置文件路径
        /// </summary>
        public static string FilePath
        {
            // Returns the default configuration file (runtimeconfiguration.config). GetConfigs and
            // GetConfig use it when no configuration name is given, and GetConfigFunc and
            // WriteConfig fall back to it when handed a blank path.
            get
            {
                return _filePath;
            }
        }
        #endregion

        #region static NameValueCollection GetConfigs(string group)
        /// <summary>
        /// 读取配置文件系统配置信息(使用缺省路径)
        /// </summary>
        /// <param name="group">指定配置组标识</param>
        /// <returns></returns>
        public static NameValueCollection GetConfigs(string group)
        {
            // Passing null as configName makes the two-argument overload read the default file,
            // FilePath.
            return GetConfigs(null, group);
        } 
        #endregion

        #region static NameValueCollection GetConfigs(string configName, string group)
        /// <summary>
        /// 读取配置文件系统配置信息
        /// </summary>
        /// <param name="configName">配置文件名</param>
        /// <param name="group">指定配置组标识</param>
        /// <returns></returns>
        public static NameValueCollection GetConfigs(string configName, string group)
        {
            string filePath = string.Empty;
            // A null or empty configName selects the default file. Any other value is a bare file
            // name to which ".config" is appended, so "utility" resolves to utility.config in the
            // configuration folder.
            if (string.IsNullOrEmpty(configName))
            {
                filePath = FilePath;
            }
            else
            {
                filePath = SystemPath.ConfigurationFilePath(configName + ".config");
            }
            // The collection initializer calls NameValueCollection.Add(NameValueCollection), which
            // copies every entry of the group into a new collection. A missing group, an empty
            // group name or an unreadable file gives an empty collection, never null.
            return new NameValueCollection() { GetConfigFunc(filePath, group) };
        } 
        #endregion

        public static int[] GetConfigKeysInt32(string group)
        {
            // Reads the group's keys from the default file.
            return GetConfigKeysInt32(null, group);
        }

        public static int[] GetConfigKeysInt32(string configName, string group)
        {
            // Only the keys are used and the values are ignored, for example keys "3" and "7" give
            // [3, 7]. Every key must be a decimal integer: int.Parse throws on any other key and
            // nothing here catches it. An empty or missing group gives an empty array.
            return GetConfigs(configName, group).AllKeys.Select(x => int.Parse(x)).ToArray();
        }

        public static string GetConfig(string group, string key)
        {
            // Uses the default file because configName is null.
            return GetConfig(null, group, key);
        }

        public static string GetConfig(string configName, string group, string key)
        {
            string filePath = string.Empty;
            // Chooses the file the same way as GetConfigs. The result is string.Empty when the
            // group, the key, the file or the entry is missing, so callers never receive null from
            // this overload.
            if (string.IsNullOrEmpty(configName))
            {
                filePath = FilePath;
            }
            else
            {
                filePath = SystemPath.ConfigurationFilePath(configName + ".config");
            }
            return GetConfigFunc(filePath, group, key);
        }

        public static string GetConfig(string filePath, string configName, string group, string key)
        {
            // Here filePath names a folder that is passed with the file name to the two-argument
            // SystemPath.ConfigurationFilePath. This lets a caller read a .config file from a
            // location other than the default configuration folder.
            return GetConfigFunc(SystemPath.ConfigurationFilePath(filePath, configName + ".config"), group, key);
        }

        public static List<Guid> GetConfigGuidList(string configName, string group, string key)
        {
            List<Guid> result = new List<Guid>();
            // Reads a comma-separated value, for example "guid1,guid2", from the named file.
            var config = GetConfig(configName, group, key);
            if (!string.IsNullOrEmpty(config))
            {
                var mids = config.Split(',');
                foreach (var item in mids)
                {
                    // Each piece goes through Transform.TransGuid, and only results other than
                    // Guid.Empty are kept. A piece that does not convert is dropped instead of
                    // failing the whole list, and order and repeated ids are preserved.
                    var mid = Transform.TransGuid(item);
                    if (mid != Guid.Empty)
                    {
                        result.Add(mid);
                    }
                }
            }
            return result;
        }

        #region 类型读取属性
        /// <summary>
        /// 获取配置文件中Int32形个项属性值
        /// </summary>
        /// <param name="group">指定配置组标识</param>
        /// <param name="key">键</param>
        /// <param name="defaultValue">获取出错时使用的默认值</param>
        /// <returns>返回获取的配置项值或指定的缺省值</returns>
        public static int GetConfigInt32(string path, string group, string key, int defaultValue)
        {
            // path is handed to GetConfig as a configuration name. It is a file name without
            // ".config" (such as "utility"), or null or empty for the default file; it is not a
            // full path. The same holds for every typed reader below.
            string value = GetConfig(path, group, key);
            // GetConfig reports a missing entry as string.Empty, so a missing value returns the
            // default without any parsing.
            if (value == null || value.Length == 0)
            {
                return defaultValue;
            }

            try
            {
                // Parses in base 10, so "42" gives 42. "42a", "0x2A" or any number outside the
                // Int32 range throws; the exception is passed to ExceptionHandler.HandleException
                // and the method falls through to defaultValue.
                return Convert.ToInt32(value, 10);
            }
            catch (Exception ec)
            {
                ExceptionHandler.HandleException(ec);
            }

            return defaultValue;
        }

        /// <summary>
        /// 获取配置文件中Long形个项属性值
        /// </summary>
        /// <param name="group">指定配置组标识</param>
        /// <param name="key">键</param>
        /// <param name="defaultValue">获取出错时使用的默认值</param>
        /// <returns>返回获取的配置项值或指定的缺省值</returns>
        public static long GetConfigInt64(string path, string group, string key, long defaultValue)
        {
            // Same configuration-name lookup as GetConfigInt32.
            string value = GetConfig(path, group, key);
            if (value == null || value.Length == 0)
            {
                return defaultValue;
            }
            try
            {
                // Parses in base 10 into the Int64 range. A malformed or overflowing value is
                // reported and replaced by defaultValue.
                return Convert.ToInt64(value, 10);
            }
            catch (Exception ec)
            {
                ExceptionHandler.HandleException(ec);
            }

            return defaultValue;
        }

        /// <summary>
        /// 获取配置文件中Double形个项属性值
        /// </summary>
        /// <param name="group">指定配置组标识</param>
        /// <param name="key">键</param>
        /// <param name="defaultValue">获取出错时使用的默认值</param>
        /// <returns>返回获取的配置项值或指定的缺省值</returns>
        public static double GetConfigDouble(string path, string group, string key, double defaultValue)
        {
            string value = GetConfig(path, group, key);
            if (value == null || value.Length == 0)
            {
                return defaultValue;
            }
            try
            {
                return Convert.ToDouble(value);
            }
            catch (Exception ec)
            {
                ExceptionHandler.HandleException(ec);
            }

            return defaultValue;
        }

        /// <summary>
        /// 获取配置文件中布尔形的属性值
        /// </summary>
        /// <param name="group">指定配置组标识</param>
        /// <param name="key">键</param>
        /// <param name="defaultValue">获取出错时使用的默认值</param>
        /// <returns>返回获取的配置项值或指定的缺省值</returns>
        public static bool GetConfigBoolean(string path, string group, string key, bool defaultValue)
        {
            string value = GetConfig(path, group, key);
            if (value == null || value.Length == 0)
            {
                return defaultValue;
            }
            try
            {
                // The default decides which spellings count. With defaultValue true, only "0" or
                // "false" (trimmed, any case) gives false and everything else gives true. With
                // defaultValue false, only "1" or "true" gives true. For example the value "yes"
                // returns true under a true default and false under a false default.
                if (defaultValue)
                {
                    return value.Trim() == "0" || value.ToLower().Trim() == "false" ? false : true;
                }
                else
                {
                    return value.Trim() == "1" || value.ToLower().Trim() == "true" ? true : false;
                }
            }
            catch (Exception ec)
            {
                ExceptionHandler.HandleException(ec);
            }

            return defaultValue;
        }

        /// <summary>
        /// 获取配置文件中TimeSpan形的属性值
        /// </summary>
        /// <param name="group">指定配置组标识</param>
        /// <param name="key">键</param>
        /// <param name="defaultValue">获取出错时使用的默认值</param>
        /// <returns>返回获取的配置项值或指定的缺省值</returns>
        public static TimeSpan GetConfigTimeSpan(string path, string group, string key, TimeSpan defaultValue)
        {
            string value = GetConfig(path, group, key);
            if (value == null || value.Length == 0)
            {
                return defaultValue;
            }
            try
            {
                // TimeSpan.Parse accepts forms such as "00:05:00" (five minutes) or "1.02:00:00"
                // (one day and two hours). Any other text is reported and the default is returned.
                return TimeSpan.Parse(value);
            }
            catch (Exception ec)
            {
                ExceptionHandler.HandleException(ec);
            }

            return defaultValue;
        }

        /// <summary>
        /// 获取配置文件中string形的属性值
        /// </summary>
        /// <param name="group">指定配置组标识</param>
        /// <param name="key">键</param>
        /// <param name="defaultValue">获取出错时使用的默认值</param>
        /// <returns>返回获取的配置项值或指定的缺省值</returns>
        public static string GetConfigString(string path, string group, string key, string defaultValue)
        {
            string value = GetConfig(path, group, key);
            // Only a missing or empty entry falls back to the default. A value made of spaces is
            // returned unchanged.
            if (value == null || value.Length == 0)
            {
                return defaultValue;
            }
            return value;
        }
        #endregion

        #region static bool Update(string path, string group, NameValueCollection list)
        public static bool Update(string path, string group, NameValueCollection list)
        {
            try
            {
                // Unlike the typed readers, path here goes to WriteConfig as a full file path, and
                // a blank path means FilePath. Any exception, for instance from a null list, is
                // reported and turned into false. Otherwise the result of the write is returned.
                return WriteConfig(path, group, list);
            }
            catch (Exception ec)
            {
                ExceptionHandler.HandleException(ec);
            }

            return false;
        }


        #endregion

        #region 获取省市区的集合
        /// <summary>
        /// 获取省市区的集合
        /// </summary>
        /// <param name="region">区域(省[province]市[city]县区[area])</param>
        /// <returns></returns>

        public static NameValueCollection GetRegionList(string region)
        {
            // Passes no parent ids, so only region "province" can return entries.
            return GetRegionList(region, null, null);
        }

        /// <summary>
        /// 获取省市区的集合
        /// </summary>
        /// <param name="region">区域(省[province]取[city])</param>
        /// <param name="provinceValue">省ID(获取市时使用)</param>
        /// <returns></returns>
        public static NameValueCollection GetRegionList(string region, string provinceValue)
        {
            // Passes no city id, which is enough for region "city".
            return GetRegionList(region, provinceValue, null);
        }
        /// <summary>
        /// 获取省市区的集合
        /// </summary>
        /// <param name="region">区域(省[province]市[city]县区[area])</param>
        /// <param name="provinceValue">省ID(获取市和县区时使用)</param>
        /// <param name="cityValue">市ID(获取县区时使用)</param>
        /// <returns></returns>
        public static NameValueCollection GetRegionList(string region, string provinceValue, string cityValue)
        {
            // region selects the level. "province" lists top-level province elements that carry
            // both key and value. "city" lists the children of the province whose value equals
            // provinceValue. "area" lists the children of the matching city inside the matching
            // province. Any other region, a missing id or no match gives an empty collection. Each
            // entry maps the element's key attribute to its value attribute.
            NameValueCollection list = new NameValueCollection();

            //加载省市区的配置文件region.config
            XmlDocument doc = GetXmlDocument(_regionPath);

            XmlNodeList nodeList = null;

            string xmlPath = string.Empty;
            switch (region)
            {
                case "province":
                    xmlPath = string.Format("/configuration/province[@key][@value]");
                    if (doc != null)
                    {
                        nodeList = doc.SelectNodes(xmlPath);
                    }
                    break;
                case "city":
                    {
                        if (!string.IsNullOrEmpty(provinceValue))
                        {
                            // provinceValue is inserted without quotes, so XPath compares it as a
                            // number against the value attribute. For example "11" matches
                            // value="11".
                            xmlPath = "/configuration/province[@value=" + provinceValue + "]";
                            if (doc.SelectSingleNode(xmlPath) != null)
                            {
                                // ChildNodes returns every child of the matched province, and each
                                // child is read below for its key and value attributes.
                                nodeList = doc.SelectSingleNode(xmlPath).ChildNodes;
                            }
                        }
                        break;
                    }
                case "area":
                    {
                        if (!string.IsNullOrEmpty(provinceValue) && !string.IsNullOrEmpty(cityValue))
                        {
                            // The area level needs both ids. The path nests the city inside the
                            // chosen province, so a city id that sits under a different province
                            // does not match.
                            xmlPath = "/configuration/province[@value=" + provinceValue + "]/city[@value=" + cityValue + "]";
                            if (doc.SelectSingleNode(xmlPath) != null)
                            {
                                nodeList = doc.SelectSingleNode(xmlPath).ChildNodes;
                            }
                        }
                        break;
                    }
                default:
                    break;
            }

            if (nodeList != null)
            {
                foreach (XmlNode node in nodeList)
                {
                    // NameValueCollection.Add appends. Two children with the same key attribute
                    // therefore end up as one key whose value is both values joined by a comma.
                    list.Add(node.Attributes["key"].Value, node.Attributes["value"].Value);
                }
            }
            return list;
        }


        /// <summary>
        /// 获取省市区完整集合
        /// </summary>
        /// <returns></returns>
        public static IList<BraveRel.Model.Province> GetAllRegionList()
        {
            // Builds the whole tree in one pass: one Province per top-level province element, each
            // holding its City list, and each city holding its Area list. Ids are converted with
            // Transform.TransInt32, and names come from the key attributes. If region.config
            // cannot be loaded, an empty list is returned.
            IList<BraveRel.Model.Province> provinceList = new List<BraveRel.Model.Province>();
            IList<BraveRel.Model.City> cityList = new List<BraveRel.Model.City>();
            IList<BraveRel.Model.Area> areaList = new List<BraveRel.Model.Area>();
            Model.Province province = null;
            Model.City city = null;
            //加载省市区的配置文件region.config
            XmlDocument doc = GetXmlDocument(_regionPath);
            if (doc != null)
            {
                XmlNodeList nodeList = doc.SelectNodes("/configuration/province[@key][@value]");
                XmlNode cityNode = null;
                XmlNode areaNode = null;

                if (nodeList != null)
                {
                    foreach (XmlNode node in nodeList)
                    {
                        // Each Province starts with its own empty CityList, which is replaced
                        // after its cities have been collected.
                        province = new Model.Province() { ProvinceValue = Transform.TransInt32(node.Attributes["value"].Value), ProvinceName = node.Attributes["key"].Value, CityList = new List<Model.City>() };
                        // Selects the province again by its own value attribute. SelectSingleNode
                        // returns the first element in document order, so if two provinces share a
                        // value, both get the cities of the first one.
                        cityNode = doc.SelectSingleNode("/configuration/province[@value=" + node.Attributes["value"].Value + "]");
                        // A fresh list is created for each province so that provinces never share
                        // a city list.
                        cityList = new List<Model.City>();
                        if (cityNode != null)
                        {
                            foreach (XmlNode cNode in cityNode.ChildNodes)
                            {
                                // Each City starts with an empty AreaList. That list is replaced
                                // only when the city element is found again by the query below.
                                city = new Model.City() { CityValue = Transform.TransInt32(cNode.Attributes["value"].Value), CityName = cNode.Attributes["key"].Value, AreaList = new List<Model.Area>() };
                                // The area query nests the city inside the same province, so a
                                // city id repeated under another province is not mixed in.
                                areaNode = doc.SelectSingleNode("/configuration/province[@value=" + node.Attributes["value"].Value + "]/city[@value=" + cNode.Attributes["value"].Value + "]");
                                areaList = new List<Model.Area>();
                                if (areaNode != null)
                                {
                                    foreach (XmlNode aNode in areaNode.ChildNodes)
                                    {
                                        areaList.Add(new Model.Area() { AreaValue = Transform.TransInt32(aNode.Attributes["value"].Value), AreaName = aNode.Attributes["key"].Value });
                                    }
                                    city.AreaList = areaList;
                                }
                                cityList.Add(city);
                            }
                        }
                        province.CityList = cityList;
                        provinceList.Add(province);
                    }
                }
            }
            return provinceList;
        }

        #endregion

        #region 获取地区范围划分的集合
        /// <summary>
        /// 	获取地区范围划分的集合
        /// </summary>
        /// <param name="region">范围区域(Range)</param>
        /// <param name="provinceValue">范围ID(获取省时使用)</param>
        /// <param name="cityValue">省ID(获取市时使用)</param>
        /// <returns></returns>
        public static List<BraveRel.Model.AreaList> GetModelList(string region, string provinceValue, string cityValue, XmlDocument xmlDoc = null)
        {
            // Reads RegionDivision.config, and the meaning of the parameters shifts with the
            // level. "Range" lists the top-level Range elements. "province" treats provinceValue
            // as a Range value and lists its children. "city" treats provinceValue as a Range
            // value and cityValue as a province value. "area" matches the province by
            // provinceValue and the city by cityValue under any Range. Results carry Text from the
            // key attribute and Value from the value attribute, both untrimmed.
            List<BraveRel.Model.AreaList> list = new List<BraveRel.Model.AreaList>();
            BraveRel.Model.AreaList areaItem = null;

            //加载地区范围的配置文件RegionDivision.config
            XmlDocument doc = xmlDoc==null? GetXmlDocument(_RangePath): xmlDoc;

            XmlNodeList nodeList = null;
            string xmlPath = string.Empty;
            switch (region)
            {
                case "Range":
                    xmlPath = string.Format("/configuration/Range[@key][@value]");
                    if (doc != null)
                    {
                        nodeList = doc.SelectNodes(xmlPath);
                    }
                    break;
                case "province":
                    {
                        if (string.IsNullOrEmpty(provinceValue))
                        {
                            break;
                        }

                        // For example, GetModelList("province", "2", null) selects
                        // /configuration/Range[@value=2] and lists the province elements inside
                        // it.
                        xmlPath = "/configuration/Range[@value=" + provinceValue + "]";
                        if (doc.SelectSingleNode(xmlPath) != null)
                        {
                            nodeList = doc.SelectSingleNode(xmlPath).ChildNodes;
                        }
                        break;
                    }
                case "city":
                    {
                        if (string.IsNullOrEmpty(provinceValue) || string.IsNullOrEmpty(cityValue))
                        {
                            break;
                        }
                        // For example, GetModelList("city", "2", "31") selects
                        // /configuration/Range[@value=2]/province[@value=31] and lists its city
                        // elements.
                        xmlPath = "/configuration/Range[@value=" + provinceValue + "]/province[@value=" + cityValue + "]";
                        if (doc.SelectSingleNode(xmlPath) == null)
                        {
                            break;
                        }

                        nodeList = doc.SelectSingleNode(xmlPath).ChildNodes;
                        break;
                    }
                case "area":
                    {
                        if (!string.IsNullOrEmpty(provinceValue) && !string.IsNullOrEmpty(cityValue))
                        {
                            // At this level no Range id is involved: the first province whose
                            // value equals provinceValue under any Range is searched for the city.
                            xmlPath = "/configuration/Range/province[@value=" + provinceValue + "]/city[@value=" + cityValue + "]";
                            if (doc.SelectSingleNode(xmlPath) != null)
                            {
                                nodeList = doc.SelectSingleNode(xmlPath).ChildNodes;
                            }
                        }
                        break;
                    }
                default:
                    break;
            }

            if (nodeList != null)
            {
                foreach (XmlNode node in nodeList)
                {
                    areaItem = new Model.AreaList();
                    areaItem.Text = node.Attributes["key"].Value;
                    areaItem.Value = node.Attributes["value"].Value;
                    list.Add(areaItem);
                }
            }
            return list;
        }

        /// <summary>
        /// 获取组装的地区范围划分XML DOC
        /// </summary>
        /// <returns></returns>
        public static System.Xml.XmlDocument GetRegionDivisionXMLDOC()
        {
            // Returns the whole region-division document, or null if it cannot be loaded. Passing
            // that null to GetModelList simply makes GetModelList load the file itself.
            return GetXmlDocument(_RangePath);
        }
        #endregion

        #region 获取商户省市区的集合
        /// <summary>
        /// 	获取省市区的集合
        /// </summary>
        /// <param name="region">省市区代码细分(MerAreasType)</param>
        /// <param name="provinceValue">省值(获取省,市,县时使用)</param>
        /// <param name="cityValue">省ID(获取市和县时使用)</param>
        /// <returns></returns>
        public static List<BraveRel.Model.AreaList> GetMerModelList(string region, string provinceValue, string cityValue)
        {
            // Walks the same three levels as GetRegionList, but against MerAreas.config. It
            // returns AreaList items instead of a NameValueCollection, and any other region value
            // gives an empty list.
            List<BraveRel.Model.AreaList> list = new List<BraveRel.Model.AreaList>();
            BraveRel.Model.AreaList areaItem = null;

            //加载商户省市区的配置文件MerAreas.config
            XmlDocument doc = GetXmlDocument(_MerAreasTypePath);

            XmlNodeList nodeList = null;
            string xmlPath = string.Empty;
            switch (region)
            {
                case "province":
                    xmlPath = string.Format("/configuration/province[@key][@value]");
                    if (doc != null)
                    {
                        nodeList = doc.SelectNodes(xmlPath);
                    }
                    break;
                case "city":
                    {
                        if (string.IsNullOrEmpty(provinceValue))
                        {
                            break;
                        }

                        xmlPath = "/configuration/province[@value=" + provinceValue + "]";
                        if (doc.SelectSingleNode(xmlPath) != null)
                        {
                            nodeList = doc.SelectSingleNode(xmlPath).ChildNodes;
                        }
                        break;
                    }
                case "area":
                    {
                        if (!string.IsNullOrEmpty(provinceValue) && !string.IsNullOrEmpty(cityValue))
                        {
                            xmlPath = "/configuration/province[@value=" + provinceValue + "]/city[@value=" + cityValue + "]";
                            if (doc.SelectSingleNode(xmlPath) != null)
                            {
                                nodeList = doc.SelectSingleNode(xmlPath).ChildNodes;
                            }
                        }
                        break;
                    }
                default:
                    break;
            }

            if (nodeList != null)
            {
                foreach (XmlNode node in nodeList)
                {
                    areaItem = new Model.AreaList();
                    // Key and value are trimmed here, so padding inside the attribute values does
                    // not reach callers. GetModelList does not trim.
                    areaItem.Text = node.Attributes["key"].Value.ToString().Trim();
                    areaItem.Value = node.Attributes["value"].Value.ToString().Trim();
                    list.Add(areaItem);
                }
            }
            return list;
        }
        #endregion

        #region 获取商户分类的集合
        /// <summary>
        /// 获取商户分类的集合
        /// </summary>
        /// <param name="region">分类级别(MerLevel1No, MerLevel2No)</param>
        /// <param name="MerLevelCode">一级分类值(获取二级分类时使用)</param>
        /// <returns></returns>
        public static List<BraveRel.Model.AreaList> GetMerLevelCodeModelList(string region, string MerLevelCode)
        {
            // Has two levels. "MerLevel1No" lists the top-level categories of MerLevelCode.config.
            // "MerLevel2No" lists the children of the top-level category whose value equals
            // MerLevelCode. Any other level, or an empty code for level two, gives an empty list.
            List<BraveRel.Model.AreaList> list = new List<BraveRel.Model.AreaList>();
            BraveRel.Model.AreaList areaItem = null;

            //加载商户分类的配置文件MerLevelCode.config
            XmlDocument doc = GetXmlDocument(_MerLevelCodePath);

            XmlNodeList nodeList = null;
            string xmlPath = string.Empty;
            switch (region)
            {
                case "MerLevel1No":
                    xmlPath = string.Format("/configuration/MerLevel1No[@key][@value]");
                    if (doc != null)
                    {
                        nodeList = doc.SelectNodes(xmlPath);
                    }
                    break;
                case "MerLevel2No":
                    {
                        if (!string.IsNullOrEmpty(MerLevelCode))
                        {
                            xmlPath = "/configuration/MerLevel1No[@value=" + MerLevelCode + "]";
                            if (doc.SelectSingleNode(xmlPath) != null)
                            {
                                nodeList = doc.SelectSingleNode(xmlPath).ChildNodes;
                            }
                        }
                        break;
                    }
                default:
                    break;
            }

            if (nodeList != null)
            {
                foreach (XmlNode node in nodeList)
                {
                    areaItem = new Model.AreaList();
                    areaItem.Text = node.Attributes["key"].Value.ToString().Trim();
                    areaItem.Value = node.Attributes["value"].Value.ToString().Trim();
                    list.Add(areaItem);
                }
            }
            return list;
        }
        #endregion

        #region  获取鉴权API 银行卡开户银行编码集合
        /// <summary>
        /// 鉴权API 银行卡开户银行编码集合
        /// </summary>
        /// <param name="NodeItem"></param>
        /// <param name="P_Value"></param>
        /// <returns></returns>
        public static List<BraveRel.Model.AreaList> GetYopBankList(string NodeItem, string P_Value)
        {
            // NodeItem must be non-empty for any lookup to run. P_Value then selects the YopBank
            // element with that value, and its children are returned as trimmed AreaList entries
            // taken from their key and value attributes.
            List<BraveRel.Model.AreaList> list = new List<BraveRel.Model.AreaList>();
            BraveRel.Model.AreaList areaItem = null;
            //加载银行编码的配置文件YopBankCode.config
            XmlDocument doc = GetXmlDocument(_YopBankCodePath);

            XmlNodeList nodeList = null;

            string xmlPath = string.Empty;


            if (!string.IsNullOrEmpty(NodeItem))
            {
                xmlPath = "/configuration/YopBank[@value=" + P_Value + "]";
                if (doc.SelectSingleNode(xmlPath) != null)
                {
                    nodeList = doc.SelectSingleNode(xmlPath).ChildNodes;
                }
            }


            if (nodeList != null)
            {
                foreach (XmlNode node in nodeList)
                {
                    areaItem = new Model.AreaList(); 
                    areaItem.Text = node.Attributes["key"].Value.ToString().Trim();
                    areaItem.Value = node.Attributes["value"].Value.ToString().Trim();
                    list.Add(areaItem);
                }
            }
            return list;
        }
        #endregion

        #region 根据KEY获取配置信息(厂家默认)
        /// <summary>
        /// 获取解密后的值(厂家默认)
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetDecryptConfigDisDefault(string key)
        {
            // An empty or missing value is returned as it is, so decryption is only attempted on
            // real content.
            string str_desc = ConfigHelper.GetConfigDisDefault(key);
            if (string.IsNullOrEmpty(str_desc))
            {
                return str_desc;
            }
            return MD5encryption.GetDecryptStr(str_desc);
        }

        /// <summary>
        /// 获取解密后的值(指定经销商)
        /// </summary>
        /// <param name="manuId"></param>
        /// <param name="affidataId"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetDecryptConfigDis(string manuId, string affidataId, string key)
        {
            // Follows the same rule as the default variant, but for the merchant group chosen by
            // manuId and affidataId.
            string str_desc = ConfigHelper.GetConfigDis(manuId, affidataId, key);
            if (string.IsNullOrEmpty(str_desc))
            {
                return str_desc;
            }
            return MD5encryption.GetDecryptStr(str_desc);
        }

        /// <summary>
        ///  根据KEY获取配置信息(厂家默认)
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetConfigDisDefault(string key)
        {
            if (key == null || key.Length == 0)
            {
                return string.Empty;
            }
            // Reads the MerchantSettings_Default group of WXPayMerchant.config. An empty key gives
            // string.Empty, and key lookup in the NameValueCollection ignores case.
            string filePath = _WXPayMerchantPath;
            string strGourp = "MerchantSettings_Default";
            NameValueCollection nvColl = ConfigHelper.GetConfigFunc(filePath, strGourp);
            if (nvColl != null && nvColl[key] != null)
            {
                return nvColl[key];
            }
            return string.Empty;
        }
        /// <summary>
        /// 根据KEY获取配置信息(指定经销商)
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetConfigDis(string manuId, string affidataId, string key)
        {
            if (key == null || key.Length == 0)
            {
                return string.Empty;
            }
            string filePath = _WXPayMerchantPath;
            // The group string is an XPath step with predicates that GetConfigFunc splices into
            // /configuration/{0}/add[@key][@value]. For manuId "m1" and affidataId "a1", the query
            // becomes /configuration/MerchantSettings[@manuId='m1'][@affidataId
            // ='a1']/add[@key][@value]. Attribute values are compared as exact strings, and no
            // match gives string.Empty.
            string strGourp = string.Format("MerchantSettings[@manuId='{0}'][@affidataId ='{1}']", manuId, affidataId);
            NameValueCollection nvColl = ConfigHelper.GetConfigFunc(filePath, strGourp);
            if (nvColl != null && nvColl[key] != null)
            {
                return nvColl[key];
            }
            return string.Empty;
        }
        #endregion

        #region 指定City获取其城市编码code属性值
        public static string GetCityCode(string CityValue)
        {
            if (!string.IsNullOrEmpty(CityValue))
            {
                //加载地区范围的配置文件RegionDivision.config
                XmlDocument doc = GetXmlDocument(_RangePath);
                // Searches cities under any Range and province. The first city in document order
                // with that value supplies its code attribute. An empty CityValue, an unloadable
                // file or no match gives string.Empty.
                string xmlPath = "/configuration/Range/province/city[@value=" + CityValue + "]";
                if (doc != null && doc.SelectSingleNode(xmlPath) != null)
                {
                    return doc.SelectSingleNode(xmlPath).Attributes["code"].Value;
                }
            }
            return string.Empty;
        }
        #endregion



        /// <summary>
        /// 获取国密打印URL
        /// </summary>
        /// <returns></returns>
        public static Tuple<string, string, string> GetEDPrintUrl()
        {
            // Loads utility.config through HttpContext.Current.Server.MapPath, so this only works
            // while an ASP.NET request context is present. It uses a fixed web path rather than
            // the _UtilityPath field. Setting XmlResolver to null keeps the document from
            // resolving external resources.
            XmlDocument Document = new XmlDocument();
            Document.XmlResolver = null;
            Document.Load(System.Web.HttpContext.Current.Server.MapPath("~/WebConfiguration/Configuration/utility.config"));
            // "//EDPrintUrl" finds the first element with that name anywhere in the document.
            XmlNode XNode = Document.SelectSingleNode("//EDPrintUrl");

            // Only the first child is used, because the loop returns on its first pass. An
            // EDPrintUrl element with no children gives null.
            foreach (XmlNode EditNode in XNode.ChildNodes)
            {
                // Attributes are read by position: index 1 is the user name, 2 the password and 3
                // the URL. Index 0 is not read, so the order of attributes in the file matters.
                string UserName = EditNode.Attributes[1].Value;
                if (!ObjectExtensions.IsNullOrEmpty(UserName))
                {
                    // Non-empty user names and passwords are decrypted with
                    // MD5encryption.GetDecryptStr and the key passed here, while empty ones stay
                    // as they are. The URL at index 3 is returned as stored.
                    UserName = MD5encryption.GetDecryptStr(UserName, "YOUR_DECRYPT_KEY");
                }

                string Pwd = EditNode.Attributes[2].Value;
                if (!ObjectExtensions.IsNullOrEmpty(Pwd))
                {
                    Pwd = MD5encryption.GetDecryptStr(Pwd, "YOUR_DECRYPT_KEY");
                }

                string URL = EditNode.Attributes[3].Value;

                return Tuple.Create(UserName, Pwd, URL);
            }

            return null;
        }

        #region 取得配置指定GROUP组的键值列表
        /// <summary>
        /// 
        /// </summary>
        /// <param name="NodeItem"></param>
        /// <param name="P_Value"></param>
        /// <returns></returns>
        public static NameValueCollection GetConfigList(string NodeItem, string P_Value)
        {
            // Reads ExpressType.config. NodeItem must be non-empty, and P_Value selects the
            // AllExpressName element with that value. Its children become key-to-value pairs,
            // untrimmed, with repeated keys joined by commas.
            NameValueCollection list = new NameValueCollection();
            //加载快递公司的配置文件ExpressType.config
            XmlDocument doc = GetXmlDocument(_ExpressPath);

            XmlNodeList nodeList = null;

            string xmlPath = string.Empty;
            if (!string.IsNullOrEmpty(NodeItem))
            {
                xmlPath = "/configuration/AllExpressName[@value=" + P_Value + "]";
                if (doc.SelectSingleNode(xmlPath) != null)
                {
                    nodeList = doc.SelectSingleNode(xmlPath).ChildNodes;
                }
            }

            if (nodeList != null)
            {
                foreach (XmlNode node in nodeList)
                {
                    list.Add(node.Attributes["key"].Value, node.Attributes["value"].Value);
                }
            }
            return list;
        }
        #endregion

        #region 取得配置指定GROUP组的ShorCode
        /// <summary>
        /// 
        /// </summary>
        /// <param name="NodeItem"></param>
        /// <param name="P_Value"></param>
        /// <returns></returns>
        public static List<KdApiEOrder> GetKdEorderList(string NodeItem, string P_Value)
        {
            // Uses the same selection as GetConfigList, but on KdEorderType.config. Each child
            // becomes a KdApiEOrder whose company name comes from key, whose code comes from
            // value, and whose seven further fields are copied from attributes of the same names.
            List<KdApiEOrder> list = new List<KdApiEOrder>();
            //加载快递公司编码的配置文件KdEorderType.config
            XmlDocument doc = GetXmlDocument(_KdEorderTypePath);

            XmlNodeList nodeList = null;

            string xmlPath = string.Empty;
            if (!string.IsNullOrEmpty(NodeItem))
            {
                xmlPath = "/configuration/AllExpressName[@value=" + P_Value + "]";
                if (doc.SelectSingleNode(xmlPath) != null)
                {
                    nodeList = doc.SelectSingleNode(xmlPath).ChildNodes;
                }
            }

            if (nodeList != null)
            { 
                KdApiEOrder kdApiEorder;
                foreach (XmlNode node in nodeList)
                {
                    kdApiEorder = new KdApiEOrder();
                    kdApiEorder.LogisticsCompanyName = node.Attributes["key"].Value;
                    kdApiEorder.LogisticsCompanyCode = node.Attributes["value"].Value;
                    // Each of these attributes must exist on every child. Attributes[name] is null
                    // for a missing attribute, and reading .Value from it throws without being
                    // caught here.
                    kdApiEorder.CustomerName = node.Attributes["CustomerName"].Value;
                    kdApiEorder.CustomerPwd = node.Attributes["CustomerPwd"].Value;
                    kdApiEorder.MonthCode = node.Attributes["MonthCode"].Value;
                    kdApiEorder.SendSite = node.Attributes["SendSite"].Value;
                    kdApiEorder.LogisticCode = node.Attributes["LogisticCode"].Value;
                    kdApiEorder.ExpType = node.Attributes["ExpType"].Value;
                    kdApiEorder.PayType = node.Attributes["PayType"].Value;
                    list.Add(kdApiEorder);
                }
            }
            return list;
        }
        #endregion
        /// <summary>
        /// 通过值查省，市，区名称
        /// </summary>
        /// <param name="region"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetRegionName(string region, string value)
        {
            // An empty id or "0" counts as no region and gives string.Empty. The city and area
            // levels search under any province or city, so the first match in document order
            // supplies the name.
            if (!string.IsNullOrEmpty(value) && value != "0")
            {
                //加载省市区的配置文件region.config
                XmlDocument doc = GetXmlDocument(_regionPath);
                string xmlPath = string.Empty;
                if (doc != null)
                {
                    switch (region)
                    {
                        case "province":
                            // string.Format receives a string that is already concatenated and
                            // returns it unchanged. The id is inserted unquoted and compared as a
                            // number.
                            xmlPath = string.Format("/configuration/province[@value=" + value + "]");
                            if (doc.SelectSingleNode(xmlPath) != null)
                            {
                                return doc.SelectSingleNode(xmlPath).Attributes["key"].Value;
                            }
                            break;
                        case "city":
                            xmlPath = "/configuration/province/city[@value=" + value + "]";
                            if (doc.SelectSingleNode(xmlPath) != null)
                            {
                                return doc.SelectSingleNode(xmlPath).Attributes["key"].Value;
                            }
                            break;
                        case "area":
                            xmlPath = "/configuration/province/city/area[@value=" + value + "]";
                            if (doc.SelectSingleNode(xmlPath) != null)
                            {
                                return doc.SelectSingleNode(xmlPath).Attributes["key"].Value;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Concatenates the province, city and area names with no separator. Any p below 1 returns
        /// "" at once. Elements are read by attribute position, [0] as the name and [1] as the id,
        /// so every element in region.config must list key first and value second.
        /// </summary>
        public static string GetPca(int p, int c, int a)
        {
            if (p < 1)
            {
                return "";
            }

            var pcaStr = "";

            //加载省市区的配置文件region.config
            var doc = GetXmlDocument(_regionPath);

            // Walks the children of the first configuration element, which are the province
            // entries.
            foreach (var item in doc.SelectSingleNode("//configuration").ChildNodes)
            {
                var node = item as XmlNode;
                var text = node.Attributes[0].Value;
                // Ids are compared as strings through ToString, so p = 11 matches "11" but not
                // "011".
                if (node.Attributes[1].Value == p.ToString())
                {
                    pcaStr = pcaStr + text;
                    foreach (var item2 in node.ChildNodes)
                    {
                        var node2 = item2 as XmlNode;
                        var text2 = node2.Attributes[0].Value;
                        if (node2.Attributes[1].Value == c.ToString())
                        {
                            pcaStr = pcaStr + text2;

                            foreach (var item3 in node2.ChildNodes)
                            {
                                var node3 = item3 as XmlNode;
                                var text3 = node3.Attributes[0].Value;
                                if (node3.Attributes[1].Value == a.ToString())
                                {
                                    pcaStr = pcaStr + text3;

                                    // Example: p = 11, c = 1101, a = 110101 with names A, B and C
                                    // returns "ABC" as soon as the area matches. If the area is
                                    // never found, the loops finish and "AB" is returned; if the
                                    // city is never found, only "A" is returned.
                                    return pcaStr;
                                }
                            }
                        }
                    }
                }
            }

            return pcaStr;
        }

        /// <summary>
        /// 获取excel column的标题 eg:{1,(di,镜头焦距)}
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public static Dictionary<int, Tuple<string, string>> GetExcelHeader(string tableName)
        {
            // Returns null for an empty tableName or an unloadable excel.config. Otherwise it
            // returns a dictionary keyed by columnIndex, each value holding (headerName,
            // fieldName); a table with no columns gives an empty dictionary.
            if (!string.IsNullOrEmpty(tableName))
            {
                var doc = GetXmlDocument(_excelheaderPath);

                if (doc != null)
                {
                    var xmlPath = "/configuration/" + tableName + "/header/column";

                    var columnList = doc.SelectNodes(xmlPath);

                    Dictionary<int, Tuple<string, string>> headerName = new Dictionary<int, Tuple<string, string>>();

                    foreach (XmlNode column in columnList)
                    {
                        // int.Parse throws on a non-integer columnIndex, and Dictionary.Add throws
                        // when a columnIndex repeats. Neither exception is caught.
                        headerName.Add(int.Parse(column.Attributes["columnIndex"].Value), Tuple.Create(column.Attributes["headerName"].Value, column.Attributes["fieldName"].Value));
                    }

                    return headerName;
                }
            }
            return null;
        }



        /// <summary>
        /// 获取excel productList的标题 eg:  {0,(备注)}
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public static Tuple<int, string> GetProducListExcelHeader(string fieldName)
        {
            // An empty fieldName or "0" gives null. Otherwise the first productList column whose
            // fieldName equals the argument, quoted in single quotes, supplies (columnIndex,
            // headerName). No matching column gives null.
            if (!string.IsNullOrEmpty(fieldName) && fieldName != "0")
            {
                var doc = GetXmlDocument(_excelheaderPath);

                if (doc != null)
                {
                    var xmlPath = "/configuration/productList/header/column[@fieldName='" + fieldName + "']";

                    var column = doc.SelectSingleNode(xmlPath);

                    if (column != null)
                        return Tuple.Create<int, string>((int.Parse(column.Attributes["columnIndex"].Value)), column.Attributes["headerName"].Value);

                }
            }
            return null;
        }
        /// <summary>
        /// 获取excel productList_notStock的标题 eg:  {0,(备注)}
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public static Tuple<int, string> GetProducListNotStockExcelHeader(string fieldName)
        {
            // Follows the same rules as GetProducListExcelHeader, but under the
            // productList_notStock element.
            if (!string.IsNullOrEmpty(fieldName) && fieldName != "0")
            {
                var doc = GetXmlDocument(_excelheaderPath);

                if (doc != null)
                {
                    var xmlPath = "/configuration/productList_notStock/header/column[@fieldName='" + fieldName + "']";

                    var column = doc.SelectSingleNode(xmlPath);

                    if (column != null)
                        return Tuple.Create<int, string>((int.Parse(column.Attributes["columnIndex"].Value)), column.Attributes["headerName"].Value);

                }
            }
            return null;
        }
        /// <summary>
        /// 获取excel productLinkList的标题 eg:  {0,(备注)}
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public static Tuple<int, string> GetProducLinkListExcelHeader(string fieldName)
        {
            // XML element names are case-sensitive, so the file must spell the element
            // productlinkList exactly as written in the path.
            if (!string.IsNullOrEmpty(fieldName) && fieldName != "0")
            {
                var doc = GetXmlDocument(_excelheaderPath);

                if (doc != null)
                {
                    var xmlPath = "/configuration/productlinkList/header/column[@fieldName='" + fieldName + "']";

                    var column = doc.SelectSingleNode(xmlPath);

                    if (column != null)
                        return Tuple.Create<int, string>((int.Parse(column.Attributes["columnIndex"].Value)), column.Attributes["headerName"].Value);

                }
            }
            return null;
        }


        /// <summary>
        /// 获取excel config 文档对应下面column的属性标题 eg:  {0,(备注)}
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public static Tuple<int, string> GetExcelHeader(string tableName, string fieldName)
        {
            // Only fieldName is checked. tableName is inserted as a path step as given, and an
            // empty one produces a path that matches nothing or cannot be parsed.
            if (!string.IsNullOrEmpty(fieldName) && fieldName != "0")
            {
                var doc = GetXmlDocument(_excelheaderPath);

                if (doc != null)
                {
                    var xmlPath = "/configuration/" + tableName + "/header/column[@fieldName='" + fieldName + "']";

                    var column = doc.SelectSingleNode(xmlPath);

                    if (column != null)
                        return Tuple.Create<int, string>((int.Parse(column.Attributes["columnIndex"].Value)), column.Attributes["headerName"].Value);

                }
            }
            return null;
        }

        /// <summary>
        /// 获取excel Dictionary 标题 eg:{1,(di,镜头焦距)}
        /// </summary>
        /// <param name="chartCategory"></param>
        /// <returns></returns>
        public static Dictionary<int, Tuple<string, string>> GetChartExcelHeader(string chartCategory)
        {
            // Has the same structure and failure cases as GetExcelHeader(tableName), with
            // chartCategory used as the element name.
            if (!string.IsNullOrEmpty(chartCategory))
            {
                var doc = GetXmlDocument(_excelheaderPath);

                if (doc != null)
                {
                    var xmlPath = "/configuration/" + chartCategory + "/header/column";

                    var columnList = doc.SelectNodes(xmlPath);

                    Dictionary<int, Tuple<string, string>> headerName = new Dictionary<int, Tuple<string, string>>();

                    foreach (XmlNode column in columnList)
                    {
                        headerName.Add(int.Parse(column.Attributes["columnIndex"].Value), Tuple.Create(column.Attributes["headerName"].Value, column.Attributes["fieldName"].Value));
                    }

                    return headerName;
                }
            }
            return null;
        }

        /// <summary>
        /// 通过值查省，市，区名称之间ID值
        /// </summary>
        /// <param name="region"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static int GetRegionId(string region, string key)
        {
            // Does the reverse of GetRegionName. It finds the first element at the chosen level
            // whose key equals the given text, in double quotes and with an exact, case-sensitive
            // match, and returns its value through Transform.TransInt32. An empty key, an
            // unloadable file, an unknown level or no match gives 0.
            if (!string.IsNullOrEmpty(key))
            {
                //加载省市区的配置文件region.config
                XmlDocument doc = GetXmlDocument(_regionPath);
                string xmlPath = string.Empty;
                if (doc != null)
                {
                    switch (region)
                    {
                        case "province":
                            xmlPath = string.Format("/configuration/province[@key=\"" + key + "\"]");
                            if (doc.SelectSingleNode(xmlPath) != null)
                            {
                                return Transform.TransInt32(doc.SelectSingleNode(xmlPath).Attributes["value"].Value);
                            }
                            break;
                        case "city":
                            xmlPath = "/configuration/province/city[@key=\"" + key + "\"]";
                            if (doc.SelectSingleNode(xmlPath) != null)
                            {
                                return Transform.TransInt32(doc.SelectSingleNode(xmlPath).Attributes["value"].Value);
                            }
                            break;
                        case "area":
                            xmlPath = "/configuration/province/city/area[@key=\"" + key + "\"]";
                            if (doc.SelectSingleNode(xmlPath) != null)
                            {
                                return Transform.TransInt32(doc.SelectSingleNode(xmlPath).Attributes["value"].Value);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            return 0;
        }


        public static Dictionary<string, string> GetUtilityGroup(string group)
        {
            // Copies one group of utility.config into a Dictionary. Enumerating the
            // NameValueCollection yields each distinct key once, and a key written twice in the
            // file arrives with its values joined by commas. Null or empty keys are skipped, and
            // the resulting dictionary compares keys case-sensitively, unlike the collection it
            // comes from.
            var result = new Dictionary<string, string>();
            var groupConfig = GetConfigFunc(_UtilityPath, group);
            foreach (string key in groupConfig)
            {
                if ((!string.IsNullOrEmpty(key)) && (!result.ContainsKey(key)))
                {
                    result.Add(key, groupConfig[key]);
                }
            }
            return result;
        }




        #region static NameValueCollection GetConfigFunc(string path, string group)
        /// <summary>
        /// 获取Config配置文件指定的节内容
        /// </summary>
        /// <param name="path"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        public static NameValueCollection GetConfigFunc(string path, string group)
        {
            // An empty group name gives an empty collection without touching any file.
            if (group != null && group.Length != 0)
            {
                // A blank path falls back to the default file, FilePath.
                if (path == null || path.Trim().Length == 0)
                {
                    path = FilePath;
                }

                // Only add elements directly under /configuration/{group} that carry both key and
                // value are read. group is spliced into the XPath, so it may contain predicates,
                // as GetConfigDis does. For example "SystemOpen" gives
                // /configuration/SystemOpen/add[@key][@value].
                string strNode = string.Format("/configuration/{0}/add[@key][@value]", group);
                try
                {
                    // A missing file gives an empty collection without any report. An unparseable
                    // file makes GetXmlDocument return null, which also leaves the collection
                    // empty. An XPath error caused by group is reported below.
                    if (File.Exists(path))
                    {
                        NameValueCollection nvColl = new NameValueCollection();
                        XmlDocument doc = GetXmlDocument(path);
                        if (doc != null)
                        {
                            XmlNodeList elemColl = doc.SelectNodes(strNode);
                            foreach (XmlNode elem in elemColl)
                            {
                                // Repeated keys are joined by commas, and later lookups ignore
                                // case because of NameValueCollection's default comparer.
                                nvColl.Add(elem.Attributes["key"].Value, elem.Attributes["value"].Value);
                            }
                        }
                        return nvColl;
                    }
                }
                catch (Exception ec)
                {
                    ExceptionHandler.HandleException(ec);
                }
            }

            return new NameValueCollection(0);
        }
        #endregion

        #region static string GetConfigFunc(string path, string group, string key)
        /// <summary>
        /// 获取Config配置文件指定的节内容
        /// </summary>
        /// <param name="path"></param>
        /// <param name="group"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetConfigFunc(string path, string group, string key)
        {
            // Returns string.Empty for an empty key or an absent entry, so callers can compare the
            // result without checking for null.
            if (key != null && key.Length != 0)
            {
                NameValueCollection list = GetConfigFunc(path, group);
                if (list != null && list[key] != null)
                {
                    return list[key];
                }
            }

            return string.Empty;
        }
        #endregion

        #region static void WriteConfig(string path, string group, NameValueCollection list)
        /// <summary>
        /// 写入属性节项
        /// </summary>
        /// <param name="path"></param>
        /// <param name="group"></param>
        /// <param name="list"></param>
        public static bool WriteConfig(string path, string group, NameValueCollection list)
        {
            // A blank path means the default file, FilePath.
            if (path == null || path.Trim().Length == 0)
            {
                path = FilePath;
            }

            XmlDocument doc = GetXmlDocument(path);
            // When the file is missing or malformed, the work starts from an empty configuration
            // root. The saved file then contains only the group written here.
            if (doc == null)
            {
                doc = new XmlDocument();
                doc.LoadXml("<configuration></configuration>");
            }

            XmlNode node = doc.DocumentElement;
            // GetXmlDocument keeps only the root element, so the XML declaration is added again
            // before it on every write. Anything else outside the root, such as a leading comment,
            // is not written back.
            doc.InsertBefore(doc.CreateXmlDeclaration("1.0", "utf-8", string.Empty), node);

            // group is used as a plain element name. When the group is missing, CreateElement
            // builds it from this text, which therefore must be a valid XML name.
            XmlNode groupNode = doc.SelectSingleNode(string.Format("configuration/{0}", group));
            if (groupNode == null)
            {
                groupNode = doc.CreateElement(group);
                node.AppendChild(groupNode);
            }

            string xmlPath = string.Format("/configuration/{0}/add[@key][@value]", group);
            XmlNodeList nodeList = doc.SelectNodes(xmlPath);

            for (int i = 0; i < list.AllKeys.Length; i++)
            {
                bool find = false;

                foreach (XmlElement element in nodeList)
                {
                    // Existing add elements are matched ignoring case. A match gets its key
                    // rewritten in lowercase and its value replaced. For example, key "Timeout"
                    // with value "30" and a list entry "TIMEOUT"="60" becomes key "timeout" with
                    // value "60". Entries that are not in the list are left untouched.
                    if (string.Compare(element.Attributes["key"].Value, list.AllKeys[i], true) == 0)
                    {
                        element.SetAttribute("key", list.AllKeys[i].ToLower());
                        element.SetAttribute("value", list[list.AllKeys[i]]);
                        find = true;
                        break;
                    }
                }

                if (!find)
                {
                    // New entries are appended at the end of the group with a lowercased key.
                    // Reads are unaffected because NameValueCollection lookup ignores case.
                    XmlElement element = doc.CreateElement("add");
                    element.SetAttribute("key", list.AllKeys[i].ToLower());
                    element.SetAttribute("value", list[list.AllKeys[i]]);
                    groupNode.AppendChild(element);
                }
            }

            // The whole document is serialized through OuterXml and written as UTF-8. The method
            // returns FileHelper.WriteContent's result.
            return FileHelper.WriteContent(path, doc.OuterXml, false, Encoding.UTF8);
        }
        #endregion

        #region static XmlDocument GetXmlDocument(string path)
        /// <summary>
        /// 取得配置文件属性节点对象
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static XmlDocument GetXmlDocument(string path)
        {
            XmlTextReader reader = null;
            try
            {
                // MoveToContent skips the declaration, comments and whitespace to reach the root
                // element. ReadOuterXml then copies that element's markup into a new document.
                // XmlResolver is null on both the reader and the document, so external DTDs and
                // entities are not fetched.
                reader = new XmlTextReader(path);
                reader.XmlResolver = null;
                reader.MoveToContent();

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(reader.ReadOuterXml());
                return doc;
            }
            catch (Exception ec)
            {
                // Any failure, such as a missing file or malformed XML, is reported and turns into
                // a null return, which every caller checks or treats as no data.
                ExceptionHandler.HandleException(ec);
            }
            finally
            {
                if (reader != null)
                {
                    // The reader is closed in finally, so the file handle is released on success
                    // and on failure alike.
                    reader.Close();
                }
            }

            return null;
        }
        #endregion

        #region 根据RT设置获取指定的配置值/////////////////////////////////////////

        /// <summary>
        /// 根据manuId获取是否开启定制化规格
        /// </summary>
        /// <param name="maunId"></param>
        /// <returns></returns>
        public static bool IsOpenCustomSpec(Guid maunId)
        {
            bool IsOpenCustomSpec = false;
            // The result comes only from SystemOpen/switchCustomSpec in utility.config. Only the
            // exact lowercase "no" gives false. A missing entry arrives as string.Empty and
            // therefore gives true.
            var d = ConfigHelper.GetConfig("utility", "SystemOpen", "switchCustomSpec");

            if (d == "no")
            {
                IsOpenCustomSpec = false;
            }
            else
            {
                IsOpenCustomSpec = true;
            }

            return IsOpenCustomSpec;
        }

        /// <summary>
        /// 禁止经销商直接登录
        /// </summary>
        /// <returns></returns>
        public static bool IsBanDisAccountLogin()
        {
            bool IsBaneDisAccountLogin = false;
            var d = ConfigHelper.GetConfig("utility", "SystemOpen", "switchBanDisAccountLogin");
            // Only the exact value "yes" enables the ban. GetConfig returns string.Empty rather
            // than null, so d always has a value to call Equals on.
            if (d.Equals("yes"))
            {
                IsBaneDisAccountLogin = true;
            }
            return IsBaneDisAccountLogin;
        }


        #region UpdateIsAllowPriceName_IsEnable
        /// <summary>
        /// 完善经销商建档信息 是否为启用状态
        /// </summary>
        /// <returns></returns>
        public static bool UpdateIsAllowPriceName_IsEnable()
        {
            string isAllowPriceName_IsEnable = ConfigHelper.GetConfig("utility", "UpdateIsAllowPriceName", "IsEnable");
            // Only the exact string "1" counts as enabled, so "true" or " 1" gives false.
            return ("1").Equals(isAllowPriceName_IsEnable);
        }
        #endregion

        #region 新增(修改)产品 是否包含限制
        /// <summary>
        /// 新增(修改)产品 是否包含限制
        /// </summary>
        /// <returns></returns>
        public static bool AddOrUpdateProduct_IsEnable()
        {
            string isEnable = ConfigHelper.GetConfig("utility", "AddOrUpdateProduct", "IsEnable");
            // Follows the same exact "1" rule, read from AddOrUpdateProduct/IsEnable in
            // utility.config.
            return ("1").Equals(isEnable);
        }



        #endregion

        #region 白名单登录控制
        /// <summary>
        /// mid在此配置中，可以正常登录
        /// </summary>
        /// <returns></returns>
        public static List<Guid> LoginMid_MidList()
        {
            var resultList = new List<Guid>();
            // Reads a comma-separated list of merchant ids from LoginMid/MidList in
            // utility.config. A missing entry gives an empty list.
            string content = ConfigHelper.GetConfig("utility", "LoginMid", "MidList");

            if (!string.IsNullOrEmpty(content))
            {
                var midList = content.Split(',');

                foreach (var item in midList)
                {
                    // Each piece is converted with Transform.TransGuid, and only non-empty Guids
                    // are kept. Order and repeated ids are preserved.
                    if (Transform.TransGuid(item) != Guid.Empty)
                    {
                        resultList.Add(Transform.TransGuid(item));
                    }
                }
            }
            return resultList;
        }
        #endregion

        #endregion

        #region 静态方法
        /// <summary>
        /// 获取txt文本数据
        /// </summary>
        /// <returns></returns>
        public static string GetContentByTxt(string folderName, string fileName)
        {
            // The path is built under the application base directory, as
            // WebConfiguration/{folderName}/{fileName}, rather than through SystemPath like the
            // XML files.
            string webConfigFolderPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebConfiguration", folderName, fileName);

            string content = "";
            try
            {

                if (File.Exists(webConfigFolderPath))
                {
                    // FileShare.ReadWrite lets the file be read while another process holds it
                    // open for writing.
                    StreamReader sr = new StreamReader(new FileStream(webConfigFolderPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));

                    string t = sr.ReadToEnd();
                    sr.Close();
                    content = t;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // A missing file or any read error gives "", and errors are also passed to
                // ExceptionHandler.HandleException.
                content = "";
            }
            return content;

        }
        #endregion

        #region 指定厂商，控制上传文件大小
        /// <summary>
        /// 指定厂商，控制上传文件大小
        /// key值为厂商Id(小写),value格式为"大小|厂商标志"
        /// </summary>
        /// <param name="manuId"></param>
        /// <returns>指定按 Item1是否开启  Item2控制的UploadMaxFileSize值 Item3控制的指定厂商标志</returns>
        public static Tuple<bool, int, string> GetConfigs_UploadFileSizeExe(Guid manuId)
        {
            bool IsOpenUploadMaxFileSize = false;
            int UploadMaxFileSizeExe = 0;
            string manuIdFlag = "";
            // The key is manuId in its default hyphenated form, lowercased, such as
            // "0f8fad5b-d9cb-469f-a165-70867728950e". The value is expected as "size|flag" in the
            // UploadFileSizeExe group of utility.config.
            var configs = ConfigHelper.GetConfig("utility", "UploadFileSizeExe", manuId.ToString().ToLower());
            if (!string.IsNullOrEmpty(configs))
            {
                var attr = configs.Split('|');
                // At least two parts are needed. "2048|abc" gives (true, the TransInt32 conversion
                // of "2048", "abc"), while "2048" alone or a missing entry gives (false, 0, "").
                // Parts after the second are ignored.
                if (attr.Length > 1)
                {
                    IsOpenUploadMaxFileSize = true;
                    UploadMaxFileSizeExe = Transform.TransInt32(attr[0]);
                    manuIdFlag = attr[1];
                }
            }

            return Tuple.Create<bool, int, string>(IsOpenUploadMaxFileSize, UploadMaxFileSizeExe, manuIdFlag);
        }


        /// <summary>
        ///  小微权限
        /// </summary>
        /// <returns></returns>
        public static decimal Deliver_Commission()
        {
            // Reads Deliver/Commission from utility.config and hands that text, together with 4M,
            // to Transform.TransDecimal, whose result is returned.
            return Transform.TransDecimal(GetConfig("utility", "Deliver", "Commission"), 4M);
        }
        #endregion



    }
}
