/*
 * Reads province, city and area names from region.config, and turns two other config files into
 * DataTables. A region name is found with XPath on the numeric value attribute and taken from the
 * key attribute. GetAllRegionList builds the whole province, city and area tree. Region reads go
 * through GetXmlDocument(path), which logs failures and returns null, so those callers fall back
 * to empty results. The two DataTable methods load their files directly and do not catch errors.
 */
using System;
using System.Data;
using System.Xml;
using System.Collections.Generic;
using BraveRel.Comm;
using BraveRel.Model;
using System.Web.UI;
using BraveRel.Model.Enum;

namespace BraveRel.WebService
{
    public class GetXmlRegion
    {
        /// <summary>
        /// 读取XML省份
        /// </summary>
        /// <returns></returns>
        public static string GetProvinceName(long provinceId)
        {
            // The id is converted to text. An id of 0 yields an empty string, because
            // GetRegionName treats "0" as no region.
            return GetRegionName("province", provinceId.ToString());
        }

        public static string GetCityName(long cityId)
        {
            return GetRegionName("city", cityId.ToString());
        }

        public static string GetAreaName(long areaId)
        {
            return GetRegionName("area", areaId.ToString());
        }

        /// <summary>
        /// 返回微信的Xml
        /// </summary>
        /// <returns></returns>
        public static DataTable XmlWxToDataTableByFile()
        {
            string path = SystemPath.ConfigurationFilePath("WxCustomerConfig.config");
            System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
            // There is no try here, so a missing or malformed file throws to the caller.
            xmldoc.Load(path);
            DataTable dtTypeXml = new DataTable("wxConfig");
            XmlNode musicXmlNode = xmldoc.SelectSingleNode("/configuration/wxConfig[1]");
            if (musicXmlNode != null)
            {
                // Columns are named after the child elements of the first wxConfig element. For
                // example, children <a> and <b> give columns a and b.
                for (int i = 0; i < musicXmlNode.ChildNodes.Count; i++)
                {
                    string column = musicXmlNode.ChildNodes.Item(i).Name;
                    dtTypeXml.Columns.Add(column);
                }
            }
            DataSet ds = new DataSet("configuration");//已命名的数据集
            ds.Tables.Add(dtTypeXml);
            // The DataSet is named configuration and the table is named wxConfig, so ReadXml loads
            // each wxConfig element under the root as one row, filling the columns created above.
            ds.ReadXml(path);
            return dtTypeXml;
        }
        /// <summary>
        /// 返回移动端的Xml
        /// </summary>
        /// <returns></returns>
        public static DataTable XmlToDataTableByFile()
        {
            string path = SystemPath.ConfigurationFilePath("appUpdateConfig.config");
            System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
            xmldoc.Load(path);
            DataTable dtTypeXml = new DataTable("midConfig");
            XmlNode musicXmlNode = xmldoc.SelectSingleNode("/configuration/midConfig[1]");
            if (musicXmlNode != null)
            {
                // The same column-building step as above, but taken from the first midConfig
                // element of appUpdateConfig.config.
                for (int i = 0; i < musicXmlNode.ChildNodes.Count; i++)
                {
                    string column = musicXmlNode.ChildNodes.Item(i).Name;
                    dtTypeXml.Columns.Add(column);
                }
            }
            DataSet ds = new DataSet("configuration");
            ds.Tables.Add(dtTypeXml);
            ds.ReadXml(path);
            return dtTypeXml;
        }

