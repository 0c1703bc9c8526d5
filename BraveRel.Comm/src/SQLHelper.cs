/*
 * Prepares stored-procedure arguments. One method strips statement separators and statement
 * keywords from caller-supplied condition text while keeping quoted values and bracketed names.
 * The other two number and serialize lists of ProcParamJSON.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using BraveRel.Model;
using Newtonsoft.Json;

namespace BraveRel.Comm
{
    /// <summary>
    /// SQL 条件帮助类：条件串关键字过滤，存储过程 JSON 参数
    /// </summary>
    public static class SQLHelper
    {
        // Statement separators and comments, and whole words that start another statement.
        private static readonly Regex SeparatorRegex = new Regex(@";|--|/\*|\*/", RegexOptions.Compiled);
        private static readonly Regex KeyWordRegex = new Regex(@"\b(exec|execute|insert|delete|update|drop|truncate|alter|create|declare|grant|revoke|shutdown|xp_\w*)\b",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// 过滤条件串（where/order by/字段列表/条件JSON）中的危险关键字。
        /// 单引号内的值与[]内的名称原样保留（值已转义），其余部分去掉 ; -- /* */ 及
        /// exec、insert、delete、update、drop 等整词（UpdateTime、IsDelete 等名称不受影响）。
        /// </summary>
        public static string whereSQLFilterKeyWord(string strWhere)
        {
            if (string.IsNullOrEmpty(strWhere))
            {
                return strWhere;
            }
            StringBuilder result = new StringBuilder(strWhere.Length);
            int i = 0;
            while (i < strWhere.Length)
            {
                char c = strWhere[i];
                // Quoted and bracketed spans are copied whole up to their closing character. A
                // doubled quote splits into adjacent spans: 'O''Brien' copies "'O'" and then
                // "'Brien'", so the value survives.
                if (c == '\'' || c == '[')
                {
                    int end = strWhere.IndexOf(c == '\'' ? '\'' : ']', i + 1);
                    if (end < 0)
                    {
                        // An unclosed quote or bracket copies the rest of the text unchanged.
                        end = strWhere.Length - 1;
                    }
                    result.Append(strWhere, i, end - i + 1);
                    i = end + 1;
                    continue;
                }
                int next = strWhere.IndexOfAny(new[] { '\'', '[' }, i);
                if (next < 0)
                {
                    next = strWhere.Length;
                }
                // Separators become spaces before keywords are removed. So "1;drop" becomes "1
                // drop" and then "1 ", and " and x=1; drop table t" becomes " and x=1   table t".
                string part = SeparatorRegex.Replace(strWhere.Substring(i, next - i), " ");
                // The \b boundaries keep names such as UpdateTime or IsDelete intact, and xp_\w*
                // removes any whole word starting with xp_.
                result.Append(KeyWordRegex.Replace(part, ""));
                i = next;
            }
            return result.ToString();
        }

        /// <summary>
        /// 存储过程条件/排序参数转为JSON字符串（[{"FieldName":..,"Value1":..,...}]），
        /// 空列表为空串（同调用处"不排序"传的 ""）
        /// </summary>
        public static string ProcParamJsonToStr(List<ProcParamJSON> list)
        {
            if (list == null || list.Count == 0)
            {
                return string.Empty;
            }
            return JsonConvert.SerializeObject(list);
        }

        /// <summary>
        /// 排序参数编号：按列表先后把序号（1起）写入 Value2，排在前面的先排序。
        /// Value1 为 asc/desc；Value3 为 ImgId 的Id串（按串中先后排序）
        /// </summary>
        public static List<ProcParamJSON> ProcParamJsonOrderIndex(List<ProcParamJSON> list)
        {
            if (list == null)
            {
                return new List<ProcParamJSON>();
            }
            // The numbers are written into the caller's objects in place, and the same list is
            // returned; index 0 gets "1".
            for (int i = 0; i < list.Count; i++)
            {
                list[i].Value2 = (i + 1).ToString();
            }
            return list;
        }
    }
}
