// Stands in for ServiceStack.Redis's RedisClient (the package is not served here). Only the members that
// BraveRel.Redis (BraveRel.Redis/src/RedisBase.cs) calls, each sent as a command to a real redis-server
// over RESP. Strings are stored as they are; other values as JSON (Newtonsoft.Json) and read back the same way.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json;

namespace ServiceStack.Redis
{
    public class RedisClient : IRedisClient
    {
        private readonly string host;
        private readonly int port;
        private readonly string password;
        private TcpClient tcp;
        private BufferedStream stream;

        internal PooledRedisClientManager Pool { get; set; }
        internal bool Returned { get; set; }

        /// <summary>
        /// password is what the caller joins as "account:password": with an account the connection signs in as
        /// that user (AUTH account password), without one with the password alone, and with no password not at all.
        /// </summary>
        public RedisClient(string host, int port, string password)
        {
            this.host = host;
            this.port = port;
            this.password = password;
        }

        #region keys and strings

        public bool ContainsKey(string key)
        {
            return (long)Call("EXISTS", key) == 1;
        }

        public bool Remove(string key)
        {
            return (long)Call("DEL", key) == 1;
        }

        public bool ExpireEntryAt(string key, DateTime expireAt)
        {
            return (long)Call("PEXPIREAT", key, UnixMilliseconds(expireAt)) == 1;
        }

        public bool ExpireEntryIn(string key, TimeSpan expireIn)
        {
            return (long)Call("PEXPIRE", key, ((long)expireIn.TotalMilliseconds).ToString(CultureInfo.InvariantCulture)) == 1;
        }

        public bool Set<T>(string key, T value)
        {
            return "OK".Equals(Call("SET", key, Serialize(value)));
        }

        /// <summary>
        /// Stores the value and lets it expire at expiresAt (a time already past removes it at once).
        /// </summary>
        public bool Set<T>(string key, T value, DateTime expiresAt)
        {
            Call("MULTI");
            Call("SET", key, Serialize(value));
            Call("PEXPIREAT", key, UnixMilliseconds(expiresAt));
            var results = (List<object>)Call("EXEC");
            return results != null && "OK".Equals(results[0]);
        }

        public string GetValue(string key)
        {
            return (string)Call("GET", key);
        }

        public T Get<T>(string key)
        {
            var data = (string)Call("GET", key);
            if (data == null)
            {
                return default(T);
            }
            if (typeof(T) == typeof(string))
            {
                return (T)(object)data;
            }
            return JsonConvert.DeserializeObject<T>(data);
        }

        #endregion

        #region lists

        public void AddItemToList(string listId, string value)
        {
            Call("RPUSH", listId, value);
        }

        public void AddRangeToList(string listId, List<string> values)
        {
            if (values == null || values.Count == 0)
            {
                return;
            }
            Call(new[] { "RPUSH", listId }.Concat(values).ToArray());
        }

        /// <summary>
        /// Removes every occurrence of value; returns how many were removed.
        /// </summary>
        public long RemoveItemFromList(string listId, string value)
        {
            return (long)Call("LREM", listId, "0", value);
        }

        public string RemoveStartFromList(string listId)
        {
            return (string)Call("LPOP", listId);
        }

        public List<string> GetAllItemsFromList(string listId)
        {
            return Strings(Call("LRANGE", listId, "0", "-1"));
        }

        public string GetItemFromList(string listId, int listIndex)
        {
            return (string)Call("LINDEX", listId, listIndex.ToString(CultureInfo.InvariantCulture));
        }

        #endregion

        #region sorted sets

        public bool AddItemToSortedSet(string setId, string value, double score)
        {
            return (long)Call("ZADD", setId, Score(score), value) == 1;
        }

        public bool AddRangeToSortedSet(string setId, List<string> values, double score)
        {
            if (values == null || values.Count == 0)
            {
                return false;
            }
            var args = new List<string> { "ZADD", setId };
            foreach (var value in values)
            {
                args.Add(Score(score));
                args.Add(value);
            }
            return (long)Call(args.ToArray()) == values.Count;
        }

        public List<string> GetRangeFromSortedSet(string setId, int fromRank, int toRank)
        {
            return Strings(Call("ZRANGE", setId, fromRank.ToString(CultureInfo.InvariantCulture), toRank.ToString(CultureInfo.InvariantCulture)));
        }

        public List<string> GetRangeFromSortedSetDesc(string setId, int fromRank, int toRank)
        {
            return Strings(Call("ZREVRANGE", setId, fromRank.ToString(CultureInfo.InvariantCulture), toRank.ToString(CultureInfo.InvariantCulture)));
        }

        public bool RemoveItemFromSortedSet(string setId, string value)
        {
            return (long)Call("ZREM", setId, value) == 1;
        }

        #endregion

        #region hashes

        /// <summary>
        /// True when the field is new, false when an existing field was overwritten.
        /// </summary>
        public bool SetEntryInHash(string hashId, string key, string value)
        {
            return (long)Call("HSET", hashId, key, value) == 1;
        }

        public void SetRangeInHash(string hashId, IEnumerable<KeyValuePair<string, string>> keyValuePairs)
        {
            var args = new List<string> { "HSET", hashId };
            foreach (var pair in keyValuePairs)
            {
                args.Add(pair.Key);
                args.Add(pair.Value);
            }
            if (args.Count > 2)
            {
                Call(args.ToArray());
            }
        }

        public string GetValueFromHash(string hashId, string key)
        {
            return (string)Call("HGET", hashId, key);
        }

        public List<string> GetValuesFromHash(string hashId, params string[] keys)
        {
            if (keys == null || keys.Length == 0)
            {
                return new List<string>();
            }
            return Strings(Call(new[] { "HMGET", hashId }.Concat(keys).ToArray()));
        }