        /// <summary>
        /// 获取省市区
        /// </summary>
        /// <param name="region"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetRegionName(string region, string value)
        {
            string path = SystemPath.ConfigurationFilePath("region.config");
            // An empty value or "0" means no region and returns an empty string without reading
            // the file.
            if (!string.IsNullOrEmpty(value) && value != "0")
            {
                XmlDocument xmlDoc = GetXmlDocument(path);
                string xPath = string.Empty;
                if (xmlDoc != null)
                {
                    switch (region)
                    {
                        case "province":
                            // The value is inserted unquoted, so it is compared numerically. For
                            // example, value 5 gives "/configuration/province[@value=5]", and the
                            // first match's key is returned.
                            xPath = string.Format("/configuration/province[@value=" + value + "]");
                            if (xmlDoc.SelectSingleNode(xPath) != null)
                            {
                                return xmlDoc.SelectSingleNode(xPath).Attributes["key"].Value;
                            }
                            break;
                        case "city":
                            // Matches a city under any province and returns the first such city.
                            // The area case below does the same one level deeper. An unrecognised
                            // region name falls through to the empty result.
                            xPath = "/configuration/province/city[@value=" + value + "]";
                            if (xmlDoc.SelectSingleNode(xPath) != null)
                            {
                                return xmlDoc.SelectSingleNode(xPath).Attributes["key"].Value;
                            }
                            break;
                        case "area":
                            xPath = "/configuration/province/city/area[@value=" + value + "]";
                            if (xmlDoc.SelectSingleNode(xPath) != null)
                            {
                                return xmlDoc.SelectSingleNode(xPath).Attributes["key"].Value;
                            }
                            break;
                    }
                }
            }
            return string.Empty;
        }

        public static IList<Province> GetAllRegionList()
        {
            string path = SystemPath.ConfigurationFilePath("region.config");
            IList<Province> provinceList = new List<Province>();
            IList<City> cityList = new List<City>();
            IList<Area> areaList = new List<Area>();
            Province province = null;
            City city = null;

            XmlDocument xmlDoc = GetXmlDocument(path);
            if (xmlDoc != null)
            {
                // Only province elements that have both key and value attributes are included.
                XmlNodeList xmlProList = xmlDoc.SelectNodes("/configuration/province[@key][@value]");
                XmlNode childCityList = null;
                XmlNode childAreaList = null;
                if (xmlProList != null)
                {
                    foreach (XmlNode x in xmlProList)
                    {
                        province = new Province();
                        province.ProvinceValue = Transform.TransInt32(x.Attributes["value"].Value);
                        province.ProvinceName = x.Attributes["key"].Value;
                        province.CityList = new List<City>();

                        // The province is selected again by its value, so if two provinces share a
                        // value, both get the cities of the first one.
                        childCityList = xmlDoc.SelectSingleNode("/configuration/province[@value=" + x.Attributes["value"].Value + "]");
                        cityList = new List<City>();
                        if (childCityList != null)
                        {
                            // Every child node is read as a city by its value and key attributes.
                            foreach (XmlNode sonNode in childCityList.ChildNodes)
                            {
                                city = new City();
                                city.CityValue = Transform.TransInt32(sonNode.Attributes["value"].Value);
                                city.CityName = sonNode.Attributes["key"].Value;
                                // AreaList starts as an empty list, so a city whose node cannot be
                                // selected still reports no areas rather than null.
                                city.AreaList = new List<Area>();

                                childAreaList = xmlDoc.SelectSingleNode("/configuration/province[@value=" + x.Attributes["value"].Value + "]"
                                                                            + "/city[@value=" + sonNode.Attributes["value"].Value + "]");
                                areaList = new List<Area>();
                                if (childAreaList != null)
                                {
                                    foreach (XmlNode childNode in childAreaList.ChildNodes)
                                    {
                                        areaList.Add(new Area { AreaValue = Transform.TransInt32(childNode.Attributes["value"].Value), AreaName = childNode.Attributes["key"].Value });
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

        /// <summary>
        /// Get XmlDocument
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static System.Xml.XmlDocument GetXmlDocument(string path)
        {
            XmlTextReader xmlReader = null;
            try
            {
                xmlReader = new System.Xml.XmlTextReader(path);
                // With no resolver set, DTDs and other external resources referenced by the file
                // are not fetched.
                xmlReader.XmlResolver = null;
                // MoveToContent skips the declaration and whitespace to reach the root element.
                // ReadOuterXml then returns the root's full markup, which is parsed into a fresh
                // document.
                xmlReader.MoveToContent();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlReader.ReadOuterXml());
                return xmlDoc;
            }
            catch (Exception ex)
            {
                // A read or parse failure is logged, and null is returned after the finally block
                // closes the reader.
                ExceptionHandler.HandleException(ex);
            }
            finally
            {
                if (xmlReader != null)
                {
                    xmlReader.Close();
                }
            }
            return null;
        }
    }
}
