/*
 * Wraps a ServiceStack Redis client in static helpers for strings, typed values, lists, sorted
 * sets, hashes and sets. Each helper opens a fresh RedisClient through NewClient, which is built
 * from the four ConfigHelper settings. It runs its commands inside a using block, so the
 * connection is closed afterwards. On an exception it logs through ExceptionHandler and, where it
 * returns something, hands back a neutral value such as false, an empty string, null or an empty
 * list. A separate PooledRedisClientManager is built in the static constructor or replaced by the
 * instance constructor, and it is shared by every caller of GetRedisClient.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServiceStack.Redis;
using BraveRel.Comm;

namespace BraveRel.Redis
{
    /// <summary>
    /// Instances hold no client of their own. The only instance members are the constructor, which
    /// swaps the shared pool, and Dispose.
    /// </summary>
    public class RedisBase : IDisposable
    {
        #region 获取连接池

        /// <summary>
        /// Builds a standalone client that is not pooled. The account and password are joined with
        /// a colon and handed to RedisClient as its password argument, so account "u" with password
        /// "p" gives "u:p".
        /// </summary>
        private static RedisClient CreateManager(string host, string port, string account, string password)
        {
            var accountStr = string.Format("{0}:{1}", account, password);
            // TransInt32 comes from BraveRel.Comm, so what a non-numeric port turns into is decided
            // there.
            return new RedisClient(host, port.TransInt32(), accountStr);
        }
        /// <summary>
        /// Each access reads the four settings again and opens a new connection. The caller owns
        /// the client and must dispose it; every helper below does this with a using block.
        /// </summary>
        private static RedisClient NewClient
        {
            get { return CreateManager(ConfigHelper.RedisHosts, ConfigHelper.RedisPort, ConfigHelper.RedisAccount, ConfigHelper.RedisPassword); }
        }

        /// <summary>
        /// Takes a client from the shared pool. The static helpers below all use NewClient
        /// instead.
        /// </summary>
        private static RedisClient PooledClient
        {
            get { return GetRedisClient(); }
        }

        #endregion

        /// <summary>
        /// Shared by all callers of GetRedisClient. The public setter and the instance constructor
        /// can replace it at any time, and GetRedisClient rebuilds it if it has been set to null.
        /// </summary>
        public static PooledRedisClientManager PooledClientManager { get; set; }

        /// <summary>
        /// Runs once, before the first use of any static member. If reading the settings throws
        /// here, the runtime raises TypeInitializationException for this access and for every later
        /// access to RedisBase.
        /// </summary>
        static RedisBase()
        {
            // The format puts credentials before the host: host "h", port "7000", account "u" and
            // password "p" produce "u:p@h:7000".
            string strClient = string.Format("{2}:{3}@{0}:{1}", ConfigHelper.RedisHosts, ConfigHelper.RedisPort, ConfigHelper.RedisAccount, ConfigHelper.RedisPassword);
            PooledClientManager = new PooledRedisClientManager(strClient);
            // No exception exists at this point. The call passes an initialization message and the
            // "redis" category to the handler.
            ExceptionHandler.HandleException("PooledRedis初始化", "redis");
        }

        /// <summary>
        /// Replaces the static pool for every caller, not only for this instance, so constructing a
        /// RedisBase redirects all later GetRedisClient calls to poolManager.
        /// </summary>
        public RedisBase(PooledRedisClientManager poolManager)
        {
            PooledClientManager = poolManager;
        }

        /// <summary>
        /// 获取Redis连接
        /// </summary>
        /// <param name="isReadOnly">只读权限</param>
        /// <returns></returns>
        public static RedisClient GetRedisClient(bool isReadOnly = false)
        {
            RedisClient redisClient = null;
            // Reached only when the pool has been set to null through the public setter or the
            // instance constructor. The manager is then rebuilt from the current settings with the
            // same connection string format as the static constructor.
            if (PooledClientManager == null)
            {
                string strClient = string.Format("{2}:{3}@{0}:{1}", ConfigHelper.RedisHosts, ConfigHelper.RedisPort, ConfigHelper.RedisAccount, ConfigHelper.RedisPassword);
                PooledClientManager = new PooledRedisClientManager(strClient);
                // This logs that the pool was rebuilt under the "redis" category; no exception
                // object is involved.
                ExceptionHandler.HandleException("PooledRedis为空，重新生成", "redis");
            }

            if (!isReadOnly)
            {
                // The as cast yields null rather than throwing if the pool hands out a client of
                // another type. The caller owns the returned client, and disposing it releases it
                // back to the pool.
                redisClient = PooledClientManager.GetClient() as RedisClient;
            }
            else
            {
                // The manager is built from a single connection string, so its read-only host list
                // is that same host.
                redisClient = PooledClientManager.GetReadOnlyClient() as RedisClient;
            }

            return redisClient;
        }


        #region 通用

        public static bool ContainsKey(string key)
        {
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    return client.ContainsKey(key);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            // A false result means either that the key is absent or that the lookup failed; the
            // two cases are not told apart.
            return false;
        }

        /// <summary>
        /// 删除key
        /// </summary>
        /// <returns></returns>
        public static void Remove(string key)
        {
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    // An error is raised only for a key that exists and whose deletion reports
                    // failure; a missing key counts as already removed. The exception is caught
                    // just below and logged, so nothing reaches the caller.
                    if (client.ContainsKey(key) && !client.Remove(key))
                    {
                        throw new Exception(string.Format("Remove,key={0}", key));
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 删除key，不抛异常，只记录error
        /// </summary>
        /// <returns></returns>
        public static void RollbackRemove(string key)
        {
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    // Uses the same check as Remove, but the failure is logged directly instead of
                    // being thrown and caught. Either way nothing propagates to the caller.
                    if (client.ContainsKey(key) && !client.Remove(key))
                    {
                        ExceptionHandler.HandleException(new Exception(string.Format("redis移除失败,key={0}", key)));
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 设置key到期时间
        /// </summary>
        /// <param name="key"></param>
        /// <param name="datetime"></param>
        /// <returns></returns>
        public static bool ExpireAt(string key, DateTime datetime)
        {
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    // Returns the client's result for setting an absolute expiry. False is also
                    // returned when the call throws.
                    return client.ExpireEntryAt(key, datetime);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return false;
        }

        /// <summary>
        /// 设置key到期时间
        /// </summary>
        /// <param name="key"></param>
        /// <param name="timeSpan"></param>
        /// <returns></returns>
        public static bool ExpireIn(string key, TimeSpan timeSpan)
        {
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    // Same as ExpireAt but with a relative duration; for example,
                    // TimeSpan.FromMinutes(5) expires the key five minutes from now.
                    return client.ExpireEntryIn(key, timeSpan);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return false;
        }

        /// <summary>
        /// 为一个key设置它的值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void SetStringValue(string key, string value)
        {
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    // When Set reports failure, an existing key is deleted so the old value is not
                    // left in place. If "a" held "old" and writing "new" fails, "a" ends up
                    // missing rather than stale. Only a failed delete is logged, and that message
                    // includes both key and value.
                    if (!client.Set(key, value))
                    {
                        if (client.ContainsKey(key))
                        {
                            if (!client.Remove(key))
                            {
                                ExceptionHandler.HandleException(new Exception(string.Format("SetStringValue,{0}=>{1}", key, value)));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 为一个key设置它的值，带过期时间
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="exp"></param>
        public static void SetStringValueD(string key, string value, DateTime exp)
        {
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    // Applies the same recovery as SetStringValue with an absolute expiry. On a
                    // failed write the key is deleted rather than left with its previous value and
                    // expiry.
                    if (!client.Set(key, value, exp))
                    {
                        if (client.ContainsKey(key))
                        {
                            if (!client.Remove(key))
                            {
                                ExceptionHandler.HandleException(new Exception(string.Format("SetStringValueD,{0}=>{1}", key, value)));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 获取一个key的值
        /// </summary>
        /// <param name="key">Id</param>
        /// <returns></returns>
        public static string GetStringValue(string key)
        {
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    // On failure the result is an empty string, the same value a stored empty
                    // string gives.
                    return client.GetValue(key);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return "";
            }
        }

        /// <summary>
        /// 为一个key设置它的值(泛型类，T 类型只能传自定义类的class)
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void SetStringValueT<T>(string key, T value)
        {
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    // The client serializes value before storing it. As in SetStringValue, a
                    // failed write deletes the existing key. Here, though, a failed delete throws,
                    // and the catch below logs it; the message formats value with ToString.
                    if (!client.Set(key, value))
                    {
                        if (client.ContainsKey(key))
                        {
                            if (!client.Remove(key))
                            {
                                throw new Exception(string.Format("SetStringValueT,{0}=>{1}", key, value));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// //为一个key设置它的值(泛型类，T 类型只能传自定义类的class)
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="exp">DateTime类型，到期时间</param>
        public static void SetStringValueDT<T>(string key, T value, DateTime exp)
        {
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    // Typed form of SetStringValueD with the same recovery. RedisBaseHelper's
                    // SetDT and SetListDT families end up here.
                    if (!client.Set(key, value, exp))
                    {
                        if (client.ContainsKey(key))
                        {
                            if (!client.Remove(key))
                            {
                                throw new Exception(string.Format("SetStringValueDT,{0}=>{1}", key, value));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 获取一个key的值(泛型返回类型只能传自定义类的class，否则报错)
        /// </summary>
        /// <param name="key">键</param>
        /// <returns></returns>
        public static T GetStringValueT<T>(string key) where T : class
        {
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    // The class constraint makes default(T) null, so a failed read returns null.
                    return client.Get<T>(key);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return default(T);
            }
        }

        /// <summary>
        /// 获取一个key集合值(泛型返回类型只能传自定义类的class，否则报错)
        /// </summary>
        /// <param name="key">键</param>
        /// <returns></returns>
        public static IList<T> GetStringValueLT<T>(string key)
        {
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    // Reads a key written by SetStringValueT with a list value and deserializes it
                    // as IList<T>. Returns null on failure.
                    return client.Get<IList<T>>(key);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 为一个集合添加一个值
        /// </summary>
        /// <param name="setId"></param>
        /// <param name="item"></param>
        public static void AddItemToListRight(string setId, string item)
        {
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    // Every copy of item is removed first and the item is then appended, so it
                    // appears once, at the tail: [a, b, a] plus a becomes [b, a].
                    client.RemoveItemFromList(setId, item);    //放重
                    client.AddItemToList(setId, item);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 获取所有集合里的值
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static List<string> GetAllItems(string list)
        {
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    // Returns the whole list in stored order, or null on failure.
                    return client.GetAllItemsFromList(list);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取所有集合里的值
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static string GetItemFromList(string list, int index)
        {
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    // The index goes to the server unchanged, so Redis list indexing applies and
                    // -1 means the last item. An empty string comes back on failure.
                    return client.GetItemFromList(list, index);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return "";
            }
        }

        /// <summary>
        /// 添加List值
        /// </summary>
        /// <param name="list"></param>
        /// <param name="values"></param>
        public static void AddRangeToList(string list, List<string> values)
        {
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    // Appends all values in one call after whatever the list already holds. Unlike
                    // AddItemToListRight, this removes no duplicates.
                    client.AddRangeToList(list, values);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 从列尾移除一个值
        /// </summary>
        /// <param name="setId"></param>
        /// <param name="item"></param>
        public static void RemoveItemFromList(string setId, string item)
        {
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    // Removes every entry equal to item, wherever it sits in the list.
                    client.RemoveItemFromList(setId, item);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 从列头移除一个值
        /// </summary>
        /// <param name="setId"></param>
        public static void RemoveStartFromList(string setId)
        {
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    // Pops the first item of the list and discards it.
                    client.RemoveStartFromList(setId);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        #endregion

        #region SortSet类型

        /// <summary>
        /// 添加一个排序集合
        /// </summary>
        /// <param name="setId">集合的Id</param>
        /// <param name="value">值</param>
        /// <param name="score">排序值</param>
        public static void AddItemToSortSet(string setId, string value, double score)
        {
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    // Adding a value that is already a member updates its score instead of adding
                    // a second copy.
                    client.AddItemToSortedSet(setId, value, score);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 添加一个排序集合
        /// </summary>
        /// <param name="setId">集合的Id</param>
        /// <param name="list">值列表</param>
        /// <param name="score">排序值</param>
        public static void AddRangeToSortSet(string setId, List<string> list, double score)
        {
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    // Every value in list gets the same score, so their order among themselves
                    // follows the Redis tie-break, which sorts by value.
                    client.AddRangeToSortedSet(setId, list, score);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 获取指定长度的数据
        /// </summary>
        /// <param name="setId">集合的Id</param>
        /// <param name="length">要获取长度</param>
        /// <returns></returns>
        public static List<string> GetRangeFormSortSet(string setId, int length)
        {
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    // length becomes an inclusive end index: length 10 reads positions 0 to 9,
                    // lowest scores first. Length 0 gives end index -1, which Redis reads as the
                    // last element, so the whole set is returned.
                    return client.GetRangeFromSortedSet(setId, 0, length - 1);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            // Failure yields an empty list, not null.
            return new List<string>();
        }

        /// <summary>
        /// 获取指定长度的数据(按score排倒序)
        /// </summary>
        /// <param name="setId">集合的Id</param>
        /// <param name="length">要获取长度</param>
        /// <returns></returns>
        public static List<string> GetRangeFormSortSetDesc(string setId, int length)
        {
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    // Same index arithmetic as GetRangeFormSortSet, but highest scores come first:
                    // length 4 returns the four top-scored members.
                    return client.GetRangeFromSortedSetDesc(setId, 0, length - 1);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return new List<string>();
        }

        /// <summary>
        /// 删除指定的Item
        /// </summary>
        /// <param name="setId"></param>
        /// <param name="value"></param>
        public static bool RemoveItemFormSortSet(string setId, string value)
        {
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    // Returns false when the value was not a member or when the call failed.
                    return client.RemoveItemFromSortedSet(setId, value);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return false;
        }

        #endregion

        #region Hash类型

        /// <summary>
        /// 添加或修改HashData
        /// </summary>
        /// <param name="mainKey"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static bool SetHashData(string mainKey, string key, string value)
        {
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    // Overwrites the field if it is already present. The boolean is the client's
                    // result, and false is also returned when the call throws.
                    return client.SetEntryInHash(mainKey, key, value);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return false;
        }

        /// <summary>
        /// 添加集合的HashData
        /// </summary>
        /// <param name="mainKey"></param>
        /// <param name="keyValuePairs"></param>
        public static bool SetHashData(string mainKey, IEnumerable<KeyValuePair<string, string>> keyValuePairs)
        {
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    // SetRangeInHash returns nothing, so true here only means that no exception
                    // was raised.
                    client.SetRangeInHash(mainKey, keyValuePairs);
                    return true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return false;
        }

        /// <summary>
        /// 获取HashData,存储的类型是类
        /// </summary>
        /// <param name="mainKey"></param>
        /// <param name="key"></param>
        public static T GetHashData<T>(string mainKey, string key)
        {
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    var data = client.GetValueFromHash(mainKey, key);
                    // An empty or missing field returns default(T) without calling the parser. A
                    // parse failure is caught below and also yields default(T).
                    if (!string.IsNullOrEmpty(data))
                    {
                        // JsonHelper from BraveRel.Comm parses the field, so values read this way
                        // must be JSON text, since SetHashData stores strings as given.
                        return JsonHelper.ParseFromJson<T>(data);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return default(T);
        }

        /// <summary>
        /// 获取HashData,存储的类型是字符串
        /// </summary>
        /// <param name="mainKey"></param>
        /// <param name="key"></param>
        public static string GetHashData(string mainKey, string key)
        {
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    // Returns the field's raw string, or an empty string on failure.
                    return client.GetValueFromHash(mainKey, key);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return "";
        }

        /// <summary>
        /// 获取指定HashData
        /// </summary>
        /// <param name="mainKey"></param>
        /// <param name="keys"></param>
        public static List<string> GetHashData(string mainKey, params string[] keys)
        {
            try
            {
                using (IRedisClient client = RedisBase.NewClient)
                {
                    // A call with exactly one field name binds to the (string, string) overload
                    // instead, because C# prefers a method that is applicable without expanding
                    // params. Values come back in the order of keys.
                    return client.GetValuesFromHash(mainKey, keys);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return new List<string>();
        }

        /// <summary>
        /// 获取HashData集合,存储的类型是字符串
        /// </summary>
        /// <param name="mainKey"></param>
        public static List<string> GetHashData(string mainKey)
        {
            try
            {
                using (IRedisClient client = RedisBase.NewClient)
                {
                    // Returns only the values of the hash, without field names. A call with no
                    // field names lands here rather than on the params overload, because C#
                    // prefers the non-expanded form.
                    return client.GetHashValues(mainKey);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return new List<string>();
        }

        /// <summary>
        /// 获取HashData集合,存储的类型是类
        /// </summary>
        /// <param name="mainKey"></param>
        public static List<T> GetHashData<T>(string mainKey)
        {
            // The list is created before the try so that a parse failure part way through returns
            // the items parsed so far. With values [x, bad, y] the result holds only x.
            List<T> list = new List<T>();
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    var tempData = client.GetHashValues(mainKey);
                    foreach (var data in tempData)
                    {
                        list.Add(JsonHelper.ParseFromJson<T>(data));
                    }
                    return list;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return list;
        }

        /// <summary>
        /// 删除HashData
        /// </summary>
        public static bool DeleteHashData(string mainKey, string key)
        {
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    // Returns false when the field did not exist or when the call failed.
                    return client.RemoveEntryFromHash(mainKey, key);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return false;
        }
        #endregion

        #region Set类型

        /// <summary>
        /// 添加一个集合的值
        /// </summary>
        /// <param name="setId"></param>
        /// <param name="value"></param>
        public static void AddItemToSet(string setId, string value)
        {
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    // Adding an existing member leaves the set unchanged. This overload does not
                    // set an expiry.
                    client.AddItemToSet(setId, value);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 添加一个集合的值
        /// </summary>
        /// <param name="setId"></param>
        /// <param name="list"></param>
        /// <param name="expDay">要保存多少天,默认10天</param>
        public static void AddItemToSet(string setId, List<string> list, int expDay = 10)
        {
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    // The expiry is reset on every call to expDay days from now. With the default
                    // of 10, the whole set, including older members, lives ten days past the
                    // latest bulk add.
                    client.AddRangeToSet(setId, list);
                    //设置过期时间
                    client.ExpireEntryAt(setId, DateTime.Now.AddDays(expDay));
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 获取集合的值
        /// </summary>
        /// <param name="setId"></param>
        /// <returns></returns>
        public static List<string> GetAllItemsFromSet(string setId)
        {
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    // Redis sets have no order, so the order of this list is not defined. An empty
                    // list comes back on failure.
                    return client.GetAllItemsFromSet(setId).ToList();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return new List<string>();
        }

        /// <summary>
        /// 删除指定的Item
        /// </summary>
        /// <param name="setId"></param>
        /// <param name="value"></param>
        public static void RemoveItemFormSet(string setId, string value)
        {
            try
            {
                using (RedisClient client = RedisBase.NewClient)
                {
                    client.RemoveItemFromSet(setId, value);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }
        #endregion

        public void Dispose()
        {
            try
            {
                // Opens a new client from the current settings and disposes it. Neither the pool
                // manager nor any client handed out by GetRedisClient is touched.
                using (RedisClient client = RedisBase.NewClient)
                {
                    client.Dispose();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }
    }
}
