using Aliyun.OSS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Web.Caching;
using System.Net;
using System.IO.Compression;
using BraveRel.Model;
using GemBox.Pdf;
using System.Data;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Diagnostics;
using System.Management;
using System.Web.UI.HtmlControls;
using BraveRel.Model.Enum;
using ThoughtWorks.QRCode.Codec;
using System.Net.Mail;
using System.Threading;
using System.ComponentModel;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using System.Net.Http;
using Newtonsoft.Json;


namespace BraveRel.Comm
{
    /// <summary>
    /// Because the class is static, ConvertTo over a DataTable, Clone and ObjectToObject are
    /// extension methods and can be called on the instance, as in table.ConvertTo&lt;Order&gt;() or
    /// model.Clone().
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// 处理文件名，将非单词字符替换为下划线
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string ProcessFileName(string name)
        {
            // Every non-word character, including spaces and dots, becomes an underscore, so "a
            // b.txt" gives "a_b_txt". Null, empty or blank input gives an empty string.
            string result = string.Empty;
            List<string> filterCharacters = new List<string>();
            filterCharacters.Add("\\");
            filterCharacters.Add("/");
            filterCharacters.Add(":");
            filterCharacters.Add("*");
            filterCharacters.Add("?");
            filterCharacters.Add("\"");
            filterCharacters.Add("<");
            filterCharacters.Add(">");
            filterCharacters.Add("|");
            Regex fileReg = new Regex("[\\/:*?\"<>|]");
            // In .NET, \W is Unicode-aware, so letters of any script, including Chinese
            // characters, count as word characters and are kept. Only punctuation, symbols and
            // whitespace are replaced.
            Regex regEx = new Regex(@"\W");
            if (!string.IsNullOrEmpty(name))
            {
                // The input is trimmed before the replacement, so surrounding spaces are removed
                // rather than turned into underscores. For example " a.b " gives "a_b".
                result = regEx.Replace(name.Trim(), "_");
            }
            return result;
        }

