// Stands in for ServiceStack.Redis's PooledRedisClientManager (the package is not served here). Only what
// BraveRel.Redis calls: built from one "account:password@host:port" string, it hands out RedisClients to the
// server named there and takes back the connections of disposed clients for the next GetClient.
using System.Collections.Concurrent;

namespace ServiceStack.Redis
{
    public class PooledRedisClientManager
    {
        private readonly string host;
        private readonly int port = 6379;
        private readonly string password;
        private readonly ConcurrentBag<RedisClient> idle = new ConcurrentBag<RedisClient>();

        public PooledRedisClientManager(string hostString)
        {
            // "account:password@host:port": the part before the last '@' is the credentials, a missing port is 6379.
            string address = hostString ?? "";
            int at = address.LastIndexOf('@');
            if (at >= 0)
            {
                password = address.Substring(0, at);
                address = address.Substring(at + 1);
            }
            int colon = address.LastIndexOf(':');
            int p;
            if (colon >= 0 && int.TryParse(address.Substring(colon + 1), out p))
            {
                port = p;
            }
            host = colon >= 0 ? address.Substring(0, colon) : address;
        }

        public IRedisClient GetClient()
        {
            RedisClient client;
            if (idle.TryTake(out client))
            {
                client.Returned = false;
                return client;
            }
            return new RedisClient(host, port, password) { Pool = this };
        }

        /// <summary>
        /// One server serves both reads and writes.
        /// </summary>
        public IRedisClient GetReadOnlyClient()
        {
            return GetClient();
        }

        internal void Return(RedisClient client)
        {
            idle.Add(client);
        }
    }
}
