/*
 * Extension methods that convert between JSON text and .NET values using Newtonsoft.Json. Each
 * string-to-value method returns null or default for a null string instead of parsing it.
 * Serialization writes dates in a fixed format unless a format string is passed.
 */
using LitJson;
using System;
using Aliyun.OSS;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BraveRel.Model;
using System.Collections.Generic;
using System.Web;
using ThoughtWorks.QRCode.Codec;
using System.Data;
using TencentCloud.Common;
using WebSocket4Net;
using NPOI.HSSF.UserModel;
using Newtonsoft.Json.Converters;

namespace BraveRel.Comm
{
    public static class Extensions
    {
        #region Json
        public static object ToJson(this string Json)
        {
            // The untyped overload returns Newtonsoft token objects such as JObject, JArray or
            // JValue, not a typed value.
            return Json == null ? null : JsonConvert.DeserializeObject(Json);
        }
        public static string ToJson(this object obj)
        {
            // Dates come out as year-month-day, then 24-hour time to the second, with no fraction
            // or offset.
            var timeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
            return JsonConvert.SerializeObject(obj, timeConverter);
        }
        public static string ToJson(this object obj,string datetimeformats)
        {
            // The caller's format string replaces the fixed one, using DateTime custom format
            // syntax.
            var timeConverter = new IsoDateTimeConverter { DateTimeFormat = datetimeformats };
            return JsonConvert.SerializeObject(obj, timeConverter);
        }
        public static T ToObject<T>(this string Json)
        {
            return Json == null ? default(T) : JsonConvert.DeserializeObject<T>(Json);
        }
        public static List<T> ToList<T>(this string Json)
        {
            return Json == null ? null : JsonConvert.DeserializeObject<List<T>>(Json);
        }
        public static DataTable ToTable(this string Json)
        {
            // Newtonsoft's DataTable conversion expects a JSON array of flat objects. Each object
            // becomes a row and its keys become columns.
            return Json == null ? null : JsonConvert.DeserializeObject<DataTable>(Json);
        }
        public static JObject ToJObject(this string Json)
        {
            // A null input gives an empty object. Every "&nbsp;" is removed before parsing,
            // including any inside string values. Text holding a JSON array makes Parse throw.
            return Json == null ? JObject.Parse("{}") : JObject.Parse(Json.Replace("&nbsp;", ""));
        }
        #endregion
    }
}
