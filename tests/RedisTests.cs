/*
 * Runs the Redis helpers against a live server. RedisKeyHelper builds the keys, RedisPublicHelper
 * keeps the upper-wall marks of a live under one key, and RedisBaseHelper sets, reads, tests and
 * removes values directly. Each test uses fresh GUIDs, so its keys do not collide with other tests
 * or earlier runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using BraveRel.Redis;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Rules of the Redis part, run through its own helpers against the redis-server on 127.0.0.1:6379
    /// (the web root's redis.config, copied beside the tests, points the part at it).
    /// </summary>
    public class RedisTests
    {
        [Fact]
        public void UpperWallMarksAreKeptPerCustomerAndClearedForTheLive()
        {
            Guid quarazoDataId = Guid.NewGuid(), first = Guid.NewGuid(), second = Guid.NewGuid();
            // This is the key the helpers write to, built from the id and live 42, so the stored
            // dictionary can be read back directly.
            string key = RedisKeyHelper.LiveUpperWallProductReidsKey(quarazoDataId, 42);

            RedisPublicHelper.SetUpdateLiveIsUpperWallProduct(quarazoDataId, first, 42);
            RedisPublicHelper.SetUpdateLiveIsUpperWallProduct(quarazoDataId, second, 42);
            // Marking first again adds no entry, because the marks are a dictionary keyed by
            // customer; the count stays 2.
            RedisPublicHelper.SetUpdateLiveIsUpperWallProduct(quarazoDataId, first, 42);

            var marks = RedisBaseHelper.GetT<Dictionary<Guid, bool>>(key);
            Assert.NotNull(marks);
            Assert.Equal(2, marks.Count);
            Assert.True(marks[first] && marks[second]);

            // Clearing the live removes the whole key, so GetT returns null rather than an empty
            // dictionary.
            RedisPublicHelper.UpdateLiveIsUpperWallProduct(quarazoDataId, 42);
            Assert.Null(RedisBaseHelper.GetT<Dictionary<Guid, bool>>(key));
        }

        [Fact]
        public void ValueSetWithExpiryIsGoneAfterIt()
        {
            string key = "RedisTests_" + Guid.NewGuid();
            // The expiry is an absolute time one second ahead; the two-second sleep below leaves a
            // margin past it.
            RedisBaseHelper.SetDT(key, new List<string> { "a", "b" }, DateTime.Now.AddSeconds(1));
            Assert.True(RedisBaseHelper.ContainsKey(key));
            Assert.Equal(new List<string> { "a", "b" }, RedisBaseHelper.GetT<List<string>>(key));

            Thread.Sleep(2000);
            Assert.False(RedisBaseHelper.ContainsKey(key));
            Assert.Null(RedisBaseHelper.GetT<List<string>>(key));

            // An expiry already in the past leaves no key at all.
            RedisBaseHelper.SetDT(key, new List<string> { "c" }, DateTime.Now.AddHours(-1));
            Assert.False(RedisBaseHelper.ContainsKey(key));
        }

        [Fact]
        public void LiveProductsOfTwoSuppliersWithTheSameLiveIdStayApart()
        {
            Guid supplierA = Guid.NewGuid(), supplierB = Guid.NewGuid();
            // Both lists use live 7; the supplier id in the key keeps them apart.
            RedisBaseHelper.SetDT_Days(RedisKeyHelper.LiveProductReidsKey(supplierA, 7), new List<string> { "A" }, 1);
            RedisBaseHelper.SetDT_Days(RedisKeyHelper.LiveProductReidsKey(supplierB, 7), new List<string> { "B" }, 1);

            Assert.Equal(new List<string> { "A" }, RedisBaseHelper.GetT<List<string>>(RedisKeyHelper.LiveProductReidsKey(supplierA, 7)));
            Assert.Equal(new List<string> { "B" }, RedisBaseHelper.GetT<List<string>>(RedisKeyHelper.LiveProductReidsKey(supplierB, 7)));

            // The keys are removed here because the one-day expiry would otherwise keep them.
            RedisBaseHelper.Remove(RedisKeyHelper.LiveProductReidsKey(supplierA, 7));
            RedisBaseHelper.Remove(RedisKeyHelper.LiveProductReidsKey(supplierB, 7));
        }
    }
}