        public List<string> GetHashValues(string hashId)
        {
            return Strings(Call("HVALS", hashId));
        }

        public bool RemoveEntryFromHash(string hashId, string key)
        {
            return (long)Call("HDEL", hashId, key) == 1;
        }

        #endregion

        #region sets

        public void AddItemToSet(string setId, string item)
        {
            Call("SADD", setId, item);
        }

        public void AddRangeToSet(string setId, List<string> items)
        {
            if (items == null || items.Count == 0)
            {
                return;
            }
            Call(new[] { "SADD", setId }.Concat(items).ToArray());
        }

        public HashSet<string> GetAllItemsFromSet(string setId)
        {
            return new HashSet<string>(Strings(Call("SMEMBERS", setId)));
        }

        public void RemoveItemFromSet(string setId, string item)
        {
            Call("SREM", setId, item);
        }

        #endregion

        /// <summary>
        /// A client of a PooledRedisClientManager goes back to it (once) with its connection; any other closes it.
        /// </summary>
        public void Dispose()
        {
            if (Pool != null && tcp != null && tcp.Connected)
            {
                if (!Returned)
                {
                    Returned = true;
                    Pool.Return(this);
                }
                return;
            }
            Close();
        }

        #region RESP

        private void Close()
        {
            if (tcp != null)
            {
                tcp.Close();
                tcp = null;
                stream = null;
            }
        }

        private void Connect()
        {
            tcp = new TcpClient { ReceiveTimeout = 10000, SendTimeout = 10000, NoDelay = true };
            try
            {
                tcp.Connect(host, port);
                stream = new BufferedStream(tcp.GetStream());
                if (!string.IsNullOrEmpty(password))
                {
                    int colon = password.IndexOf(':');
                    string account = colon >= 0 ? password.Substring(0, colon) : "";
                    string pass = colon >= 0 ? password.Substring(colon + 1) : password;
                    if (pass.Length > 0)
                    {
                        if (account.Length > 0)
                        {
                            Call("AUTH", account, pass);
                        }
                        else
                        {
                            Call("AUTH", pass);
                        }
                    }
                }
            }
            catch
            {
                Close();
                throw;
            }
        }

        /// <summary>
        /// Sends one command and reads its reply: a status or bulk string (null when absent), a long for an
        /// integer, a List&lt;object&gt; for an array. An error reply throws.
        /// </summary>
        private object Call(params string[] args)
        {
            if (tcp == null)
            {
                Connect();
            }
            try
            {
                var request = new StringBuilder();
                request.Append('*').Append(args.Length).Append("\r\n");
                var bytes = new List<byte>();
                bytes.AddRange(Encoding.UTF8.GetBytes(request.ToString()));
                foreach (var arg in args)
                {
                    var data = Encoding.UTF8.GetBytes(arg ?? "");
                    bytes.AddRange(Encoding.UTF8.GetBytes("$" + data.Length + "\r\n"));
                    bytes.AddRange(data);
                    bytes.Add((byte)'\r');
                    bytes.Add((byte)'\n');
                }
                stream.Write(bytes.ToArray(), 0, bytes.Count);
                stream.Flush();
                return ReadReply();
            }
            catch (Exception)
            {
                // After a failed exchange the connection's place in the reply stream is unknown: start anew.
                Close();
                throw;
            }
        }

        private object ReadReply()
        {
            string line = ReadLine();
            string rest = line.Substring(1);
            switch (line[0])
            {
                case '+':
                    return rest;
                case '-':
                    // An error reply throws a plain Exception whose message starts with "redis: ".
                    // ServiceStack throws RedisResponseException instead, so a catch for that type
                    // never sees errors from this stub.
                    throw new Exception("redis: " + rest);
                case ':':
                    return long.Parse(rest, CultureInfo.InvariantCulture);
                case '$':
                    int length = int.Parse(rest, CultureInfo.InvariantCulture);
                    if (length < 0)
                    {
                        return null;
                    }
                    var buffer = new byte[length + 2];
                    int read = 0;
                    while (read < buffer.Length)
                    {
                        int n = stream.Read(buffer, read, buffer.Length - read);
                        if (n <= 0)
                        {
                            throw new IOException("redis: connection closed");
                        }
                        read += n;
                    }
                    return Encoding.UTF8.GetString(buffer, 0, length);
                case '*':
                    int count = int.Parse(rest, CultureInfo.InvariantCulture);
                    if (count < 0)
                    {
                        return null;
                    }
                    var items = new List<object>(count);
                    for (int i = 0; i < count; i++)
                    {
                        items.Add(ReadReply());
                    }
                    return items;
                default:
                    throw new IOException("redis: unknown reply " + line);
            }
        }

        private string ReadLine()
        {
            var line = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) != '\n')
            {
                if (b < 0)
                {
                    throw new IOException("redis: connection closed");
                }
                if (b != '\r')
                {
                    line.Append((char)b);
                }
            }
            if (line.Length == 0)
            {
                throw new IOException("redis: empty reply");
            }
            return line.ToString();
        }

        private static List<string> Strings(object reply)
        {
            var items = reply as List<object>;
            return items == null ? new List<string>() : items.Select(i => i as string).ToList();
        }

        private static string Serialize<T>(T value)
        {
            object boxed = value;
            var text = boxed as string;
            return text ?? JsonConvert.SerializeObject(value);
        }

        private static string Score(double score)
        {
            return score.ToString("R", CultureInfo.InvariantCulture);
        }

        private static string UnixMilliseconds(DateTime time)
        {
            var ms = (long)(time.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
            return ms.ToString(CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
