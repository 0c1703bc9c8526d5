/*
 * Forwards a second layer of static cache helpers to RedisBase, most of them wrapped in their own
 * try/catch that logs through ExceptionHandler. RedisBase already catches failures inside each
 * call, so these outer handlers mainly see exceptions raised before a RedisBase method body runs,
 * such as a TypeInitializationException when RedisBase's static constructor fails; the wrapped
 * getters then return null. The Days and Hours variants turn a relative lifetime into an absolute
 * expiry from DateTime.Now before delegating. A few members call RedisBase with no handler, so
 * such errors reach their callers.
 */
using System;
using System.Collections.Generic;
using BraveRel.Comm;

namespace BraveRel.Redis
{
    public class RedisBaseHelper
    {
        /// <summary>
        /// 获取List值
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static IList<T> GetList<T>(string key)
        {
            try
            {
                // Reads a list stored by SetListT or SetT. Returns null when the read fails,
                // either inside RedisBase or here.
                return RedisBase.GetStringValueLT<T>(key);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取值，自定义类型
        /// </summary>
        public static T GetT<T>(string key) where T : class
        {
            try
            {
                return RedisBase.GetStringValueT<T>(key);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return default(T);
            }
        }

        public static object GetObj(string key)
        {
            try
            {
                // Uses the class-constrained typed getter with T fixed to object; this pairs with
                // SetObj.
                return RedisBase.GetStringValueT<object>(key);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取字符串值
        /// </summary>
        public static string GetStringValue(string key)
        {
            try
            {
                // RedisBase already returns an empty string on a failed read. Null comes back from
                // here only when the call itself throws, for example when RedisBase cannot be
                // initialized.
                return RedisBase.GetStringValue(key);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取排序次数
        /// </summary>
        public static List<string> GetSortSet(string key, int length = 10)
        {
            try
            {
                // Ascending by score, ten items by default. Passing length 0 returns the whole
                // set, by the index arithmetic in RedisBase.
                return RedisBase.GetRangeFormSortSet(key, length);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取排序次数(按score排倒序)
        /// </summary>
        public static List<string> GetSortSetDesc(string key, int length = 4)
        {
            try
            {
                // Highest scores first, four items by default.
                return RedisBase.GetRangeFormSortSetDesc(key, length);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        #region Hash类型

        /// <summary>
        /// 获取HashData,存储的类型是字符串
        /// </summary>
        /// <param name="mainkey"></param>
        /// <param name="key"></param>
        public static string GetHashData(string mainkey, string key)
        {
            try
            {
                return RedisBase.GetHashData(mainkey, key);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取HashData,存储的类型是类
        /// </summary>
        /// <param name="mainkey"></param>
        /// <param name="key"></param>
        public static T GetHashData<T>(string mainkey, string key) where T : class
        {
            try
            {
                // The class constraint lets the catch return null in place of default(T).
                return RedisBase.GetHashData<T>(mainkey, key);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取HashData集合,存储的类型是类
        /// </summary>
        /// <param name="mainkey"></param>
        public static List<T> GetHashData<T>(string mainkey) where T : class
        {
            try
            {
                // A parse failure inside RedisBase yields a partial list rather than null. Null
                // appears only when the call itself throws.
                return RedisBase.GetHashData<T>(mainkey);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取集合的值
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<string> GetAllItemsFromSet(string key)
        {
            // There is no handler here, so an exception escaping RedisBase, such as a failed
            // static initialization, reaches the caller.
            return RedisBase.GetAllItemsFromSet(key);
        }

        #endregion

        /// <summary>
        /// 为Key设置Value
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void SetT<T>(string key, T value)
        {
            try
            {
                RedisBase.SetStringValueT<T>(key, value);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 设置字符串（自定义类型）
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="time"></param>
        public static void SetDT<T>(string key, T value, DateTime time)
        {
            try
            {
                RedisBase.SetStringValueDT<T>(key, value, time);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 为Key设置Value(T应该是自定义类)，带到期时间(多少天)
        /// </summary>
        public static void SetDT_Days<T>(string key, T value, double days)
        {
            // The expiry is local time now plus days: 1.5 days gives 36 hours after the call.
            SetDT<T>(key, value, DateTime.Now.AddDays(days));
        }

        /// <summary>
        /// 为Key设置Value(T应该是自定义类)，带到期时间(多少小时)
        /// </summary>
        public static void SetDT_Hours<T>(string key, T value, double hours)
        {
            // For example, 0.25 hours expires the value 15 minutes after the call.
            SetDT<T>(key, value, DateTime.Now.AddHours(hours));
        }

        /// <summary>
        /// 为Key设置Value(object类型)
        /// </summary>
        public static void SetObj(string key, object value)
        {
            try
            {
                // Stores the value through the generic setter with T fixed to object; GetObj reads
                // it back.
                RedisBase.SetStringValueT<object>(key, value);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        ///  为Key设置Value(object类型)
        /// </summary>
        public static void SetDObj(string key, object value, DateTime time)
        {
            try
            {
                RedisBase.SetStringValueDT<object>(key, value, time);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 为Key设置Value(object类型)
        /// </summary>
        public static void SetDObj_Days(string key, object value, double days)
        {
            // A value of 2 days expires the key 48 hours after the call.
            SetDObj(key, value, DateTime.Now.AddDays(days));
        }

        /// <summary>
        /// 为Key设置Value(object类型)
        /// </summary>
        public static void SetDObj_Hours(string key, object value, double hours)
        {
            SetDObj(key, value, DateTime.Now.AddHours(hours));
        }

        /// <summary>
        /// 为Key设置Value
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void SetStringValue(string key, string value)
        {
            try
            {
                // Unlike the other wrappers, an exception reaching this level is discarded without
                // logging. Failures inside RedisBase.SetStringValue are still logged there.
                RedisBase.SetStringValue(key, value);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 设置集合
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void SetListT<T>(string key, T value)
        {
            try
            {
                // Takes the same path as SetT; the List in the name does not change how the value
                // is stored.
                RedisBase.SetStringValueT<T>(key, value);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 设置集合
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="time"></param>
        public static void SetListDT<T>(string key, T value, DateTime time)
        {
            try
            {
                // Takes the same path as SetDT, with an absolute expiry.
                RedisBase.SetStringValueDT<T>(key, value, time);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 设置集合，T应该是自定义list
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="days">多少天失效</param>
        public static void SetListDT_Days<T>(string key, T value, double days)
        {
            // days is added to the current local time; for example, 7 keeps the value for a week.
            SetListDT<T>(key, value, DateTime.Now.AddDays(days));
        }

        /// <summary>
        /// 设置集合，T应该是自定义list
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="hours">多少小时失效</param>
        public static void SetListDT_Hours<T>(string key, T value, double hours)
        {
            // For example, 24 hours gives the same expiry as one day through SetListDT_Days.
            SetListDT<T>(key, value, DateTime.Now.AddHours(hours));
        }

        /// <summary>
        /// 设置排序,默认score为1
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="score"></param>
        /// <returns></returns>
        public static void AddSortSet(string key, string value, double score = 1)
        {
            try
            {
                // With the default score of 1, every member added this way ties with the others,
                // so range reads order them by value.
                RedisBase.AddItemToSortSet(key, value, score);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 设置排序
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <param name="score"></param>
        public static void AddSortSet(string key, List<string> list, double score = 1)
        {
            try
            {
                // All values in list share one score, which is 1 unless given.
                RedisBase.AddRangeToSortSet(key, list, score);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 删除指定的Item
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static bool RemoveItemFormSortSet(string key, string value)
        {
            try
            {
                return RedisBase.RemoveItemFormSortSet(key, value);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }

            // Returns false when the item was absent, when removal failed, or when the call threw.
            return false;
        }

        /// <summary>
        /// 添加或修改HashData
        /// </summary>
        /// <param name="mainkey"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void SetHashData(string mainkey, string key, string value)
        {
            try
            {
                // The boolean from RedisBase.SetHashData is dropped, so callers cannot detect a
                // failed write here.
                RedisBase.SetHashData(mainkey, key, value);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        #region Set类型

        /// <summary>
        /// 设置指定KEY的SET值，适用于类型频繁改变的Key
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void AddSet(string key, string value)
        {
            try
            {
                // Adds without touching the key's expiry.
                RedisBase.AddItemToSet(key, value);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 添加一个集合的值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        public static void AddSet(string key, List<string> list)
        {
            try
            {
                // Goes through RedisBase's list overload with its default expDay of 10, so the
                // whole set expires ten days after this call.
                RedisBase.AddItemToSet(key, list);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }
        #endregion

        /// <summary>
        /// 移除指定ID的缓存
        /// </summary>
        public static void Remove(string key)
        {
            // There is no handler here. RedisBase.Remove logs its own failures, so only errors
            // raised before its body runs reach the caller.
            RedisBase.Remove(key);
        }

        /// <summary>
        /// 删除HashData
        /// </summary>
        public static void DeleteHashData(string mainKey, string key)
        {
            // The removal result is discarded, and there is no handler here.
            RedisBase.DeleteHashData(mainKey, key);
        }

        public static bool ContainsKey(string key)
        {
            // A false result also covers a failed lookup.
            return RedisBase.ContainsKey(key);
        }
    }
}
