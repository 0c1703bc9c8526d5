/*
 * Caches data in Redis for live broadcasts, products, supplier name lists, search tips, units,
 * staff permissions, tokens, a per-item buy queue and throttle entries, mostly through static
 * cache-aside helpers keyed by RedisKeyHelper. Most getters read a key first. On a miss they load
 * from the database through the BLL or DAL class for the given dbName, write the result back and
 * return it, so callers can treat the cache as transparent. GetLive is the hub for the
 * live-broadcast methods: the tenant-checked overload, the state queries and GetLiveNumber all go
 * through it. Permissions chain staff to role ids and role ids to power numbers in two hashes per
 * manufacturer. CanBuy orders buy attempts per item under one lock held by the process.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Redis;

namespace BraveRel.BLL
{
    /// <summary>
    /// Only the three import-progress methods are instance members and need a RedisBll instance.
    /// Every other member is static.
    /// </summary>
    public class RedisBll
    {
        /// <summary>
        /// 更新直播信息的redis
        /// </summary>
        /// <param name="live"></param>
        public static void SetLive(LiveBroadcastRedisInfo live)
        {
            // A null argument leaves the cache untouched rather than clearing the key.
            if(live == null)
                return;
            // The key is deleted before the write, so nothing from the previous entry survives.
            // The new value is then stored with a lifetime argument of 1 through SetDT_Days, under
            // the key built from the object's own Id.
            RedisBaseHelper.Remove(RedisKeyHelper.LiveReidsKey(live.Id));
            RedisBaseHelper.SetDT_Days(RedisKeyHelper.LiveReidsKey(live.Id), live, 1);
        }
        /// <summary>
        /// 获取直播
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="liveId"></param>
        /// <returns></returns>
        public static LiveBroadcastRedisInfo GetLive(string dbName, long liveId)
        {
            // Cache-aside read: a cached copy is returned as is.
            var live = RedisBaseHelper.GetT<LiveBroadcastRedisInfo>(RedisKeyHelper.LiveReidsKey(liveId));
            if (live == null)
            {
                // On a miss the database row is mapped into the Redis shape. If the mapping yields
                // null, an empty object is used, so this overload never returns null. SetLive
                // caches that object under the key of its own Id, not under liveId.
                live = new LiveBroadcastBll(dbName).GetModel(liveId).ObjectToObject<LiveBroadcastRedisInfo>();
                live = live ?? new LiveBroadcastRedisInfo();
                SetLive(live);
            }
            return live;
        }
        /// <summary>
        /// 获取有效的直播
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="affidataId"></param>
        /// <param name="liveId"></param>
        /// <returns></returns>
        public static LiveBroadcastRedisInfo GetLive(string dbName, Guid affidataId, long liveId)
        {
            // Tenant check: a live whose ManufacturersId differs from affidataId yields null.
            // Callers of this overload must handle null, even though the two-argument overload
            // never returns it.
            var live = GetLive(dbName, liveId);
            if (live.ManufacturersId != affidataId)
                return null;
            return live;
        }
        /// <summary>
        /// 更新直播状态
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="liveId"></param>
        /// <param name="state"></param>
        public static void UpdateLiveState(string dbName, Guid affidataId, long liveId, int state)
        {
            var live = GetLive(dbName, affidataId, liveId);
            // GetLive has already checked for null and for the tenant. Id > 0 additionally skips
            // the empty placeholder, whose Id is left at its default.
            if (live != null && live.Id > 0 && live.ManufacturersId == affidataId)
            {
                live.State = state;
                // BeginDate is stamped with local time on every state change, whatever the new
                // state is. The change is written only to Redis; nothing here writes it back to
                // the database.
                live.BeginDate = DateTime.Now;
                SetLive(live);
            }
        }
        /// <summary>
        /// 获取直播数量
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="affidataId"></param>
        /// <param name="liveId"></param>
        /// <param name="isproNumber"></param>
        /// <returns></returns>
        public static LiveNumberInfo GetLiveNumber(string dbName, Guid affidataId, long liveId, bool isproNumber)
        {
            // Reads the key built from affidataId and liveId. ReloadLiveNumber writes the same key
            // type, but builds it from the ManufacturersId and Id carried inside the loaded
            // LiveNumberInfo.
            var liveNumber = RedisBaseHelper.GetT<LiveNumberInfo>(RedisKeyHelper.LiveNumberReidsKey(affidataId, liveId));
            if (liveNumber == null)
            {
                // A miss loads from the database but does not write back to Redis. In this class
                // only ReloadLiveNumber fills this key.
                liveNumber = new LiveBroadcastBll(dbName).GetLiveNumber(affidataId, liveId, isproNumber);
                liveNumber = liveNumber ?? new LiveNumberInfo();
                // When product counts are not requested, the list is replaced by an empty one so
                // callers see no product detail. A cache hit keeps whatever list it was stored
                // with.
                if (isproNumber == false)
                    liveNumber.LiveNumberProductList = new System.Collections.Generic.List<LiveNumberProduct>();
            }
            // IsEnd is recomputed on every call from the live's state, never taken from the cached
            // counters. A live not owned by affidataId reports true.
            liveNumber.IsEnd = GetIsEnd(dbName, affidataId, liveId);
            return liveNumber;
        }

        /// <summary>
        /// 重新加载直播数量
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="affidataId"></param>
        /// <param name="orderId"></param>
        /// <param name="liveIds"></param>
        public static void ReloadLiveNumber(string dbName, Guid affidataId, long orderId, string liveIds)
        {
            // Takes comma-separated ids, for example "12,0,7", which reloads 12 and 7. Parts whose
            // TransInt64 value is not positive are skipped. The per-id overload catches its own
            // exceptions, so one failing id does not stop the rest.
            try
            {
                if (!string.IsNullOrWhiteSpace(liveIds))
                {
                    foreach (var liveId in liveIds.Split(','))
                    {
                        if (Transform.TransInt64(liveId) > 0)
                            RedisBll.ReloadLiveNumber(dbName, affidataId, orderId,
                              Transform.TransInt64(liveId));
                    }
                }
            }
            catch (Exception ex)
            {
                ex.HandleException();
            }
        }
        /// <summary>
        /// Rebuilds one live's counters from the database. It can also record an order in the
        /// recent-orders list and push it. It then caches the counters and pushes the live number
        /// over the websocket.
        /// </summary>
        public static void ReloadLiveNumber(string dbName, Guid affidataId, long orderId, long liveId)
        {
            try
            {
                var liveBll = new LiveBroadcastBll(dbName);
                var orderDataBll = new OrderDataBll(dbName);
                var orderProductDetailDal = new OrderProductDetailDal(dbName);
                var authorizedInfoBll = new AuthorizedInfoBll(dbName);
                var productBll = new ProductDataBll(dbName);
                var customerDataBll = new CustomerDataBll(dbName);
                // Counters are always loaded with product numbers included, unlike GetLiveNumber,
                // where the caller chooses.
                var liveNumber = liveBll.GetLiveNumber(affidataId, liveId, true);
                // If nothing comes back, an empty LiveNumberInfo is cached. Its ManufacturersId
                // and Id are defaults, and the key below is built from those two fields, not from
                // affidataId and liveId.
                liveNumber = liveNumber ?? new LiveNumberInfo();

                // An orderId of 0 or less skips the order entry and only refreshes and pushes the
                // counters.
                if (orderId > 0)
                {
                    var orderData = orderDataBll.GetModel(orderId);
                    if (orderData != null && orderData.Id > 0)
                    {
                        var liveCusOrderPro = new LiveCusOrderPro()
                        {
                            OrderId = orderData.Id,
                            CreateTime = orderData.CreateTime,
                        };
                        // The display name prefers the authorised nickname and falls back to the
                        // customer's name. Both lookups default to empty models, so a missing row
                        // gives no name rather than an exception at this point.
                        var authorizedInfo = authorizedInfoBll.GetModel(string.Format("CustomerId='{0}'", orderData.CustomerId));
                        authorizedInfo = authorizedInfo ?? new Model.AuthorizedInfo();
                        var cusModel = customerDataBll.GetModel(orderData.CustomerId);
                        cusModel = cusModel ?? new Model.CustomerData();
                        liveCusOrderPro.CusWXName = string.IsNullOrWhiteSpace(authorizedInfo.NickName) ? cusModel.CustomerName : authorizedInfo.NickName;
                        orderData.ProductDetailList = new List<Model.Order_product_mid>();
                        // Only the first detail row returned for this order and live is used. An
                        // order with several products in the live therefore shows just one product
                        // name.
                        var orderTempPro = orderProductDetailDal.GetList(1, "*", string.Format("OrderId={0} and LiveId={1}", orderData.Id, liveId), "LiveId").DataTableToList<Model.Order_product_mid>();
                        if (orderTempPro != null && orderTempPro.Count > 0)
                        {
                            var productData = productBll.GetModel(orderTempPro[0].ProductId);
                            productData = productData ?? new Model.ProductData();
                            liveCusOrderPro.ProductId = orderTempPro[0].ProductId;
                            liveCusOrderPro.ProductName = productData.Name;
                        }
                        // The entry is appended to the recent-orders list before the push, so a
                        // client that reads the list after being notified already finds it there.
                        RedisBll.SetLiveCusOrderPro(affidataId, liveId, liveCusOrderPro);
                        new BraveRel.BLL.WebSocket.LiveWebSocketBll(dbName).SendLiveCusOrderPro(liveId, liveCusOrderPro);
                    }
                }
                //获取浏览数、订单数、点赞量
                RedisBaseHelper.SetDT_Days<LiveNumberInfo>(RedisKeyHelper.LiveNumberReidsKey(liveNumber.ManufacturersId, liveNumber.Id), liveNumber, 1);
                // This push follows the cache write, so the counters in Redis are already updated
                // when clients are notified.
                new BraveRel.BLL.WebSocket.LiveWebSocketBll(dbName).SendLiveNumber(liveId);
            }
            catch (Exception ex)
            {
                // Failures are handled and not rethrown, so the caller cannot tell whether the
                // counters were refreshed.
                ex.HandleException();
            }
        }
        /// <summary>
        /// 是否可评论
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="affidataId"></param>
        /// <param name="liveId"></param>
        /// <returns></returns>
        public static bool GetIsComment(string dbName, Guid affidataId, long liveId)
        {
            // Returns false both for a missing live and for one owned by another affidataId.
            var live = GetLive(dbName, affidataId, liveId);
            if (live == null)
                return false;
            return live.IsComment;
        }
        /// <summary>
        /// 直播是否正在播放
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="affidataId"></param>
        /// <param name="liveId"></param>
        /// <returns></returns>
        public static bool GetLiveIsStart(string dbName, Guid affidataId, long liveId)
        {
            // Only State 1 counts as playing. A missing or foreign live is reported as not
            // playing.
            var live = GetLive(dbName, affidataId, liveId);
            if (live == null)
                return false;
            return live.State == 1;
        }
        /// <summary>
        /// 直播是否结束
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="affidataId"></param>
        /// <param name="liveId"></param>
        /// <returns></returns>
        public static bool GetIsEnd(string dbName, Guid affidataId, long liveId)
        {
            // Missing or foreign lives count as ended, the opposite default from GetLiveIsStart.
            // Otherwise only State 2 counts as ended.
            var live = GetLive(dbName, affidataId, liveId);
            if (live == null)
                return true;
            return live.State == 2;
        }
        /// <summary>
        /// 顾客订单缓存最后10条
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="liveId"></param>
        /// <param name="cusorderpro"></param>
        public static void SetLiveCusOrderPro(Guid affidataId, long liveId, LiveCusOrderPro cusorderpro)
        {
            // A null entry is ignored.
            if (cusorderpro != null)
            {
                // The whole list is read, changed in memory and written back as one value.
                var list = RedisBaseHelper.GetT<List<LiveCusOrderPro>>(RedisKeyHelper.LiveOrderProReidsKey(affidataId, liveId));
                list = list ?? new List<LiveCusOrderPro>();
                list.Add(cusorderpro);
                // Trimming happens only past ten. For example, with 10 cached and one added, the
                // 11 are sorted by CreateTime, newest first, and the oldest is dropped. The stored
                // list is newest-first after a trim but in insertion order before one.
                if (list.Count > 10)
                {
                    list = list.OrderByDescending(cl => { return cl.CreateTime; }).Take(10).ToList();
                }
                RedisBaseHelper.SetDT_Days(RedisKeyHelper.LiveOrderProReidsKey(affidataId, liveId), list, 1);
            }
        }
        /// <summary>
        /// 记录直播评论用户信息
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="accountId"></param>
        /// <param name="liveCus"></param>
        public static void SetLiveCommentAccountInfo(Guid affidataId, Guid accountId, Model.LiveCustomer liveCus)
        {
            // A null customer leaves any existing entry in place. Clearing is done by
            // RemoveLiveCommentAccountInfo.
            if (liveCus != null)
            {
                RedisBaseHelper.SetDT_Days<Model.LiveCustomer>(RedisKeyHelper.LiveCommentAccountinfoRedisKey(affidataId, accountId), liveCus, 1);
            }
        }
        /// <summary>
        /// 移除直播评论用户信息
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="accountId"></param>
        public static void RemoveLiveCommentAccountInfo(Guid affidataId, Guid accountId)
        {
            RedisBaseHelper.Remove(RedisKeyHelper.LiveCommentAccountinfoRedisKey(affidataId, accountId));
        }
        /// <summary>
        /// 获取直播评论用户信息
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="accountId"></param>
        /// <returns></returns>
        public static Model.LiveCustomer GetLiveCommentAccountInfo(Guid affidataId, Guid accountId)
        {
            // Cache read only, with no database fallback: null means no entry is present under
            // this key.
            return RedisBaseHelper.GetT<Model.LiveCustomer>(RedisKeyHelper.LiveCommentAccountinfoRedisKey(affidataId, accountId));
        }

        /// <summary>
        /// 缓存直播产品信息
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="affidataId"></param>
        /// <param name="liveId"></param>
        public static void SetLiveProduct(string dbName, Guid affidataId, long liveId)
        {
            var productBll = new ProductDataBll(dbName);
            // Loads the live's product links. When there are none, nothing is written, so
            // GetLiveProduct goes back to the database on every call for such a live.
            var list = new LiveProduct(dbName).GetModelList(string.Format("LiveId={0}", liveId));
            var proBaseInList = new List<Model.ProductData>();
            if (list != null && list.Count > 0)
            {
                RedisBaseHelper.SetDT_Days<List<Model.LiveProduct>>(RedisKeyHelper.LiveProductReidsKey(affidataId, liveId), list, 1);
                //产品信息
                proBaseInList = productBll.GetModelList(string.Format("exists (select 1 from LiveProduct where LiveId={0} and ProductData.Id=ProductId)", liveId));
                //查询"产品--规格名规格值"
                IList<Model.ProductSpecData> proSpecNameValueList = new List<Model.ProductSpecData>();
                if (proBaseInList.Count > 0)
                {
                    // Ids are wrapped with leading and trailing commas, so products 5 and 9 become
                    // ",5,9," when passed to the spec query.
                    proSpecNameValueList = productBll.GetProductSpecNameValueList("," + string.Join(",", proBaseInList.Select(t => { return t.Id; })) + ",");
                    foreach (var productItem in proBaseInList)
                    {
                        // Each product takes its first matching spec row, or an empty
                        // ProductSpecData, and ConnectionProSpec is called before SpecNameValue is
                        // read into SpecsName.
                        var pSpecItem = proSpecNameValueList.Where(ps => { return ps.ProductId == productItem.Id; }).FirstOrDefault();
                        pSpecItem = pSpecItem == null ? new Model.ProductSpecData() : pSpecItem;
                        productBll.ConnectionProSpec(pSpecItem);
                        productItem.SpecsName = pSpecItem.SpecNameValue;
                        var productRedis = productItem.ObjectToObject<ProductRedisInfo>();
                        // Each product is stored as JSON in one hash per ManufacturersId, keyed by
                        // IdStr. Products from several lives of one manufacturer share that hash,
                        // and a later call overwrites fields with the same id.
                        RedisBaseHelper.SetHashData(RedisKeyHelper.ProductReidsKey(productItem.ManufacturersId), productItem.IdStr,
                            JsonConvert.SerializeObject(productRedis));
                    }
                }
            }
        }

        /// <summary>
        /// 获取直播的产品
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="affidataId"></param>
        /// <param name="liveId"></param>
        /// <returns></returns>
        public static System.Collections.Generic.List<Model.LiveProduct> GetLiveProduct(string dbName, Guid affidataId, long liveId)
        {
            // Cache-aside with one refill attempt: on a miss, SetLiveProduct writes the list and
            // the key is read again. A live with no products stays uncached and yields an empty
            // list.
            var list = RedisBaseHelper.GetT<System.Collections.Generic.List<Model.LiveProduct>>(RedisKeyHelper.LiveProductReidsKey(affidataId, liveId));
            if (list == null)
            {
                SetLiveProduct(dbName, affidataId, liveId);
                list = RedisBaseHelper.GetT<System.Collections.Generic.List<Model.LiveProduct>>(RedisKeyHelper.LiveProductReidsKey(affidataId, liveId));
            }
            list = list ?? new System.Collections.Generic.List<Model.LiveProduct>();
            // Only products with IsPutaway set are returned. The cached list keeps all of them.
            return list.Where(t => { return t.IsPutaway; }).ToList();
        }

        /// <summary>
        /// 获取直播的产品基本信息
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <param name="liveId"></param>
        /// <returns></returns>
        public static System.Collections.Generic.List<Model.ProductData> GetLiveProductBaseInfo(string dbName, Guid manufacturersId, Guid affidataId, long liveId)
        {
            var list = new System.Collections.Generic.List<Model.ProductData>();
            // Reads every product in the manufacturer's hash, not only those of liveId, because
            // SetLiveProduct writes products into a hash per manufacturer.
            var hashValues = RedisBase.GetHashData(RedisKeyHelper.ProductReidsKey(manufacturersId));
            foreach (var proJson in hashValues)
            {
                list.Add(JsonConvert.DeserializeObject<Model.ProductData>(proJson));
            }
            // The refill runs only when the hash is empty. SetLiveProduct fills the hash under the
            // products' own ManufacturersId, which the second read finds only if it equals
            // manufacturersId.
            if (list == null || list.Count == 0)
            {
                SetLiveProduct(dbName, affidataId, liveId);
                var refilledHashValues = RedisBase.GetHashData(RedisKeyHelper.ProductReidsKey(manufacturersId));
                foreach (var proJson in refilledHashValues)
                {
                    list.Add(JsonConvert.DeserializeObject<Model.ProductData>(proJson));
                }
            }
            return list;
        }

        /// <summary>
        /// 获取是否启动直播的缓存机制
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <returns></returns>
        public static bool GetLiveCacheSwith(string dbName, Guid manufacturersId, Guid affidataId)
        {
            bool flag = true;
            // One dictionary per manufacturer maps each affidataId to its flag. A missing entry is
            // computed from SystemSettingBll, added, and the whole dictionary is rewritten.
            var bo = RedisBaseHelper.GetT<Dictionary<Guid, bool>>(RedisKeyHelper.LiveCacheReidsKey(manufacturersId));
            bo = bo ?? new Dictionary<Guid, bool>();
            if (bo.ContainsKey(affidataId))
            {
                flag = bo[affidataId];
            }
            else
            {
                flag = new SystemSettingBll(dbName).AllowLiveCache(affidataId);
                // Storing the computed flag lets later calls for the same affidataId skip the
                // settings query while this key holds it.
                bo[affidataId] = flag;
                RedisBaseHelper.SetDT_Days(RedisKeyHelper.LiveCacheReidsKey(manufacturersId), bo, 1);
            }
            return flag;
        }

        /// <summary>
        /// 设置是否启动直播的缓存机制
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <param name="flag"></param>
        public static void SetLiveCacheSwith(Guid manufacturersId, Guid affidataId, bool flag)
        {
            // Uses the same dictionary as GetLiveCacheSwith: the whole map is read, changed and
            // written back. Either branch leaves the entry for affidataId equal to flag.
            var bo = RedisBaseHelper.GetT<Dictionary<Guid, bool>>(RedisKeyHelper.LiveCacheReidsKey(manufacturersId));
            bo = bo ?? new Dictionary<Guid, bool>();
            if (bo.ContainsKey(affidataId))
            {
                bo[affidataId] = flag;
            }
            else
            {
                bo.Add(affidataId, flag);
            }
            RedisBaseHelper.SetDT_Days(RedisKeyHelper.LiveCacheReidsKey(manufacturersId), bo, 1);
        }

        #region 供货商
        /// <summary>
        /// 缓存供应商
        /// </summary>
        /// <param name="item"></param>
        public static void SetSupplyShop(Model.ShopInfo item)
        {
            // Only the shop name is stored, with a score of 1 for every member. No id is kept, so
            // two shops with one name give one member.
            RedisBaseHelper.AddSortSet(RedisKeyHelper.SupplyShopKey(), item.ShopName, 1);
        }
        /// <summary>
        /// 批量缓存供应商
        /// </summary>
        /// <param name="list"></param>
        public static void SetSupplyShop(List<Model.ShopInfo> list)
        {
            // list must not be null, because Select is called on it directly.
            RedisBaseHelper.AddSortSet(RedisKeyHelper.SupplyShopKey(), list.Select(t => t.ShopName).ToList(), 1);
        }
        /// <summary>
        /// 获取全部供应商
        /// </summary>
        /// <returns></returns>
        public static List<string> GetSupplyShop()
        {
            // Passes 1000 as the limit argument to GetSortSet. The product-name lists below pass
            // 10000.
            return RedisBaseHelper.GetSortSet(RedisKeyHelper.SupplyShopKey(), 1000);
        }
        #endregion

        #region 供应商品类
        /// <summary>
        /// 缓存供应商品类
        /// </summary>
        /// <param name="item"></param>
        public static void SetSupplyCategory(Model.SupplyCategory item)
        {
            // Category names use the same score-1 scheme as the supplier names.
            RedisBaseHelper.AddSortSet(RedisKeyHelper.SupplyCategoryKey(), item.Name, 1);
        }
        /// <summary>
        /// 获取全部供应商品类
        /// </summary>
        /// <returns></returns>
        public static List<string> GetSupplyCategory()
        {
            return RedisBaseHelper.GetSortSet(RedisKeyHelper.SupplyCategoryKey(), 1000);
        }
        #endregion

        #region 供货商产品
        /// <summary>
        /// 缓存供货商产品
        /// </summary>
        /// <param name="item"></param>
        public static void SetSupplyProduct(Model.ProductData item)
        {
            // Stores product names only, so two products with the same name share one member.
            RedisBaseHelper.AddSortSet(RedisKeyHelper.SupplyProductKey(), item.Name, 1);
        }
        /// <summary>
        /// 批量缓存供货商产品
        /// </summary>
        /// <param name="list"></param>
        public static void SetSupplyProduct(List<Model.ProductData> list)
        {
            RedisBaseHelper.AddSortSet(RedisKeyHelper.SupplyProductKey(), list.Select(t => t.Name).ToList(), 1);
        }
        /// <summary>
        /// 获取全部供货商产品
        /// </summary>
        /// <returns></returns>
        public static List<string> GetSupplyProduct()
        {
            // Uses a limit argument of 10000, ten times that of the supplier and category lists.
            return RedisBaseHelper.GetSortSet(RedisKeyHelper.SupplyProductKey(), 10000);
        }
        #endregion

        #region 新供应链产品
        /// <summary>
        /// 缓存供货商产品
        /// </summary>
        /// <param name="item"></param>
        public static void SetAccessoryProduct(Guid affidataId, Model.ProductData item)
        {
            // Works like SetSupplyProduct, but the set is keyed per affidataId, so each account
            // keeps its own product-name list.
            RedisBaseHelper.AddSortSet(RedisKeyHelper.SupplyAccessoryKey(affidataId), item.Name, 1);
        }
        /// <summary>
        /// 批量缓存供货商产品
        /// </summary>
        /// <param name="list"></param>
        public static void SetAccessoryProduct(Guid affidataId, List<Model.ProductData> list)
        {
            RedisBaseHelper.AddSortSet(RedisKeyHelper.SupplyAccessoryKey(affidataId), list.Select(t => t.Name).ToList(), 1);
        }
        /// <summary>
        /// 获取全部供货商产品
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAccessoryProduct(Guid affidataId)
        {
            return RedisBaseHelper.GetSortSet(RedisKeyHelper.SupplyAccessoryKey(affidataId), 10000);
        }
        #endregion

        #region 自定义发布商品设置
        /// <summary>
        /// 获取自定义发布配置
        /// </summary>
        /// <param name="manuId"></param>
        /// <returns></returns>
        public static CustomPublishSetting GetCustomPublishSetting(Guid manuId)
        {
            CustomPublishSetting reData = null;
            // The field is manuId.ToString().ToLower(). A missing or empty field gives a new
            // default CustomPublishSetting rather than null.
            var hashValue = RedisBase.GetHashData(RedisKeyHelper.CustomPublishSettingKey(), manuId.ToString().ToLower());
            if (!string.IsNullOrEmpty(hashValue))
            {
                reData = JsonConvert.DeserializeObject<CustomPublishSetting>(hashValue);
            }
            return reData ?? new CustomPublishSetting();
        }
        #endregion

        #region 货找货搜索缓存
        /// <summary>
        /// 获取搜索提示关键词
        /// </summary>
        /// <param name="manuId"></param>
        /// <returns></returns>
        public static List<string> GetSearchProductTips(string dbName, Guid manuId)
        {
            // Returns the raw set members. SetSearchProductATips stores each one as a JSON
            // ItemValue, so these strings are JSON objects, not bare names. An empty set triggers
            // one rebuild and one re-read.
            List<string> reData = RedisBaseHelper.GetAllItemsFromSet(RedisKeyHelper.SearchProductTipReidsKey(manuId));
            if (reData == null || reData.Count == 0)
            {
                SetSearchProductATips(dbName, manuId);
                reData = RedisBaseHelper.GetAllItemsFromSet(RedisKeyHelper.SearchProductTipReidsKey(manuId));
            }
            return reData ?? new List<string>();
        }

        /// <summary>
        /// 获取搜索提示关键词过滤符合供数来源供应商的关键词
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="manuId"></param>
        /// <param name="affidataId"></param>
        /// <returns></returns>
        public static List<string> GetSearchProductTips1(string dbName, Guid manuId, Guid affidataId, Guid superiorId)
        {
            var reData = new List<string>();

            // The set is shared per manuId. The loop keeps only tips whose Key, the product's
            // CustomerId, equals manuId, affidataId or superiorId.
            List<string> iniList = RedisBaseHelper.GetAllItemsFromSet(RedisKeyHelper.SearchProductTipReidsKey(manuId));
            try
            {
                if (iniList == null || iniList.Count == 0)
                {
                    SetSearchProductATips(dbName, manuId);
                    iniList = RedisBaseHelper.GetAllItemsFromSet(RedisKeyHelper.SearchProductTipReidsKey(manuId));
                }
                foreach (var item in iniList)
                {
                    // Members lacking the text "Key" are skipped before parsing. The same name
                    // from two allowed customers is added twice, because both members are kept.
                    if (!string.IsNullOrEmpty(item) && item.Contains("Key"))
                    {
                        var iv = JsonConvert.DeserializeObject<ItemValue>(item);
                        // TransGuid turns the stored CustomerId text back into a Guid for the
                        // comparisons.
                        Guid cusId = Transform.TransGuid(iv.Key);
                        if (cusId == manuId)
                        {

                            reData.Add(iv.Value);
                        }
                        else if (cusId == affidataId)
                        {
                            reData.Add(iv.Value);
                        }
                        else if (cusId == superiorId)
                        {
                            reData.Add(iv.Value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a member that does not parse as an ItemValue, is handled,
                // and the tips gathered so far are returned.
                ex.HandleException();
            }
            return reData;
        }

        /// <summary>
        /// 设置品牌搜索提示
        /// </summary>
        /// <param name="manuId"></param>
        public static void SetSearchProductATips(string dbName, Guid manuId)
        {
            // Loads up to 100000 products where Release=1, ordered by OrderIndex, reading only
            // Name and CustomerId. The query does not filter by manuId; manuId only chooses the
            // Redis key.
            var list = new ProductDataBll(dbName).GetList(100000, "Name,CustomerId", "Release=1", "OrderIndex");
            if (list != null && list.Rows.Count > 0)
            {
                var names = new List<string>();
                foreach (DataRow row in list.Rows)
                {
                    var iv = new ItemValue()
                    {
                        Key = row["CustomerId"].ToString(),
                        Value = row["Name"].ToString()
                    };
                    // Each member is a JSON pair of CustomerId and Name, so the same name from two
                    // customers gives two members.
                    names.Add(JsonConvert.SerializeObject(iv));
                }
                RedisBaseHelper.AddSet(RedisKeyHelper.SearchProductTipReidsKey(manuId), names);
            }
        }

        /// <summary>
        /// 针对指定供应商刷新搜索缓存
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="manuId"></param>
        public static void SetSearchProductTips(string dbName, Guid manuId, Model.ProductData proItem)
        {
            // Adds one tip only when the set already exists. Otherwise the whole set is rebuilt
            // from the database instead of adding just this product.
            if (RedisBaseHelper.ContainsKey(RedisKeyHelper.SearchProductTipReidsKey(manuId)))
            {
                RedisBaseHelper.AddSet(RedisKeyHelper.SearchProductTipReidsKey(manuId), JsonConvert.SerializeObject(new ItemValue { Key = proItem.CustomerId.ToString(), Value = proItem.Name }));

            }
            else
            {
                SetSearchProductATips(dbName, manuId);
            }
        }
        /// <summary>
        /// 批量追加搜索提示
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="manuId"></param>
        /// <param name="proList"></param>
        public static void SetSearchProductTips(string dbName, Guid manuId, List<string> proList)
        {
            // Uses the same existence check as the single-product overload. Entries in proList
            // pass GetSearchProductTips1's filter only if they contain "Key" and parse as an
            // ItemValue.
            if (RedisBaseHelper.ContainsKey(RedisKeyHelper.SearchProductTipReidsKey(manuId)))
            {
                RedisBaseHelper.AddSet(RedisKeyHelper.SearchProductTipReidsKey(manuId), proList);

            }
            else
            {
                SetSearchProductATips(dbName, manuId);
            }
        }
        #endregion

        #region 产品属性数据
        /// <summary>
        /// 刷新缓存
        /// </summary>
        /// <param name="item"></param>
        public static void SetUnitData(Model.UnitData item)
        {
            // All units share a single hash named "UnitData", with IdStr as the field. GetUnitData
            // looks a unit up by unitId.ToString(), so IdStr must produce the same text.
            if (item == null)
                return;
            var productRedis = JsonConvert.SerializeObject(item);
            RedisBaseHelper.SetHashData("UnitData", item.IdStr, productRedis);
        }
        /// <summary>
        /// 批量刷新缓存
        /// </summary>
        /// <param name="list"></param>
        public static void SetUnitData(List<Model.UnitData> list)
        {
            // A null list is ignored, and an empty list writes nothing.
            if (list == null)
                return;
            foreach (var item in list)
            {
                var brandRedis = JsonConvert.SerializeObject(item);
                RedisBaseHelper.SetHashData("UnitData", item.IdStr, brandRedis);
            }
        }
        /// <summary>
        /// 获取单位
        /// </summary>
        /// <param name="unitId"></param>
        /// <returns></returns>
        public static Model.UnitData GetUnitData(string dbName, long unitId)
        {
            Model.UnitData reData = null;
            try
            {
                var hashValue = RedisBaseHelper.GetHashData("UnitData", unitId.ToString());
                if (!string.IsNullOrEmpty(hashValue))
                {
                    reData = JsonConvert.DeserializeObject<Model.UnitData>(hashValue);
                }
                if (reData == null)
                {

                    UnitDataBll dataBll = new UnitDataBll(dbName);
                    // If the hash exists, the miss concerns one unit, so only that row is loaded
                    // and added. If the hash is missing entirely, every unit is loaded and cached
                    // in one pass, so later lookups hit the cache.
                    if (RedisBaseHelper.ContainsKey("UnitData"))
                    {
                        reData = dataBll.GetModel(unitId);
                        if (reData != null)
                        {
                            RedisBll.SetUnitData(reData);
                        }
                    }
                    else
                    {
                        var unitList = dataBll.GetModelList();
                        SetUnitData(unitList);
                        if (unitList != null)
                        {
                            // The requested unit is picked from the full list. The result is null
                            // if no unit has that id.
                            reData = unitList.FirstOrDefault(t => { return t.Id == unitId; });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are handled and null is returned, so callers cannot tell a failure from a
                // missing unit.
                ex.HandleException();
            }
            return reData;
        }

        /// <summary>
        /// Returns the unit's name, or an empty string when no unit is found. If GetUnitData yields
        /// null, it makes a second attempt through the UnitData class directly.
        /// </summary>
        public static string GetUnitName(string dbName, long unitId)
        {
            string reData = string.Empty;
            var unitModel = GetUnitData(dbName, unitId);
            if (unitModel == null)
            {
                unitModel = new UnitData(dbName).GetModel(unitId);
                if (unitModel != null)
                {
                    reData = unitModel.Name;
                }
            }
            else
            {
                reData = unitModel.Name;
            }
            return reData;
        }
        #endregion

        #region 二维码参数
        /// <summary>
        /// 刷新代言二维码参数
        /// </summary>
        /// <param name="data"></param>
        public static void SetQRCodeParam(AttachmentDataSys data)
        {
            // Delegates straight to RedisDal with no added logic, as do the remove and get methods
            // below.
            DAL.RedisDal.SetQRCodeParam(data);
        }
        /// <summary>
        /// 移除二维码参数
        /// </summary>
        /// <param name="codeId"></param>
        public static void RemoveQRCodeParam(long codeId)
        {
            DAL.RedisDal.RemoveQRCodeParam(codeId);

        }
        /// <summary>
        /// 获取代言二维码参数
        /// </summary>
        /// <param name="codeId"></param>
        public static AttachmentDataSys GetQRCodeParam(long codeId)
        {
            return DAL.RedisDal.GetQRCodeParam(codeId);
        }
        #endregion

        #region 导入进度状态
        /// <summary>
        /// 获取导入进度
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public object GetImportProgress(Guid manuId, Guid affidataId, string key)
        {
            // The value comes back as a plain object, so callers must convert it themselves.
            return RedisBase.GetStringValueT<object>(RedisKeyHelper.ImportProgress(manuId, affidataId, key));
        }
        /// <summary>
        /// 设置导入进度
        /// </summary>
        /// <param name="key"></param>
        /// <param name="content"></param>
        public void SetImportProgress(Guid manuId, Guid affidataId, string key, object content)
        {
            // Writes the key that GetImportProgress reads. The key combines manuId, affidataId and
            // the caller's key, so imports with different key strings do not collide.
            RedisBaseHelper.SetDObj_Days(RedisKeyHelper.ImportProgress(manuId, affidataId, key), content, 1);
        }
        /// <summary>
        /// 删除导入进度
        /// </summary>
        /// <param name="key"></param>
        public void RemoveImportProgress(Guid manuId, Guid affidataId, string key)
        {
            RedisBase.Remove(RedisKeyHelper.ImportProgress(manuId, affidataId, key));
        }
        #endregion

        #region 权限设置
        /// <summary>
        /// Groups role rows by StaffId and stores one hash field per staff member holding their
        /// joined PowerRoleId values. For example, staff S with roles 3 and 8 becomes field S =
        /// "3,8". Fields for staff not in the list are left as they are.
        /// </summary>
        public static void SetStaffRole(Guid manufacturersId, List<Model.Staff_role_mid> list)
        {
            if (list == null)
                return;
            var staffRoleKVList = new List<KeyValuePair<string, string>>();
            foreach (var grp in list.GroupBy(t => { return t.StaffId; }))
            {
                staffRoleKVList.Add(new KeyValuePair<string, string>(grp.Key.ToString(), string.Join(",", grp.Select(t => { return t.PowerRoleId; }))));
            }
            RedisBase.SetHashData(RedisKeyHelper.Power_StaffRole(manufacturersId), staffRoleKVList);
        }

        public static List<string> GetStaffRole(string dbName, Guid manufacturersId, Guid staffId)
        {
            // A missing or empty field triggers a database load, which is written back through
            // SetStaffRole.
            var powerRole = RedisBaseHelper.GetHashData(RedisKeyHelper.Power_StaffRole(manufacturersId), staffId.ToString());
            if (string.IsNullOrEmpty(powerRole))
            {
                var staffRoleList = new Staff_role_mid(dbName).GetModelList(string.Format("StaffId='{0}'", staffId));
                RedisBll.SetStaffRole(manufacturersId, staffRoleList);
                // For a staff member with no roles, the joined string is empty and the Split below
                // returns a list holding one empty string, not an empty list.
                powerRole = string.Join(",", staffRoleList.Select(t => { return t.PowerRoleId; }));
            }
            return powerRole.Split(',').ToList();
        }
        public static void DeleteStaffRole(Guid manufacturersId, Guid staffId)
        {
            // Removing the field makes the next GetStaffRole reload this staff member's roles from
            // the database.
            RedisBaseHelper.DeleteHashData(RedisKeyHelper.Power_StaffRole(manufacturersId), staffId.ToString());
        }

        /// <summary>
        /// Uses the same grouping as SetStaffRole, by PowerRoleId, storing each role's joined
        /// PowerNo values. For example, role 3 with powers 101 and 205 becomes field 3 = "101,205".
        /// </summary>
        public static void SetPowerData(Guid manufacturersId, List<Model.PowerData> list)
        {
            if (list == null)
                return;
            var powerDataKVList = new List<KeyValuePair<string, string>>();
            foreach (var grp in list.GroupBy(t => { return t.PowerRoleId; }))
            {
                powerDataKVList.Add(new KeyValuePair<string, string>(grp.Key.ToString(), string.Join(",", grp.Select(t => { return t.PowerNo; }))));
            }
            RedisBase.SetHashData(RedisKeyHelper.Power_PowerData(manufacturersId), powerDataKVList);
        }
        public static List<string> GetPowerData(string dbName, Guid manufacturersId, long powerRoleId)
        {
            // Single-role lookup with the same reload-on-miss pattern. The result is the role's
            // power numbers as strings.
            var powers = RedisBaseHelper.GetHashData(RedisKeyHelper.Power_PowerData(manufacturersId), powerRoleId.ToString());
            if (string.IsNullOrEmpty(powers))
            {
                var powerList = new PowerDataBll(dbName).GetModelList(string.Format("PowerRoleId={0}", powerRoleId));
                RedisBll.SetPowerData(manufacturersId, powerList);
                powers = string.Join(",", powerList.Select(t => { return t.PowerNo; }));
            }
            return powers.Split(',').ToList();
        }
        public static List<string> GetPowerData(string dbName, Guid manufacturersId, string powerRoleIds)
        {
            var powerData = new List<string>();

            // Fetches several role fields at once. Empty fields are dropped and the rest are split
            // on commas, so cached "101,205" and "300" for roles "3,8" give three power strings.
            var cachedPowers = RedisBase.GetHashData(RedisKeyHelper.Power_PowerData(manufacturersId), powerRoleIds.Split(','));
            powerData = cachedPowers == null ? null : cachedPowers.Where(t => { return !string.IsNullOrEmpty(t); }).SelectMany(t => { return t.Split(','); }).ToList();
            // If no listed role has cached powers, all of them are reloaded in one IN query. Blank
            // ids are dropped and each id goes through TransInt64 before joining, so only numeric
            // text reaches the IN list.
            if (powerData == null || powerData.Count == 0)
            {
                var roleIds = string.Join(",", powerRoleIds.Split(',').Where(t => { return !string.IsNullOrWhiteSpace(t); }).Select(t => { return Transform.TransInt64(t); }));
                var powerList = new PowerDataBll(dbName).GetModelList(string.Format("PowerRoleId IN ({0})", roleIds));
                RedisBll.SetPowerData(manufacturersId, powerList);
                // The reload path builds the result from PowerNoStr, while the cached path uses
                // the stored PowerNo text.
                powerData = powerList.Select(t => { return t.PowerNoStr; }).ToList();
            }
            return powerData;
        }
        public static void DeletePowerData(Guid manufacturersId, long powerRoleId)
        {
            // Dropping a role's field makes the next GetPowerData call for it reload from the
            // database.
            RedisBaseHelper.DeleteHashData(RedisKeyHelper.Power_PowerData(manufacturersId), powerRoleId.ToString());
        }

        /// <summary>
        /// A staff member holds a power when any of their roles lists it. Roles are checked in
        /// order and the loop stops at the first match. For example, roles "3,8" with role 8
        /// holding "101" return true for 101 after two lookups.
        /// </summary>
        public static bool CheckStaffPower(string dbName, Guid manufacturersId, Guid staffId, long powerNo)
        {
            var powerRoleIds = GetStaffRole(dbName, manufacturersId, staffId);
            foreach (var item in powerRoleIds)
            {
                var powers = GetPowerData(dbName, manufacturersId, Transform.TransInt64(item));
                // The check compares strings, so powerNo must match the stored text exactly: 101
                // matches "101".
                if (powers.Contains(powerNo.ToString()))
                {
                    return true;
                }
            }
            return false;
        }

        public static void DeleteManuConnManager()
        {
            // Clears the one key returned by ManuConnManager, which takes no arguments.
            RedisBaseHelper.Remove(RedisKeyHelper.ManuConnManager());
        }
        #endregion

        #region 微信小程序token
        /// <summary>
        /// 获取微信小程序token
        /// </summary>
        /// <param name="affidataId"></param>
        /// <returns></returns>
        public static string GetWxSmallAccessToken(Guid affidataId)
        {
            // Both token overloads build keys from the prefix "WxSmallAccessToken:". The two are
            // told apart only by the text after it, an affidataId here and an appId below.
            return RedisBaseHelper.GetT<string>(string.Format("WxSmallAccessToken:{0}", affidataId));
        }
        /// <summary>
        /// 设置微信小程序token
        /// </summary>
        /// <param name="affidataId"></param>
        /// <returns></returns>
        public static void SetWxSmallAccesstoken(Guid affidataId, string value)
        {
            // The expiry is an absolute local time one hour from now.
            var dt = DateTime.Now.AddHours(1);
            RedisBase.SetStringValueD(string.Format("WxSmallAccessToken:{0}", affidataId), value, dt);
        }

        /// <summary>
        /// 获取微信小程序token
        /// </summary>
        /// <param name="appId"></param>
        /// <returns></returns>
        public static string GetWxSmallAccessToken(string appId)
        {
            return RedisBaseHelper.GetT<string>("WxSmallAccessToken:" + appId);
        }

        /// <summary>
        /// 设置微信小程序token
        /// </summary>
        /// <param name="appId"></param>
        public static void SetWxSmallAccesstoken(string appId, string value)
        {
            // Same one-hour absolute expiry as the affidataId overload.
            var dt = DateTime.Now.AddHours(1);
            RedisBase.SetStringValueD("WxSmallAccessToken:" + appId, value, dt);
        }
        #endregion

        #region 类别跳转链接
        /// <summary>
        /// 缓存类别跳转链接
        /// </summary>
        /// <param name="categoryId"></param>
        /// <param name="model"></param>
        public static void SetCategoryJumpLink(long categoryId, Model.ProductCategoryJumpLink model)
        {
            // Stored through SetT with no lifetime argument, unlike the SetDT_Days entries.
            RedisBaseHelper.SetT<Model.ProductCategoryJumpLink>(RedisKeyHelper.CategoryJumpRedisKey(categoryId), model);
        }

        public static Model.ProductCategoryJumpLink GetCategoryJumpLink(string dbName, long categoryId)
        {
            var item = RedisBaseHelper.GetT<Model.ProductCategoryJumpLink>(RedisKeyHelper.CategoryJumpRedisKey(categoryId));
            if (item == null)
            {
                var model = new ProductCategoryJumpLink(dbName).GetModel(categoryId);
                // A missing category is cached as an empty link with ItemId and Value1 set to
                // empty strings. Later calls return that placeholder without querying the database
                // until SetCategoryJumpLink writes again.
                if (model == null)
                {
                    model = new Model.ProductCategoryJumpLink();
                    model.ItemId = string.Empty;
                    model.Value1 = string.Empty;
                }
                item = model;
                SetCategoryJumpLink(categoryId, item);
            }

            return item;
        }

        #endregion

        #region 推送
        /// <summary>
        /// 设置推送id
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="Cid"></param>
        public static void SetCid(Guid userId, string Cid)
        {
            // Stored through SetT with no lifetime argument. There is one key per user.
            RedisBaseHelper.SetT<string>(RedisKeyHelper.UserCidKey(userId), Cid);
        }

        /// <summary>
        /// 获取推送id
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static string GetCid(Guid userId)
        {
            return RedisBaseHelper.GetT<string>(RedisKeyHelper.UserCidKey(userId));
        }
        /// <summary>
        /// 移除推送id
        /// </summary>
        /// <param name="userId"></param>
        public static void RemoveCid(Guid userId)
        {
            RedisBaseHelper.Remove(RedisKeyHelper.UserCidKey(userId));

        }
        #endregion

        #region
        /// <summary>
        /// Guards CanBuy's read, decide and append sequence. As a static object it orders calls
        /// only within this process.
        /// </summary>
        private static object lockObj = new object();
        /// <summary>
        /// Returns 1 when the order may proceed, 0 when it must wait behind another customer, and
        /// -1 when it is refused. A customer not yet in the queue is appended.
        /// </summary>
        public static int CanBuy(long itemId, long orderId, Guid customerId)
        {
            int rstate = 0;
            lock (lockObj)
            {
                // The queue is the Redis list "BuyQueen" followed by itemId. It is read in full
                // and parsed.
                var queen = GetBuyQueen(itemId) ?? new List<QueenOrder>();
                // Every check logs the order, customer, time and current queue through
                // HandleException, with "Buy" as the second argument.
                ExceptionHandler.HandleException(string.Format("OrderId:{0},customerId:{1},Time{2},queen:{3}", orderId, customerId, DateTime.Now, JsonConvert.SerializeObject(queen)), "Buy");
                // Empty queue: the order is queued and allowed at once.
                if (queen == null || queen.Count == 0)
                {
                    SetBuyQueen(itemId, orderId, customerId);
                    rstate = 1;
                }
                else if (queen.Where(t => { return t.CustomerId == customerId && t.OrderId != orderId; }).Count() > 0)
                {
                    // The same customer already queued with a different order is refused, whatever
                    // position that entry holds.
                    rstate = -1;
                }
                else
                {
                    // Otherwise only the head may proceed. With queue [A order 7, B order 9], A
                    // with order 7 gets 1 and B with order 9 gets 0.
                    var first = queen.FirstOrDefault();
                    if (first.CustomerId == customerId)
                    {
                        if (first.OrderId == orderId)
                        {
                            rstate = 1;
                        }
                        else
                        {
                            rstate = -1;
                        }
                    }
                    else
                    {
                        rstate = 0;
                    }//未排队进入排队
                    // A customer not yet queued is appended at the end, gets 0 on this call, and
                    // moves up as earlier entries are removed.
                    if (queen.Where(t => { return t.CustomerId == customerId; }).FirstOrDefault() == null)
                    {
                        SetBuyQueen(itemId, orderId, customerId);
                    }
                }
            }
            return rstate;
        }

        /// <summary>
        /// Appends at the right end, then sets the key to expire ten seconds from now. Each append
        /// pushes that deadline back, so an idle queue vanishes ten seconds after its last append.
        /// </summary>
        public static void SetBuyQueen(long itemId, long orderId, Guid customerId)
        {
            var qo = new QueenOrder()
            {
                OrderId = orderId,
                CustomerId = customerId
            };
            RedisBase.AddItemToListRight("BuyQueen" + itemId, JsonConvert.SerializeObject(qo));
            RedisBase.ExpireAt("BuyQueen" + itemId, System.DateTime.Now.AddSeconds(10));
        }
        public static IList<QueenOrder> GetBuyQueen(long itemId)
        {
            // Returns an empty list, never null, when the key has no items.
            IList<QueenOrder> result = new List<QueenOrder>();
            var queen = RedisBase.GetAllItems("BuyQueen" + itemId);
            if (queen != null)
            {
                foreach (var item in queen)
                {
                    result.Add(JsonConvert.DeserializeObject<QueenOrder>(item));
                }
            }
            return result;
        }
        public static void RemoveFirstBuyQueen(long itemId)
        {
            // Removes the head entry, so the next queued order becomes the one CanBuy allows.
            RedisBase.RemoveStartFromList("BuyQueen" + itemId);
        }
        public static void RemoveBuyQueen(long itemId, long orderId, Guid customerId)
        {
            var qo = new QueenOrder()
            {
                OrderId = orderId,
                CustomerId = customerId
            };
            // Removes by value: the entry is rebuilt and serialised the same way as in
            // SetBuyQueen, so it matches only when the JSON text is identical.
            RedisBase.RemoveItemFromList("BuyQueen" + itemId, JsonConvert.SerializeObject(qo));
        }
        /// <summary>
        /// One queue entry, pairing an order with the customer who placed it, stored as JSON in the
        /// buy-queue list.
        /// </summary>
        public class QueenOrder
        {
            public long OrderId { get; set; }
            public Guid CustomerId { get; set; }
        }
        #endregion

        #region 选品是否显示小程序二维码
        /// <summary>
        /// 设置选品是否显示小程序二维码
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="type">0不显示1显示</param>
        public static void SetProductListQRShow(Guid accountId, int type)
        {
            // GetProductListQRShow reads the raw string and treats only "1" as show, so any other
            // stored value, or none, means hide.
            RedisBaseHelper.SetT<int>(string.Format("ProductListQRShowType:{0}", accountId), type);
        }

        /// <summary>
        /// 获取选品是否显示小程序二维码
        /// </summary>
        /// <param name="accountId"></param>
        /// <returns></returns>
        public static bool GetProductListQRShow(Guid accountId)
        {
            return RedisBaseHelper.GetStringValue(string.Format("ProductListQRShowType:{0}", accountId)) == "1";
        }

        #endregion

        #region
        public static bool GetImageSearchIsUpdate(Guid affidataId)
        {
            // Uses the same test as the QR flag: only a stored "1" counts as updated.
            return RedisBaseHelper.GetStringValue(string.Format("ImageSearchUpdateState:{0}", affidataId)) == "1";
        }

        public static void SetImageSearchIsUpdate(Guid affidataId, int state)
        {
            RedisBaseHelper.SetT<int>(string.Format("ImageSearchUpdateState:{0}", affidataId), state);
        }
        #endregion

        #region 用户dbName
        /// <summary>
        /// 获取用户dbName
        /// </summary>
        /// <param name="affidataId"></param>
        /// <returns></returns>
        public static string GetDbName(Guid affidataId)
        {
            // Database name cached per affidataId; the result is null when nothing is stored.
            // SetDbName writes it with a lifetime argument of 1.
            return RedisBaseHelper.GetT<string>(string.Format("dbName:{0}", affidataId));
        }
        /// <summary>
        /// 设置用户dbName
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="dbName"></param>
        public static void SetDbName(Guid affidataId, string dbName)
        {
            RedisBaseHelper.SetDObj_Days(string.Format("dbName:{0}", affidataId), dbName, 1);
        }
        #endregion

        #region MvcThrottleAttribute
        public static void SetMvcThrottleLogger(string message)
        {
            // Both branches append the message. Only the branch for a missing key sets an expiry,
            // one day from now, so the list expires one day after its first entry and later
            // appends do not extend it.
            if (RedisBase.ContainsKey("MvcThrottleLogger"))
            {
                RedisBase.AddItemToListRight("MvcThrottleLogger", message);
            }
            else
            {
                RedisBase.AddItemToListRight("MvcThrottleLogger", message);
                RedisBase.ExpireAt("MvcThrottleLogger", DateTime.Now.AddDays(1));
            }
        }
        /// <summary>
        /// Prefix shared by the throttle keys in this region.
        /// </summary>
        private static string prefixThrottleKey = "Throttle:";
        public static void SetMvcThrottle(string key, object value, TimeSpan timeSpan)
        {
            // The span is turned into an absolute expiry by adding its total seconds to the local
            // time now.
            RedisBase.SetStringValueDT(prefixThrottleKey + key, value, DateTime.Now.AddSeconds(timeSpan.TotalSeconds));
        }
        public static string GetMvcThrottle(string key)
        {
            return RedisBase.GetStringValue(prefixThrottleKey + key);
        }
        public static void RemoveMvcThrottle()
        {
            RedisBase.Remove(prefixThrottleKey + "*");
        }
        public static void RemoveMvcThrottle(string key)
        {
            RedisBase.Remove(prefixThrottleKey + key);
        }
        #endregion

        public static void SetCostTime(string key, string message)
        {
            // Appends the message to a list under the caller's key with no expiry. RemoveCostTime
            // deletes the whole list.
            RedisBase.AddItemToListRight(key, message);
        }

        public static void RemoveCostTime(string key)
        {
            RedisBase.Remove(key);
        }
    }
}