        /// <summary>
        /// 转换成时间戳
        /// </summary>
        /// <returns></returns>
        public static string GetTimeStamp()
        {
            // Milliseconds since the Unix epoch in UTC, which is 13 digits for current dates.
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds).ToString();
        }

        /// <summary>
        /// 构造请求查询字符串，key不转义，value按指定编码进行URL转义，空的key或value会被跳过
        /// </summary>
        /// <param name="parameters">参与构造的参数</param>
        /// <param name="charset">请求使用的编码格式</param>
        /// <returns></returns>
        public static string BuildQuery(IDictionary<string, string> parameters, string charset)
        {
            var stringBuilder = new StringBuilder();

            bool isFirstTime = true;

            // Pairs are written in the dictionary's enumeration order. A SortedDictionary produces
            // key-sorted output, and a plain Dictionary produces whatever order it enumerates in.
            foreach (var requestPair in parameters)
            {
                var requestKey = requestPair.Key;
                var requestValue = requestPair.Value;

                // A pair with an empty key or an empty value is dropped entirely. The '&' is
                // written only between pairs that were kept, so there is never a leading or
                // trailing separator.
                if (!String.IsNullOrEmpty(requestKey) && !String.IsNullOrEmpty(requestValue))
                {
                    if (isFirstTime)
                    {
                        isFirstTime = false;
                    }
                    else
                    {
                        stringBuilder.Append("&");
                    }

                    // The key is appended as it is, with no URL encoding, so a key containing '&'
                    // or '=' would change how the query is split.
                    stringBuilder.Append(requestKey);
                    stringBuilder.Append("=");

                    // HttpUtility encodes a space as '+'. For example {a:"x y", b:""} gives
                    // "a=x+y". An unknown charset name makes Encoding.GetEncoding throw.
                    var requestValueAfterEncode =System.Web.HttpUtility.UrlEncode(requestValue, System.Text.Encoding.GetEncoding(charset));

                    stringBuilder.Append(requestValueAfterEncode);
                }
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// 构造签名算法中的代签名字符串，key和value不转义
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static string BuildQueryWithOutEncode(IDictionary<string, string> parameters)
        {
            // Builds the same shape of string as BuildQuery, but the value is not URL encoded. For
            // example {a:"x y", b:"1"} gives "a=x y&b=1", while BuildQuery gives "a=x+y&b=1".
            var stringBuilder = new StringBuilder();

            bool isFirstTime = true;

            foreach (var requestPair in parameters)
            {
                var requestKey = requestPair.Key;
                var requestValue = requestPair.Value;

                // The same skip rule as BuildQuery applies: a pair with an empty key or an empty
                // value contributes nothing, not even a separator.
                if (!String.IsNullOrEmpty(requestKey) && !String.IsNullOrEmpty(requestValue))
                {
                    if (isFirstTime)
                    {
                        isFirstTime = false;
                    }
                    else
                    {
                        stringBuilder.Append("&");
                    }

                    stringBuilder.Append(requestKey);
                    stringBuilder.Append("=");

                    var requestValueAfterEncode = requestValue;

                    stringBuilder.Append(requestValueAfterEncode);
                }
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// 替换查询特殊符号
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static string likeselectContent(string content)
        {
            // '[' must be escaped first, because the later steps insert '[' themselves. Run later,
            // this step would double-escape them. Example: "a_b%" gives "a[_]b[%]".
            if (content.Contains('['))
            {
                // After this step every '[' from the input reads "[[]", a one-character class that
                // holds only '['. A null content throws at the first Contains call.
                content = content.Replace("[", "[[]");
            }
            if (content.Contains('_'))
            {
                content = content.Replace("_", "[_]");
            }
            if (content.Contains('%'))
            {
                content = content.Replace("%", "[%]");
            }
            // Each special character ends up inside its own bracket pair. For example "[a]_1%"
            // becomes "[[]a]" after the first step and "[[]a][_]1[%]" at the end.
            return content;
        }

        /// <summary>
        /// 转换查询字符串
        /// </summary>
        /// <param name="pidStr">1,2,3</param>
        /// <returns>(1,2,3)</returns>
        public static string GetProductSelectIdStr(string pidStr)
        {
            // Only input with at least one comma takes the split path. The pieces are trimmed and
            // blank ones are skipped, so " 1, ,2 ," gives "(1,2)".
            if (pidStr.Contains(','))
            {
                string result = string.Empty;
                string[] splitIds = pidStr.Split(',');
                for (int i = 0; i < splitIds.Length; i++)
                {
                    if (!string.IsNullOrEmpty(splitIds[i].Trim()))
                    {

                        // The first kept piece starts the result with "("; each later piece is
                        // appended. Every piece ends with a comma, and that comma is removed after
                        // the loop.
                        if (!result.Contains('('))
                        {
                            result = "(" + splitIds[i].Trim() + ",";
                        }
                        else
                        {
                            result = result + splitIds[i].Trim() + ",";
                        }
                    }
                }
                // Removes the trailing comma before closing the bracket.
                if (!string.IsNullOrEmpty(result) && result.Length > 0)
                {
                    // If every piece was blank, as in "," or " , ", result is still empty, so this
                    // block is skipped and the method returns "" instead of "()".
                    result = result.Substring(0, result.Length - 1);
                    result += ")";
                }
                return result;
            }
            else
            {
                // Without a comma the text is wrapped as it is, with no trimming. "5" gives "(5)",
                // " 5 " gives "( 5 )" and "" gives "()". A null pidStr throws at the Contains
                // call.
                return "(" + pidStr + ")";
            }
        }

        /// <summary>
        /// url是否存在
        /// </summary>
        /// <param name="Url"></param>
        /// <returns></returns>
        public static bool IsUrlExist(string Url)
        {
            bool result = false;
            try
            {
                // A null Url throws NullReferenceException from Trim, which neither catch handles.
                // A blank Url returns false without any request being made.
                if (!string.IsNullOrWhiteSpace(Url.Trim()))
                {
                    // new Uri throws UriFormatException for a relative or malformed address, and
                    // that is turned into false. The request is a GET with the default timeout,
                    // and a timeout also surfaces as WebException.
                    var req = (HttpWebRequest)HttpWebRequest.Create(new Uri(Url));
                    // This sets a process-wide ServicePointManager setting. It affects every later
                    // HttpWebRequest, not just this one.
                    System.Net.ServicePointManager.Expect100Continue = false;
                    // Any non-success status raises WebException, so the method returns true only
                    // for a response that completes normally.
                    var resp = (HttpWebResponse)req.GetResponse();
                    // Closing the response releases its connection. Only the status is used; the
                    // body is never read.
                    resp.Close();
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch (WebException ex)
            {
                result = false;
            }
            catch (UriFormatException ex)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// datatable转实体
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="table"></param>
        /// <returns></returns>
        public static IList<T> ConvertTo<T>(this DataTable table)
        {
            // A null table gives null rather than an empty list. A table with no rows gives an
            // empty list.
            if (table == null)
            {
                return null;
            }
            // The rows are copied into a list so that the DataTable overload can reuse the
            // IList<DataRow> overload.
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRow row in table.Rows)
            {
                rows.Add(row);
            }
            return ConvertTo<T>(rows);
        }

        /// <summary>
        /// datarow[]转实体
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="rows"></param>
        /// <returns></returns>
        public static IList<T> ConvertTo<T>(IList<DataRow> rows)
        {
            // A null rows argument gives null, while an empty list gives an empty result. Each row
            // is mapped by CreateItem, so a row whose columns match no property still adds a
            // default-filled instance.
            IList<T> list = null;
            if (rows != null)
            {
                list = new List<T>();
                foreach (DataRow row in rows)
                {
                    T item = CreateItem<T>(row);
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        ///  创建泛型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="row"></param>
        /// <returns></returns>
        public static T CreateItem<T>(DataRow row)
        {
            T obj = default(T);
            if (row != null)
            {
                // Activator.CreateInstance<T> needs a public parameterless constructor on T, and
                // it throws outside the try block if T has none.
                obj = Activator.CreateInstance<T>();

                foreach (DataColumn column in row.Table.Columns)
                {
                    // The lookup is case-sensitive and goes by column name. A column with no
                    // matching property gives a null prop, and the NullReferenceException on the
                    // next lines is caught, so the column is skipped.
                    PropertyInfo prop = obj.GetType().GetProperty(column.ColumnName);
                    try
                    {
                        object value = row[column.ColumnName];
                        // String properties receive value.ToString(), so a DBNull becomes "".
                        // Non-string properties get the raw value, so DBNull into a value type
                        // fails and is skipped.
                        if (prop.PropertyType.Name == "String")
                        {
                            prop.SetValue(obj, value.ToString(), null);
                        }
                        else
                        {
                            // SetValue needs the value's type to be assignable to the property.
                            // For example an Int32 column into an Int64 property throws
                            // ArgumentException and is skipped, and so is any read-only property.
                            prop.SetValue(obj, value, null);
                        }
                    }
                    catch
                    {
                        continue;
                    }
                }
            }
            // A null row gives default(T), which is null for reference types. Columns whose values
            // could not be set leave the property at its constructor value.
            return obj;
        }


        /// <summary>
        /// 克隆一个对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static T Clone<T>(this T obj)
        {
            try
            {
                // For a null input, default(T) is returned before any serialization is tried.
                if (obj == null)
                {
                    return default(T);
                }
                // Replace makes collections built in the constructor be replaced instead of
                // appended to, so defaults are not duplicated.
                var jssetiing = new JsonSerializerSettings
                {
                    ObjectCreationHandling = ObjectCreationHandling.Replace
                };
                // The copy holds only what Json.NET serializes, by default public properties and
                // fields. Private state is not carried over, and types without a usable
                // constructor fail to deserialize.
                return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(obj), jssetiing);

            }
            catch (Exception ex)
            {
                // On any serialization failure, the same instance is returned rather than a copy,
                // so changes to the result also change the original.
                return obj;
            }
        }

        /// <summary>
        /// 获取实例准定对象属性值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        /// <param name="propertyname"></param>
        /// <returns></returns>
        public static object GetObjectPropertyValue<T>(T t, string propertyname)
        {
            // The property is found on the compile-time type T, not on the runtime type. When T is
            // object or a base type, a property that exists only on the derived type is not found,
            // and "" is returned.
            Type type = typeof(T);
            PropertyInfo property = type.GetProperty(propertyname);
            if (property == null)
            {
                // A missing property and a property holding null both give string.Empty, so a
                // caller cannot tell the two apart from the result.
                return string.Empty;
            }
            // For an instance property a null t makes GetValue throw, and that exception is not
            // caught here.
            object o = property.GetValue(t, null);
            if (o == null)
            {
                return string.Empty;
            }
            return o;
        }

        /// <summary>
        /// 对象转换
        /// </summary>
        /// <typeparam name="R"></typeparam>
        /// <param name="s"></param>
        /// <returns></returns>
        public static R ObjectToObject<R>(this object s)
        {
            // R is created before the copy begins, so it needs a public parameterless constructor,
            // and the caller always gets this instance back.
            R r = Activator.CreateInstance<R>();
            try
            {
                Type sType = s.GetType();
                Type rType = typeof(R);
                // Each source property is compared with every target property. Names must match
                // exactly and types must be identical, so an int is not copied into an int? or a
                // long.
                foreach (PropertyInfo sProperty in sType.GetProperties())
                {
                    foreach (PropertyInfo rProperty in rType.GetProperties())
                    {
                        // "Item" is the name of an indexer property. Reading it with no index
                        // arguments would throw, so it is excluded together with "Error".
                        if (rProperty.CanWrite && rProperty.Name == sProperty.Name && rProperty.PropertyType == sProperty.PropertyType && rProperty.Name != "Error" && rProperty.Name != "Item")
                        {
                            rProperty.SetValue(r, sProperty.GetValue(s, null), null);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            // If anything throws, for example GetType on a null s or a getter that fails, the
            // exception is discarded, and r keeps the properties copied before the failure.
            return r;
        }

        /// <summary>
        /// 去掉左右两边的 特殊字符
        /// </summary>
        /// <param name="val"></param>
        /// <param name="c"></param>
        /// <returns></returns>
        public static string GetString(string val, char c)
        {
            // Removes every repeat of c at both ends, for example GetString(",,a,b,", ',') gives
            // "a,b".
            return val.TrimStart(c).TrimEnd(c);
        }

        /// <summary>
        /// 判断是否是日期
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool IsDate(string str)
        {
            DateTime dtime;
            // Parsing follows the current thread culture, so a string such as "03/04/2020" can be
            // accepted under one culture and read differently or rejected under another. Null
            // input returns false.
            if (DateTime.TryParse(str, out dtime))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 截取字符串，将中间用星号补充完整
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string GetxxxxxString(string str)
        {
            // Masks everything except the first and last characters. "abcd" gives "a**d", "ab"
            // gives "a*" and "a" gives "*". A null str throws when its Length is read.
            string val = "";
            int i = str.Length;
            switch (i)
            {
                case 1:
                    val = "*";
                    break;
                case 2:
                    val = str[0] + "*";
                    break;
                case 0:
                    val = "";
                    break;
                default:
                    val = str.Substring(0, 1);
                    // For length n of at least 3, the loop adds n - 2 stars, so the result keeps
                    // the length of the input.
                    for (int j = 0; j < str.Length - 2; j++)
                    {
                        val = val + "*";
                    }
                    val = val + str.Substring(str.Length - 1, 1);
                    break;
            }
            return val;
        }

        /// <summary>
        /// 判断是否有与数组内元素相同
        /// </summary>
        /// <param name="sourceArray"></param>
        /// <param name="compareArray"></param>
        /// <returns></returns>
        public static bool RepeatCheck(string[] sourceArray, string[] compareArray)
        {
            // Null on either side gives false. Otherwise the arrays are copied to lists and the
            // list overload does the comparison.
            if (sourceArray == null || compareArray == null)
            {
                return false;
            }
            else
            {
                return RepeatCheck(sourceArray.ToList(), compareArray.ToList());
            }
        }

        /// <summary>
        /// 判断是否有与数组内元素相同
        /// </summary>
        /// <param name="sourceArray"></param>
        /// <param name="compareArray"></param>
        /// <returns></returns>
        public static bool AllRepeatCheck(string[] sourceArray, string[] compareArray)
        {
            // Null on either side gives false, as in RepeatCheck, before the arrays are copied to
            // lists for the list overload.
            if (sourceArray == null || compareArray == null)
            {
                return false;
            }
            else
            {
                return AllRepeatCheck(sourceArray.ToList(), compareArray.ToList());
            }
        }

        /// <summary>
        /// 判断是否有元素相同
        /// </summary>
        /// <param name="sourceList"></param>
        /// <param name="compareList"></param>
        /// <returns></returns>
        public static bool RepeatCheck(List<string> sourceList, List<string> compareList)
        {
            if (sourceList == null || compareList == null)
            {
                return false;
            }
            // Returns true as soon as any trimmed, non-blank item appears in both lists. For
            // example ["a ", " "] against ["b", "a"] gives true. A null element throws at Trim.
            foreach (string source in sourceList)
            {
                foreach (string compare in compareList)
                {
                    if (string.IsNullOrEmpty(source.Trim()) != true && string.IsNullOrWhiteSpace(source.Trim()) != true)
                    {
                        if (string.IsNullOrEmpty(compare.Trim()) != true && string.IsNullOrWhiteSpace(compare.Trim()) != true)
                        {
                            if (source.Trim() == compare.Trim())
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            // False also covers two empty lists and lists whose items are all blank.
            return false;
        }

        /// <summary>
        /// 判断每个元素是否存在 并且数量相同
        /// </summary>
        /// <param name="sourceList"></param>
        /// <param name="compareList"></param>
        /// <returns></returns>
        public static bool AllRepeatCheck(List<string> sourceList, List<string> compareList)
        {
            // Checks that both lists hold the same trimmed, non-blank values with the same counts,
            // ignoring order. ["a","b","a"] against ["a","a","b"] gives true, and ["a","a"]
            // against ["a"," "] gives false.
            if (sourceList == null || compareList == null)
            {
                return false;
            }
            bool isequals = false;
            string s = "", c = "";
            // This first count is used only when sourceList has no non-blank items and the loop
            // body never runs. In that case the result is true only if compareList also has none.
            long scount = 0, ccount = compareList.Count(x => !string.IsNullOrWhiteSpace(x));
            foreach (string source in sourceList)
            {
                if (!string.IsNullOrEmpty(source) && !string.IsNullOrWhiteSpace(source))
                {
                    s = source.Trim();
                    scount++;
                    isequals = false;
                    // ccount is recounted on every pass, so after the loop it holds the number of
                    // non-blank items in compareList.
                    ccount = 0;
                    foreach (string compare in compareList)
                    {
                        if (!string.IsNullOrEmpty(compare) && !string.IsNullOrWhiteSpace(compare))
                        {
                            c = compare.Trim();
                            ccount++;
                            // Equals here is ordinal and case-sensitive, so "A" and "a" are
                            // different values.
                            if (s.Equals(c))
                            {
                                isequals = true;
                            }
                        }
                    }
                    // The counts compare how often the trimmed value occurs in each list. A value
                    // that occurs twice in one list and once in the other returns false at once.
                    if (!isequals || sourceList.Count(x => x != null && x.Trim() == s) != compareList.Count(x => x != null && x.Trim() == s))
                    {
                        return false;
                    }
                }
            }
            // scount is the number of non-blank source items, and ccount is the number of
            // non-blank compare items. Equal per-value counts with unequal totals means
            // compareList holds an extra value, and that gives false.
            return scount == ccount;
        }

        /// <summary>
        /// 移除数据
        /// </summary>
        /// <param name="sourceList"></param>
        /// <param name="removeList"></param>
        public static void RemoveItem(List<string> sourceList, List<string> removeList)
        {
            // A null sourceList or removeList throws. Items of removeList that are not in
            // sourceList are ignored.
            for (int i = 0; i < removeList.Count(); i++)
            {
                // List.Remove deletes only the first occurrence, so duplicates in sourceList
                // survive unless removeList repeats them.
                sourceList.Remove(removeList[i]);
            }
        }

        /// <summary>
        /// 路由使用的分割替换
        /// </summary>
        /// <param name="strs">字符串</param>
        /// <param name="split">分隔符</param>
        /// <param name="replace">替换符号</param>
        /// <returns></returns>
        public static string ReplacesSplitString(string strs, char split, string replace)
        {
            string result = "";
            // split.ToString() always has one character, so only null or empty strs or replace
            // take the else branch, and they return strs unchanged.
            if (!String.IsNullOrEmpty(strs) && !string.IsNullOrEmpty(split.ToString()) && !string.IsNullOrEmpty(replace))
            {
                string[] strsArray = strs.Split(split);
                for (int i = 0; i < strsArray.Length; i++)
                {
                    if (!String.IsNullOrEmpty(strsArray[i]) && !String.IsNullOrWhiteSpace(strsArray[i]))
                    {
                        // A piece gets the replacement only when the piece right after it is
                        // non-blank. For example "/a/b/" with '/' and "-" splits into ["", "a",
                        // "b", ""] and gives "a-b", with no leading or trailing separator.
                        result += strsArray[i] + ((i < strsArray.Length - 1 && (!String.IsNullOrEmpty(strsArray[i + 1]) && !String.IsNullOrWhiteSpace(strsArray[i + 1]))) ? replace : "");

                    }
                }
            }
            else
            {
                result = strs;
            }
            return result;
        }

        /// <summary>
        /// 促销规则类型
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public static string GetPromotionRule(int state)
        {
            // Codes 1 and 4 share one label, and so do 3 and 6, while 2 and 5 have different
            // labels. Any code outside 1 to 6 gives an empty string.
            string result = string.Empty;

            switch (state)
            {

                case 1:
                    result = "满赠";
                    break;
                case 2:
                    result = "满降";
                    break;
                case 3:
                    result = "满折";
                    break;
                case 4:
                    result = "满赠";
                    break;
                case 5:
                    result = "满减";
                    break;
                case 6:
                    result = "满折";
                    break;
            }
            return result;
        }

        public static string GetState(int state)
        {
            // Covers codes 1 to 7. Any other code, including 0, gives an empty string.
            string result = string.Empty;
            switch (state)
            {
                case 1:
                    result = "待订单审核";
                    break;
                case 2:
                    result = "待财务审核";
                    break;
                case 3:
                    result = "待出库";
                    break;
                case 4:
                    result = "待发货";
                    break;
                case 5:
                    result = "待收货";
                    break;
                case 6:
                    result = "已完成";
                    break;
                case 7:
                    result = "已作废";
                    break;
            }
            return result;
        }

        public static string GetSecondPageActivityState(int state)
        {
            // Covers codes 0 to 2. Any other value gives an empty string.
            string result = string.Empty;
            switch (state)
            {
                case 0:
                    result = "未开始";
                    break;
                case 1:
                    result = "活动中";
                    break;
                case 2:
                    result = "已结束";
                    break;
            }
            return result;
        }


        public static string GetOrderPurchaseState(int state)
        {
            // Code 0 has its own label here, so only values outside 0 to 3 give an empty string.
            string result = string.Empty;
            switch (state)
            {
                case 0:
                    result = "不可分发";
                    break;
                case 1:
                    result = "未分发";
                    break;
                case 2:
                    result = "已分发";
                    break;
                case 3:
                    result = "部分分发";
                    break;
            }
            return result;
        }

        public static string GetOrderSource(int orderSource)
        {
            // Covers codes 1 to 13 in order. An unknown source, including 0, gives an empty
            // string.
            string result = string.Empty;
            switch (orderSource)
            {
                case 1:
                    result = "电脑订货端下单";
                    break;
                case 2:
                    result = "电脑供货端代下单";
                    break;
                case 3:
                    result = "移动订货端下单";
                    break;
                case 4:
                    result = "移动供货端代下单";
                    break;
                case 5:
                    result = "开放商城店铺下单";
                    break;
                case 6:
                    result = "电脑店铺下单";
                    break;
                case 7:
                    result = "下游生成订单";
                    break;
                case 8:
                    result = "微信小程序下单";
                    break;
                case 9:
                    result = "会员商城供货端";
                    break;
                case 10:
                    result = "会员商城订货端";
                    break;
                case 11:
                    result = "门店下单";
                    break;
                case 12:
                    result = "经销商版采购单";
                    break;
                case 13:
                    result = "终端机下单";
                    break;
            }
            return result;
        }

        public static string GetDisPaymentState(int state)
        {
            // The cases are listed out of numeric order. The order of cases in a switch has no
            // effect, so codes 0 to 4 each map to exactly one label.
            string result = string.Empty;
            switch (state)
            {
                case 3:
                    result = "发放失败";
                    break;
                case 1:
                    result = "发放中";
                    break;
                case 4:
                    result = "排队中";
                    break;
                case 2:
                    result = "发放成功";
                    break;
                case 0:
                    result = "待结算";
                    break;
            }
            return result;
        }

        public static string GetProSKUPurchaseMethod(int method)
        {
            // Covers codes 1 to 3. Any other value gives an empty string.
            string result = string.Empty;
            switch (method)
            {
                case 1:
                    result = "自主";
                    break;
                case 2:
                    result = "代买";
                    break;
                case 3:
                    result = "续费";
                    break;
            }
            return result;
        }

        public static string GetProSKUState(int method)
        {
            // Only 1 and 2 have labels here. Every other value gives an empty string.
            string result = string.Empty;
            switch (method)
            {
                case 1:
                    result = "正常";
                    break;
                case 2:
                    result = "过期";
                    break;
            }
            return result;
        }

        /// <summary>
        /// 获取返佣规则描述
        /// </summary>
        /// <param name="DistributionLevel">返佣级数：1级、2级</param>
        /// <param name="RuleDetail">规则</param>
        /// <returns></returns>
        public static string GetRuleDescriptionSelf(int DistributionLevel, string RuleDetail)
        {
            string strdesc = "";
            try
            {
                if (string.IsNullOrEmpty(RuleDetail))
                {
                    return strdesc;
                }
                // Parse errors are swallowed by the catch below and give "". Levels other than 1
                // and 2, and types other than 1 and 2, also give "".
                string[] splitrule = RuleDetail.Split(new[] { ':', ',' });
                if (splitrule.Length != 5)
                {
                    return strdesc;
                }
                var rule = new DistributionCommission();
                // Convert.ToInt32 and Convert.ToDecimal use the current culture, so a decimal
                // separator other than the culture's makes parsing throw, and the catch turns that
                // into "".
                rule.Type = Convert.ToInt32(splitrule[0]);
                rule.OrderAmount = Convert.ToDecimal(splitrule[1]);
                rule.LevelOne = Convert.ToDecimal(splitrule[2]);
                rule.LevelTwo = Convert.ToDecimal(splitrule[3]);
                //计算类型 1：按比例计算 2：按满指定金额计算
                if (rule.Type == 1)
                {
                    if (DistributionLevel == 1)
                    {
                        strdesc = string.Format("订单实付金额的{0:0.0}%,", rule.LevelOne);
                    }
                    else if (DistributionLevel == 2)
                    {
                        strdesc = string.Format("订单实付金额的{0:0.0}%,", rule.LevelTwo);
                    }
                }
                else if (rule.Type == 2)
                {
                    if (DistributionLevel == 1)
                    {
                        // With "2:100,10,5,0" and level 1, the amounts are formatted to two
                        // places, as "100.00" and "10.00". Level 2 uses the fourth part and gives
                        // "5.00" instead.
                        strdesc = string.Format("订单实付金额每满￥{0:0.00},返佣￥{1:0.00}", rule.OrderAmount, rule.LevelOne);
                    }
                    else if (DistributionLevel == 2)
                    {
                        strdesc = string.Format("订单实付金额每满￥{0:0.00},返佣￥{1:0.00}", rule.OrderAmount, rule.LevelTwo);
                    }
                }
            }
            catch
            {

            }
            return strdesc;
        }

        public static string GetPaymentState(int state)
        {
            // Codes 1 to 3 are mapped. Any other code gives an empty string.
            string result = string.Empty;
            switch (state)
            {
                case 1:
                    result = "待付款";
                    break;
                case 2:
                    result = "部分付款";
                    break;
                case 3:
                    result = "已付款";
                    break;
            }
            return result;
        }

        public static string GetProceeState(int state)
        {
            // Covers codes 1 to 4. Any other value gives an empty string.
            string result = string.Empty;
            switch (state)
            {

                case 1:
                    result = "待确认";
                    break;
                case 2:
                    result = "已收款";
                    break;
                case 3:
                    result = "已取消";
                    break;
                case 4:
                    result = "已作废";
                    break;
            }
            return result;
        }

        public static string GetProceedsInfo(int state)
        {
            // Codes 0 to 6 are all mapped, though not in numeric order. Anything else gives an
            // empty string.
            string result = string.Empty;
            switch (state)
            {
                case 0:
                    // Code 0 returns a single space, not an empty string, unlike unknown codes.
                    result = " ";
                    break;
                case 1:
                    result = "充值";
                    break;
                case 3:
                    result = "订单付款";
                    break;
                case 4:
                    result = "其他付款";
                    break;
                case 2:
                    result = "其他充值";
                    break;
                case 6:
                    result = "退款";
                    break;
                case 5:
                    result = "返点";
                    break;
            }
            return result;
        }

        public static string GetPaymentType(int state)
        {
            // Codes 3 and 4 appear in swapped order, which does not change the result. Values
            // outside 1 to 5 give an empty string.
            string result = string.Empty;
            switch (state)
            {

                case 1:
                    result = "线下转账";
                    break;
                case 2:
                    result = "预存款余额支付";
                    break;
                case 4:
                    result = "支付宝付款";
                    break;
                case 3:
                    result = "微信支付";
                    break;
                case 5:
                    result = "易宝支付";
                    break;

            }
            return result;
        }

        public static string LogisticsDeliverGoodsState(int state)
        {
            // Covers codes 1 to 4. Any other code gives an empty string.
            string result = string.Empty;
            switch (state)
            {
                case 1:
                    result = "待出库";
                    break;
                case 2:
                    result = "待发货";
                    break;
                case 3:
                    result = "待收货";
                    break;
                case 4:
                    result = "已收货";
                    break;
            }
            return result;
        }

        /// <summary>
        /// 订单的随机数生成
        /// </summary>
        /// <returns></returns>
        public static string RandomCode(int len)
        {
            // A len of 9 or less is kept, while 10 or more falls back to 5. A zero or negative len
            // skips the loop and gives an empty string.
            if (len > 9)
                len = 5;//如果长度超过最大长度9，则将长度设置为5
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            // A new Random seeded from the clock is created per call, so calls in quick succession
            // can return the same code.
            Random rd = new Random();
            try
            {
                while (list.Count < len)
                {
                    // Next(0, 9) returns 0 to 8, so only nine distinct digits exist. With len 9
                    // the result is an ordering of all of them. A repeated digit is drawn again,
                    // so no digit appears twice, and a leading 0 is possible.
                    int num = rd.Next(0, 9);
                    // ArrayList.Contains compares with Equals, so boxed ints with the same value
                    // count as duplicates.
                    if (!list.Contains(num))
                    {
                        list.Add(num);
                    }
                }
            }
            catch
            {
                return "";
            }
            // string.Join over the boxed ints writes each digit with no separator. For example [3,
            // 0, 7] gives "307".
            return string.Join("", list.ToArray());
        }

        /// <summary>
        /// 订单的随机数生成
        /// </summary>
        /// <returns></returns>
        public static string RandomLetterCode(int len)
        {
            // A new clock-seeded Random is created on each call, as in RandomCode, so two calls
            // made close together can return the same code.
            Random rd = new Random();
            char[] chars = new char[]
            { 'A','B','C','D','E','F','G','H','I','J','K','L','M','N','O','P','Q','R','S','T','U','V','W','X','Y','Z'};

            string code = "";//生成的验证码
            for (int i = 0; i < len; i++)//生成len位验证码
            {
                // Next(26) returns 0 to 25, so every uppercase letter A to Z can appear, and
                // letters may repeat. A len of zero or less gives "".
                code += chars[rd.Next(chars.Length)].ToString();//数组中随机出来的字符
            }
            return code;
        }

        /// <summary>
        /// 完整地址
        /// </summary>
        /// <param name="province"></param>
        /// <param name="city"></param>
        /// <param name="area"></param>
        /// <param name="address"></param>
        /// <returns></returns>
        public static string GetCompleteAddress(string province, string city, string area, string address)
        {
            // Each non-empty code is passed with its level to ConfigHelper.GetRegionName, and the
            // results are joined with no separator. The free-text address follows. An empty part
            // is left out without leaving a gap.
            string shipAddress = string.Empty;
            if (!string.IsNullOrEmpty(province))
            {
                shipAddress += ConfigHelper.GetRegionName("province", province);
            }
            if (!string.IsNullOrEmpty(city))
            {
                shipAddress += ConfigHelper.GetRegionName("city", city);
            }
            if (!string.IsNullOrEmpty(area))
            {
                shipAddress += ConfigHelper.GetRegionName("area", area);
            }
            if (!string.IsNullOrEmpty(address))
            {
                shipAddress += address;
            }
            return shipAddress;
        }

        public static string GetPriceType(int type)
        {
            // Types 1 to 4 are mapped. Any other value gives an empty string.
            string result = string.Empty;
            switch (type)
            {

                case 1:
                    result = "市场价";
                    break;
                case 2:
                    result = "成本价";
                    break;
                case 3:
                    result = "级别价";
                    break;
                case 4:
                    result = "指定价";
                    break;
            }
            return result;
        }

        public static string GetOrderTemplateCategory(int type)
        {
            // Covers categories 1 to 5. Any other value gives an empty string.
            string result = string.Empty;
            switch (type)
            {

                case 1:
                    result = "订货单";
                    break;
                case 2:
                    result = "出库单";
                    break;
                case 3:
                    result = "发货单";
                    break;
                case 4:
                    result = "盘点单";
                    break;
                case 5:
                    result = "订单二维表";
                    break;
            }
            return result;
        }

        public static string GetPresState(int state)
        {
            // Codes 0 to 4 are all mapped, listed out of numeric order. Any other value gives an
            // empty string.
            string result = string.Empty;
            switch (state)
            {

                case 1:
                    result = "活动中";
                    break;
                case 0:
                    result = "未开始";
                    break;
                case 2:
                    result = "已结束";
                    break;
                case 4:
                    result = "已作废";
                    break;
                case 3:
                    result = "暂停";
                    break;
            }
            return result;
        }



        public static string GetActivityState(int state)
        {
            // Unlike GetPresState, 0 is not mapped here, so only codes 1 to 4 give a label.
            string result = string.Empty;
            switch (state)
            {

                case 1:
                    result = "促销中";
                    break;
                case 2:
                    result = "未开始";
                    break;
                case 3:
                    result = "过期";
                    break;
                case 4:
                    result = "作废";
                    break;
            }
            return result;
        }

        /// <summary>
        /// 微信小程序支付申请言状态字典
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public static string GetWxSamllPaySate(int state)
        {
            string result = string.Empty;
            switch (state)
            {
                // -1 is a valid code in this lookup. Codes outside -1 to 4 give an empty string.
                case -1:
                    result = "待付款";
                    break;
                case 0:
                    result = "待审核";
                    break;
                case 1:
                    result = "待开通";
                    break;
                case 2:
                    result = "不通过";
                    break;
                case 3:
                    result = "已开通";
                    break;
                case 4:
                    result = "已过期";
                    break;
            }
            return result;
        }

        /// <summary>
        /// 微信小程序支付签约类型
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public static string GetWxSamllPaySignedSate(int state)
        {
            string result = string.Empty;
            switch (state)
            {
                // Only 0 and 1 have labels. Any other value gives an empty string.
                case 0:
                    result = "新签";
                    break;
                case 1:
                    result = "续签";
                    break;
            }
            return result;
        }

        /// <summary>
        /// 微信小程序支付结算单状态
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public static string GetWxSamllPaySettlementState(int state)
        {
            string result = string.Empty;
            switch (state)
            {
                // Codes 0 to 3 are mapped. Any other value gives an empty string.
                case 0:
                    result = "待结算";
                    break;
                case 1:
                    result = "待确认";
                    break;
                case 2:
                    result = "已确认";
                    break;
                case 3:
                    result = "已收款";
                    break;
            }
            return result;
        }

        /// <summary>
        /// 根据值获取分页列表显示数量
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetPageSizeEnumDescirpton(int type)
        {
            var result = string.Empty;
            try
            {
                foreach (var item in Enum.GetValues(typeof(BraveRel.Model.Enum.PageSize)))
                {
                    // Enum values are matched by their numeric value, so a type that is not a
                    // member of PageSize leaves the result as "".
                    if (Convert.ToInt32(item) == type)
                    {
                        var objAttrs = item.GetType().GetField(item.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), true);
                        // A matching member without a DescriptionAttribute does not break the
                        // loop. If no later member matches, the result stays "".
                        if (objAttrs != null && objAttrs.Length > 0)
                        {
                            result = (objAttrs[0] as DescriptionAttribute).Description;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A reflection failure returns null, unlike the no-match case, which returns an
                // empty string. Callers may need to check for both.
                return null;
            }

            return result;
        }

        /// <summary>
        /// 获取域名
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string GetUrlDomain(Uri url)
        {
            try
            {
                Regex reg = new Regex(@"(http|https)://(www.)?(\w+(\.)?)+");
                string strDomain = reg.Match(url.ToString()).Value;
                if (strDomain.Contains("http://") || strDomain.Contains("https://"))
                {
                    return strDomain;
                }
                // The fallback always uses https, whatever scheme the Uri had.
                return "https://" + url.Host;
            }
            catch (Exception ex)
            {
                // The catch reads url.Host again, so a null url throws from here instead of
                // returning a value.
                return "https://" + url.Host;
            }

        }

        /// <summary>
        /// 设置URL
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string GetUrl(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return string.Empty;
            }

            bool canGo = false;
            try
            {
                string strRegex = @"^http(s)?://([\w-]+\.)+[\w-]+(/[\w- ./?%&=]*)?$";
                canGo = Regex.IsMatch(url, strRegex);
            }
            catch (Exception ex)
            {
                canGo = false;
            }

            if (canGo)
            {
                return url;
            }
            return "http://" + url;
        }

        /// <summary>
        /// 字符串转unicode
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string StringToUnicode(string source)
        {
            // Encoding.Unicode is UTF-16 little-endian, so each character becomes two bytes with
            // the low byte first. That is why the loop writes bytes[i + 1] before bytes[i].
            byte[] bytes = Encoding.Unicode.GetBytes(source);
            var stringBuilder = new StringBuilder();
            for (int i = 0; i < bytes.Length; i += 2)
            {
                stringBuilder.AppendFormat("\\u{0}{1}", bytes[i + 1].ToString("x").PadLeft(2, '0'), bytes[i].ToString("x").PadLeft(2, '0'));
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// unicode转string
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string UnicodeToString(string source)
        {
            return new Regex(@"\\u([0-9A-F]{4})", RegexOptions.IgnoreCase | RegexOptions.Compiled).Replace(
                source, x => string.Empty + Convert.ToChar(Convert.ToUInt16(x.Result("$1"), 16)));
        }

        /// <summary>
        /// 验证是否符合手机号段验证
        /// </summary>
        /// <param name="str_handset"></param>
        /// <returns></returns>
        public static bool IsHandset(string str_handset)
        {
            // The pattern is anchored only at the end. Any string ending in a matching 11-digit
            // number passes, for example one with a leading +86.
            return System.Text.RegularExpressions.Regex.IsMatch(str_handset, @"(13[0-9]|14[579]|15[0-3,5-9]|16[2567]|17[01235678]|18[0-9]|19[135689])\d{8}$");
        }

        /// <summary>
        /// 是否为香港手机
        /// </summary>
        /// <param name="str_handset"></param>
        /// <returns></returns>
        public static bool IsHkHandset(string str_handset)
        {
            // Requires the 00852 prefix followed by eight digits starting with 5, 6, 8 or 9.
            return System.Text.RegularExpressions.Regex.IsMatch(str_handset, @"^00852[5689]\d{7}$");
        }

        /// <summary>
        /// 去掉特殊字符
        /// </summary>
        /// <param name="hexData"></param>
        /// <returns></returns>
        public static string RemoveSpecialCharacter(string hexData)
        {
            // Removes spaces and the listed ASCII and full-width punctuation. Null input throws.
            return Regex.Replace(hexData, @"[ \[ \] \^ \-_*×――(^)$%~!@#$…&%￥—+=<>《》!！??？:：•`·、。，；,.;\""‘’“”-]", "");
        }

        /// <summary>
        /// 是否url
        /// </summary>
        /// <param name="str_url"></param>
        /// <returns></returns>
        public static bool IsUrl(string str_url)
        {
            // Requires an http or https scheme. A port or a '#' fragment makes the match fail.
            Regex objExp = new Regex(@"^(http://|https://)([\w-]+\.)+[\w-]+(/[\w- ./?%&=]*)?$");
            // A null str_url makes IsMatch throw ArgumentNullException.
            return objExp.IsMatch(str_url);
        }

        /// <summary>
        /// 根据编码获取名称
        /// </summary>
        /// <param name="strProvinceCode">省编码</param>
        /// <returns></returns>
        public static string GetProvinceName(string strProvinceCode)
        {
            // "0" is treated as no selection. The region collection maps name keys to code values,
            // so it is searched by value and the key is returned.
            if (!string.IsNullOrEmpty(strProvinceCode) && strProvinceCode != "0")
            {
                // The region list is fetched anew on each call and scanned in order, so the first
                // name whose value equals the code is returned.
                var coll = ConfigHelper.GetRegionList("province", null, null);
                for (int i = 0; i < coll.Count; i++)
                {
                    if (coll.Get(i) == strProvinceCode)
                    {
                        return coll.GetKey(i);
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 根据编码获取地区名称
        /// </summary>
        /// <param name="strProvinceCode">省编码</param>
        /// <param name="strCityCode">市编码</param>
        /// <returns></returns>
        public static string GetCityName(string strProvinceCode, string strCityCode)
        {
            List<City> selCity = new List<City>();
            // A code of "0" at either level counts as no selection and gives an empty string. The
            // city list is taken for the given province, so the same city code under another
            // province is not found.
            if (!string.IsNullOrEmpty(strProvinceCode) && !string.IsNullOrEmpty(strCityCode) && strProvinceCode != "0" && strCityCode != "0")
            {
                var coll = ConfigHelper.GetRegionList("city", strProvinceCode);
                for (int i = 0; i < coll.Count; i++)
                {
                    if (coll.Get(i) == strCityCode)
                    {
                        return coll.GetKey(i);
                    }
                }
            }

            return string.Empty;
        }

        //确保获取数据为随机最小值
        public static void SleepTime(int number)
        {
            // Sleeps between 100 ms and number - 1 ms, or 100 to 499 ms when number is 0.
            // Next(100, number) throws for a number from 1 to 99, and the calling thread is
            // blocked while it sleeps.
            if (number == 0)
            {
                number = 500;
            }
            System.Threading.Thread.Sleep(new Random().Next(100, number));
        }

        /// <summary>
        /// 验证字符串是否为数字 检查不为小数
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool IsNumeric(string str)
        {
            // Accepts ASCII digits plus at most one '.', in any position. "12.5", ".5" and "5."
            // give true. ".", "", "1.2.3", "-1" and " 1" give false, and a null str throws.
            char[] arr = new char[str.Length];
            arr = str.ToCharArray();
            for (int i = 0; i < str.Length; i++)
            {
                if (arr[i] < 48 || arr[i] > 57)
                {
                    // IndexOf finds the first dot, so any second dot is at a different index and
                    // returns false. A character that is neither a digit nor a dot fails the first
                    // test.
                    if (arr[i] != '.' || str.IndexOf('.') != i)
                        return false;
                }

            }
            // Trimming the dots rejects input made only of a dot, and the empty string has no
            // characters left either.
            return str.Trim('.').Length > 0;
        }

        /// <summary>
        /// 根据编码获取区县名称
        /// </summary>
        /// <param name="strProvinceCode">省编码</param>
        /// <param name="strCityCode">市编码</param>
        /// <param name="strAreaCode">区县编码</param>
        /// <returns></returns>
        public static string GetAreaName(string strProvinceCode, string strCityCode, string strAreaCode)
        {
            List<Area> selCity = new List<Area>();
            // The area name is looked up in the list for the given province and city, with the
            // same search by value as GetProvinceName.
            if (!string.IsNullOrEmpty(strProvinceCode) && !string.IsNullOrEmpty(strCityCode) && !string.IsNullOrEmpty(strAreaCode) && strProvinceCode != "0" && strAreaCode != "0" && strAreaCode != "0")
            {
                var coll = ConfigHelper.GetRegionList("area", strProvinceCode, strCityCode);
                for (int i = 0; i < coll.Count; i++)
                {
                    if (coll.Get(i) == strAreaCode)
                    {
                        return coll.GetKey(i);
                    }
                }

            }
            return string.Empty;
        }

        /// <summary>
        /// 大数量文本处理
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public static string GetBigNumberText(decimal d)
        {
            if (d < 10000)
            {
                return d.ToString();
            }
            else
            {
                // Values of 10000 or more are rounded up to the next thousand and shown in units
                // of ten thousand with one decimal. 12345 gives ceil(12.345) = 13, then 1.3, so
                // "1.3W". 10000 gives "1W".
                return (Math.Ceiling(d / 1000) / 10).ToString() + "W";
            }
        }

        /// <summary>
        /// 获取url中的一级域名
        /// </summary>
        /// <returns></returns>
        public static string GetUrlDomain()
        {
            string strDomain = "";
            try
            {
                strDomain = System.Web.HttpContext.Current.Request.Url.Host;
            }
            catch
            {

            }
            return strDomain;
        }

        /// <summary>
        ///  获取url中的二级域名
        /// </summary>
        /// <returns></returns>
        public static string GetUrlLevelDomain()
        {
            string strDomain = "";

            // With exactly three labels and a first label other than "www", the first label is
            // returned, so "shop.a.com" gives "shop". A non-empty nginx host always takes
            // precedence.
            string[] strArray = GetUrlDomain().Split('.');
            // Outside a request GetUrlDomain gives "", which splits into a single element. In that
            // case only a non-empty nginx host can produce a result.
            string nginxHost = NginxDomain.GetNginxHost("Comm");
            if ((strArray.Length == 3 && strArray[0] != "www") || !string.IsNullOrEmpty(nginxHost))
            {
                strDomain = string.IsNullOrEmpty(nginxHost) ? strArray[0] : nginxHost;
            }

            return strDomain;
        }

        /// <summary>
        /// 当前Url Controllers名
        /// </summary>
        /// <returns></returns>
        public static string GetControllersName()
        {
            string url = "";
            try
            {
                var request = System.Web.HttpContext.Current.Request;
                // Outside a request the exception is caught, and the method returns "".
                url = request != null ? request.RawUrl : "";
                // First path segment of RawUrl, so "/Order/List?id=1" gives "Order". With only one
                // segment the query stays attached: "/Order?x=1" gives "Order?x=1".
                url = url.Split('/').Length > 1 ? url.Split('/')[1] : "";
            }
            catch
            {
            }
            return url;
        }

        /// <summary>
        /// 获取ActionName
        /// </summary>
        /// <returns></returns>
        public static string GetActionName()
        {
            string result = "";
            try
            {
                // Frame 1 is the method that called GetActionName. ToString gives its signature,
                // such as "Void Save(Int32)", not a route action name.
                MethodBase method = new StackTrace(true).GetFrame(1).GetMethod();
                // With no caller frame, GetFrame(1) returns null and GetMethod throws. The catch
                // then leaves the result as "".
                result = method != null ? method.ToString() : "";
            }
            catch
            {

            }
            return result;
        }

        public static string GetPositionName()
        {
            string result = "";
            try
            {
                var request = System.Web.HttpContext.Current.Request;
                // RawUrl keeps the path and the query string, such as "/Order/List?id=1". Outside
                // a request "" is returned.
                result = request != null ? request.RawUrl : "";
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// 批量操作返回结果
        /// </summary>
        /// <param name="resultList">操作结果</param>
        /// <param name="messageList">操作信息</param>
        /// <param name="actionName">操作名称</param>
        /// <returns></returns>
        public static ReturnData BathAction(List<bool> resultList, List<string> messageList, string actionName)
        {
            var returndata = new ReturnData();
            int successcount = 0;
            StringBuilder noresult = new StringBuilder();

            // messageList must have an entry at each index where resultList is false, or the
            // indexer throws ArgumentOutOfRangeException. Messages for successes are not read.
            for (int i = 0; i < resultList.Count(); i++)
            {
                if (resultList[i])
                {
                    successcount++;
                }
                else
                {
                    if (resultList.Count() > 1)
                    {
                        // With more than one result, each failure message gets a "<br />" in
                        // front. For example [true, false, true] with "x" as the second message
                        // and the action "删除" gives "部分删除成功<br /><br />x".
                        noresult.AppendFormat("<br />{0}", messageList[i]);
                    }
                    else
                    {
                        noresult.Append(messageList[i]);
                    }
                }
            }
            if (successcount == resultList.Count())
            {
                returndata.Result = true;
                returndata.Message = string.Format("{0}成功", actionName);

            }
            // An empty resultList matches both this check and the all-success check above. Because
            // this one runs later, the result becomes false with the message actionName + "失败".
            if (successcount == 0)
            {
                returndata.Result = false;
                if (resultList.Count() > 1)
                {
                    // When every one of several results failed, every message is listed. Two
                    // failures "a" and "b" give "删除失败<br /><br />a<br />b".
                    returndata.Message = string.Format("{0}失败<br />{1}", actionName, noresult.ToString());
                }
                else
                {
                    // Adds the "，" separator only when there is a failure message to follow it.
                    var msg = noresult.ToString() == new StringBuilder().ToString() ? string.Empty : "，" + noresult.ToString();
                    returndata.Message = string.Format("{0}失败{1}", actionName, msg);
                }
            }
            // A partial success still sets Result to true, so callers have to read Message to
            // learn about the failures.
            if (successcount > 0 && successcount < resultList.Count())
            {
                returndata.Result = true;
                returndata.Message = string.Format("部分{0}成功<br />{1}", actionName, noresult.ToString());

            }
            return returndata;
        }

        /// <summary>
        /// base64编码
        /// </summary>
        /// <param name="encode"></param>
        /// <param name="strContent"></param>
        /// <returns></returns>
        public static string ToBase64String(Encoding encode, string strContent)
        {
            try
            {
                // A null strContent makes GetBytes throw, and the catch turns that into "". A null
                // encode is handled the same way.
                return Convert.ToBase64String(encode.GetBytes(strContent));
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// base64编码
        /// </summary>
        /// <param name="strContent"></param>
        /// <returns></returns>
        public static string ToBase64String(string strContent)
        {
            // Encoding.Default is the machine's ANSI code page, so text round-trips reliably only
            // with the same code page. Null or invalid input gives "" instead of throwing.
            return ToBase64String(Encoding.Default, strContent);
        }

        /// <summary>
        /// base64解密
        /// </summary>
        /// <param name="encode"></param>
        /// <param name="baseContent"></param>
        /// <returns></returns>
        public static string FromBase64String(Encoding encode, string baseContent)
        {
            try
            {
                // Input that is not valid Base64, including null, throws inside the try, and the
                // method returns "". Bytes that are invalid for the encoding are decoded with
                // replacement characters rather than rejected.
                byte[] bytes = Convert.FromBase64String(baseContent);
                return encode.GetString(bytes);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// base64解密
        /// </summary>
        /// <param name="baseContent"></param>
        /// <returns></returns>
        public static string FromBase64String(string baseContent)
        {
            // Uses the same Encoding.Default as the one-argument ToBase64String, so the two
            // reverse each other on the same machine.
            return FromBase64String(Encoding.Default, baseContent);
        }

        /// <summary>
        /// 获取频率限制对应的Url
        /// </summary>
        /// <returns></returns>
        public static List<RequestLimitModel> GetLimitRoute()
        {
            List<RequestLimitModel> result = new List<RequestLimitModel>();
            try
            {
                // Reads RequestLimit.xml under the application base directory on every call. Each
                // row needs url, rate and unit columns, and 10 is passed as the fallback rate.
                var dtRequestLimit = XmlHelper.Xml2DataTable(AppDomain.CurrentDomain.BaseDirectory + "WebConfiguration\\Configuration\\RequestLimit.xml");
                // A row without a url, rate or unit column makes the indexer throw
                // ArgumentException. The catch then returns only the rows read before that row.
                foreach (DataRow item in dtRequestLimit.Rows)
                {
                    var limitRoute = new RequestLimitModel
                    {
                        Url = item["url"].ToString(),
                        Rate = Transform.TransInt32(item["rate"].ToString(), 10),
                        Unit = item["unit"].ToString()
                    };
                    result.Add(limitRoute);
                }
                // Logs the number of configured routes on every call through the exception
                // handler.
                ExceptionHandler.HandleException($"RequestLimit配置数量{result.Count}", "Test");
            }
            catch (Exception ex)
            {
                // If the file or a row fails, the error is logged and the routes read so far are
                // returned.
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }
    }
}
