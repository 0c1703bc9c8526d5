// Stands in for ServiceStack.Redis's IRedisClient (the package is not served here). Only the members that
// BraveRel.Redis (BraveRel.Redis/src/RedisBase.cs) calls through the interface.
using System;
using System.Collections.Generic;

namespace ServiceStack.Redis
{
    public interface IRedisClient : IDisposable
    {
        List<string> GetValuesFromHash(string hashId, params string[] keys);

        List<string> GetHashValues(string hashId);
    }
}
