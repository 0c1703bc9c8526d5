/*
 * Wraps the WeChat mini program live-broadcast HTTP endpoints for rooms and goods behind methods
 * that each return a ReturnData. The constructor fetches an access token once through WeChatBll,
 * and every public method checks that token before doing anything else. A method then builds a
 * parameter object, serializes it with Json.NET, sends it with the token in the query string, and
 * parses the reply into a result type whose errcode sets Result. Message always comes from
 * ConverErrorCode, and any exception becomes "异常". Only AddLiveProduct also reads and writes local
 * LiveProductWX records.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 微信直播内容通道
    /// </summary>
    public class WXLiveBll
    {
        /// <summary>
        /// Convenience constructor that forwards an empty database name. That name later reaches
        /// the LiveProductWX data-access objects that AddLiveProduct and AuditLiveProduct create.
        /// </summary>
        public WXLiveBll(Guid manufacturersId, Guid affidataId) : this(manufacturersId, affidataId, "")
        { }

        /// <summary>
        /// 微信Token
        /// </summary>
        private string accesstoken = string.Empty;

        #region 构造函数

        /// <summary>
        /// Database name passed to the data-access objects each method creates. It is empty when
        /// the two-argument constructor is used.
        /// </summary>
        private string _dbname = string.Empty;

        /// <summary>
        /// Stores the database name first, then fetches the token for this manufacturer and
        /// affiliate pair and trims spaces from both ends. An empty token is reported here. Every
        /// public method checks the token again and returns a failed ReturnData without sending any
        /// HTTP request, so an instance holding an empty token never calls WeChat.
        /// </summary>
        public WXLiveBll(Guid manufacturersId, Guid affidataId, string dbName)
        {
            _dbname = dbName;
            accesstoken = WeChatBll.GetAccessToken(manufacturersId, affidataId).Trim(' ');
            if (string.IsNullOrEmpty(accesstoken))
                ExceptionHandler.HandleException("微信直播，获取token失败");
        }

        #endregion 构造函数

        #region 直播间管理

        /// <summary>
        /// 创建直播间
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="liveItem"></param>
        /// <returns></returns>
        public ReturnData AddLiveBroadcast(Guid manufacturersId, Model.LiveBroadcast liveItem)
        {
            // Result starts false and Message starts as "失败". Every method here uses this same
            // starting state, so any path that returns early, before a reply is parsed, reports
            // failure.
            ReturnData result = new ReturnData { Message = "失败" };
            // This token guard is repeated at the top of each public method. It replaces the
            // message with "获取accesstoken失败" and returns before the try block.
            if (string.IsNullOrEmpty(accesstoken))
            {
                result.Message = "获取accesstoken失败";
                return result;
            }
            try
            {
                String coverImgUrl = string.Empty, shareImgUrl = string.Empty, feedsimgUrl = string.Empty;

                new WeChatBll(_dbname);

                // One fixed string fills the cover, share and feeds image fields, so every room
                // created here carries the same image value whatever liveItem holds.
                var imgPath = "xdddHoLi1cOSk8gLOtN5G-qPYIGOe9Lj4zT9GSV7wg-nJKjxkHM_1bAvkDQsBNQ9";
                feedsimgUrl = imgPath;
                shareImgUrl = imgPath;
                coverImgUrl = imgPath;
                // Anchor name and anchor WeChat ID are fixed values. Share and customer service
                // are closed (1), while likes, goods and replay stay open (0). Comments follow
                // liveItem.IsComment: true gives closeComment 0 and false gives 1. BeginDate and
                // EndDate go through TimeHelper.ConvertDateTimeInt and ToInt to become the integer
                // times in the request.
                WeChatLiveRoomAddParam param = new WeChatLiveRoomAddParam
                {
                    name = liveItem.Title,
                    type = liveItem.LivingType,
                    startTime = TimeHelper.ConvertDateTimeInt(liveItem.BeginDate).ToInt(),
                    endTime = TimeHelper.ConvertDateTimeInt(liveItem.EndDate).ToInt(),
                    anchorName = "主账号",
                    anchorWechat = "demoanchor1",
                    createrWechat = "",
                    isFeedsPublic = 0,
                    closeLike = 0,
                    closeGoods = 0,
                    closeComment = liveItem.IsComment ? 0 : 1,
                    closeReplay = 0,
                    closeShare = 1,
                    closeKf = 1,
                    coverImg = coverImgUrl,
                    shareImg = shareImgUrl,
                    feedsImg = feedsimgUrl
                };
                param.startTime = TimeHelper.ConvertDateTimeInt(liveItem.BeginDate).ToInt();
                param.endTime = TimeHelper.ConvertDateTimeInt(liveItem.EndDate).ToInt();
                // The token is sent as the access_token query parameter and the body is the
                // serialized param. The reply string is parsed as WeChatLiveRoomAddResult so that
                // roomId can be read along with errcode.
                var res = HttpHelper.ApiPost(liveCreateUrl + "?access_token=" + accesstoken, JsonConvert.SerializeObject(param), null);
                WeChatLiveRoomAddResult jsonResult = JsonConvert.DeserializeObject<WeChatLiveRoomAddResult>(res);
                // On errcode 0 the new room ID becomes ReturnObj, and the caller is expected to
                // store it as the room's WxRoomId for later edits. On any other code ReturnObj
                // stays unset.
                if (jsonResult.errcode == 0)
                {
                    result.Result = true;
                    result.ReturnObj = jsonResult.roomId;
                }
                // Message is set on both success and failure, so a successful call ends with "成功"
                // instead of the initial "失败".
                result.Message = ConverErrorCode(jsonResult);
            }
            catch (Exception ex)
            {
                // Any exception ends here with Result false. This includes a reply that cannot be
                // parsed, or one that deserializes to null and then throws when errcode is read.
                // The exception itself is passed to ExceptionHandler.
                result.Message = "异常";
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }

        /// <summary>
        /// 编辑直播间
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="liveItem"></param>
        /// <returns></returns>
        public ReturnData EditLiveBroadcast(Guid manufacturersId, Model.LiveBroadcast liveItem)
        {
            ReturnData result = new ReturnData { Message = "失败" };
            if (string.IsNullOrEmpty(accesstoken))
            {
                result.Message = "获取accesstoken失败";
                return result;
            }
            try
            {
                var coverImgUrl = string.Empty;
                var shareImgUrl = string.Empty;
                var feedsimgUrl = string.Empty;

                var imgPath = "xdddHoLi1cOSk8gLOtN5G-qPYIGOe9Lj4zT9GSV7wg-nJKjxkHM_1bAvkDQsBNQ9";
                feedsimgUrl = imgPath;
                shareImgUrl = imgPath;
                coverImgUrl = imgPath;
                // Uses the same field values as AddLiveBroadcast, plus id taken from
                // liveItem.WxRoomId through ToInt, which names the room to change. Every field is
                // sent again, not only the ones that changed, so the edit rebuilds the whole room
                // description from liveItem.
                WeChatLiveRoomAddParam param = new WeChatLiveRoomAddParam
                {
                    id = liveItem.WxRoomId.ToInt(),
                    name = liveItem.Title,
                    type = liveItem.LivingType,
                    startTime = TimeHelper.ConvertDateTimeInt(liveItem.BeginDate).ToInt(),
                    endTime = TimeHelper.ConvertDateTimeInt(liveItem.EndDate).ToInt(),
                    anchorName = "主账号",
                    anchorWechat = "demoanchor1",
                    createrWechat = "",
                    isFeedsPublic = 0,
                    closeLike = 0,
                    closeGoods = 0,
                    closeComment = liveItem.IsComment ? 0 : 1,
                    closeReplay = 0,
                    closeShare = 1,
                    closeKf = 1,
                    coverImg = coverImgUrl,
                    shareImg = shareImgUrl,
                    feedsImg = feedsimgUrl
                };
                var res = HttpHelper.ApiPost(liveEditUrl + "?access_token=" + accesstoken, JsonConvert.SerializeObject(param), null);
                WeChatLiveRoomAddResult jsonResult = JsonConvert.DeserializeObject<WeChatLiveRoomAddResult>(res);
                // A successful edit returns no ReturnObj; the caller gets only Result and Message.
                if (jsonResult.errcode == 0)
                {
                    result.Result = true;
                }
                result.Message = ConverErrorCode(jsonResult);
            }
            catch (Exception ex)
            {
                result.Message = "异常";
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }

        /// <summary>
        /// 删除直播间
        /// </summary>
        /// <param name="roomId">直播间ID</param>
        /// <returns></returns>
        public ReturnData DeleteLiveBroadcast(int roomId)
        {
            ReturnData result = new ReturnData { Message = "失败" };
            if (string.IsNullOrEmpty(accesstoken))
            {
                result.Message = "获取accesstoken失败";
                return result;
            }
            try
            {
                // The body is a single roomId property, serialized as an object with one numeric
                // field.
                var param = new { roomId = roomId };

                var res = HttpHelper.ApiPost(liveDeleteUrl + "?access_token=" + accesstoken, JsonConvert.SerializeObject(param), null);
                WeChatBaseResult jsonResult = JsonConvert.DeserializeObject<WeChatBaseResult>(res);
                // Result is set directly from errcode == 0. Calls with no payload to return use
                // this pattern, and they read the reply only as WeChatBaseResult.
                result.Result = jsonResult.errcode == 0;
                result.Message = ConverErrorCode(jsonResult);
            }
            catch (Exception ex)
            {
                result.Message = "异常";
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }

        /// <summary>
        /// 拉取正在直播的房间列表
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public ReturnData GetLiveBroadcastListAdd(int pageIndex, int pageSize)
        {
            // Passes the status codes 101, 102 and 105 as the filter, so only rooms whose
            // live_status is one of these is returned. Paging still applies to the server list
            // before filtering, so a page can hold fewer rooms than pageSize.
            List<int> stateList = new List<int> { 101, 102, 105 };
            return GetLiveBroadcastList(pageIndex, pageSize, stateList);
        }

        /// <summary>
        /// 拉取直播间
        /// </summary>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">每页的房间数量</param>
        /// <param name="stateList">需要保留的直播状态，为空时不过滤</param>
        public ReturnData GetLiveBroadcastList(int pageIndex, int pageSize, List<int> stateList = null)
        {
            ReturnData result = new ReturnData { Message = "失败" };
            if (string.IsNullOrEmpty(accesstoken))
            {
                result.Message = "获取accesstoken失败";
                return result;
            }
            try
            {
                // Turns a 1-based page into a start offset: pageIndex 3 with pageSize 20 gives
                // start 40. A pageIndex of 0 or less gives a negative offset, which is clamped to
                // 0.
                int startIndex = (pageIndex - 1) * pageSize;
                if (startIndex < 0)
                {
                    startIndex = 0;
                }
                // A pageSize below 1 is replaced by 10 for the limit, but startIndex was already
                // computed from the raw size. For example, pageIndex 5 with pageSize 0 gives start
                // 0 and limit 10, which is the first page.
                int limit = pageSize < 1 ? 10 : pageSize;
                var searchObj = new { start = startIndex, limit = limit };

                // Unlike the other methods, this one sends its JSON body through
                // CommonMethod.WebRequestPostOrGet. The reply is parsed as WeChatLiveResult, which
                // holds the room_info list.
                var res = CommonMethod.WebRequestPostOrGet(liveinfoUrl + "?access_token=" + accesstoken, JsonConvert.SerializeObject(searchObj));
                WeChatLiveResult jsonResult = JsonConvert.DeserializeObject<WeChatLiveResult>(res);
                if (jsonResult.errcode == 0)
                {
                    result.Result = true;
                    // A null or empty stateList means no filtering, and the server's list is
                    // returned as it is. Otherwise a new List is returned that keeps only rooms
                    // whose live_status is in stateList, in the server's order.
                    if (stateList == null || stateList.Count == 0)
                    {
                        result.ReturnObj = jsonResult.room_info;
                    }
                    else
                    {
                        result.ReturnObj = jsonResult.room_info.Where(t => stateList.Contains(t.live_status)).ToList();
                    }
                }
                result.Message = ConverErrorCode(jsonResult);
            }
            catch (Exception ex)
            {
                result.Message = "异常";
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }

        /// <summary>
        /// Fetches replay entries for one room from the same endpoint GetLiveBroadcastList uses;
        /// the body's action "get_replay" and room_id tell the two requests apart. Paging clamps
        /// the same way, so the defaults 1 and 10 give start 0 and limit 10.
        /// </summary>
        public ReturnData GetLiveBroadcastReplay(int roomId, int pageIndex = 1, int pageSize = 10)
        {
            ReturnData result = new ReturnData { Message = "失败" };
            if (string.IsNullOrEmpty(accesstoken))
            {
                result.Message = "获取accesstoken失败";
                return result;
            }
            try
            {
                int startIndex = (pageIndex - 1) * pageSize;
                if (startIndex < 0)
                {
                    startIndex = 0;
                }
                int limit = pageSize < 1 ? 10 : pageSize;
                var searchObj = new { action = "get_replay", room_id = roomId, start = startIndex, limit = limit };

                var res = HttpHelper.ApiPost(liveinfoUrl + "?access_token=" + accesstoken, JsonConvert.SerializeObject(searchObj), null);
                WeChatLiveReplayResult jsonResult = JsonConvert.DeserializeObject<WeChatLiveReplayResult>(res);
                if (jsonResult.errcode == 0)
                {
                    result.Result = true;
                    // ReturnObj is only the live_replay collection, not the whole reply.
                    result.ReturnObj = jsonResult.live_replay;
                }
                result.Message = ConverErrorCode(jsonResult);
            }
            catch (Exception ex)
            {
                result.Message = "异常";
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }

        /// <summary>
        /// 获取直播间推流地址
        /// </summary>
        /// <param name="roomId"></param>
        /// <returns></returns>
        public ReturnData GetLivePushUrl(int roomId)
        {
            ReturnData result = new ReturnData { Message = "失败" };
            if (string.IsNullOrEmpty(accesstoken))
            {
                result.Message = "获取accesstoken失败";
                return result;
            }
            try
            {
                // This is a GET with roomId and then the token in the query string; no body is
                // sent.
                var url = string.Format("{0}?roomId={1}&access_token={2}", livePushUrl, roomId, accesstoken);
                var res = HttpHelper.ApiGet(url, null);
                WeChatLivePushResult jsonResult = JsonConvert.DeserializeObject<WeChatLivePushResult>(res);
                if (jsonResult.errcode == 0)
                {
                    result.Result = true;
                    // Only pushAddr is handed back; the rest of the reply is dropped.
                    result.ReturnObj = jsonResult.pushAddr;
                }
                result.Message = ConverErrorCode(jsonResult);
            }
            catch (Exception ex)
            {
                result.Message = "异常";
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }

        /// <summary>
        /// 获取直播间分享图
        /// </summary>
        /// <param name="roomId"></param>
        /// <returns></returns>
        public ReturnData GetLiveShareInfo(int roomId, string customparams = "")
        {
            ReturnData result = new ReturnData { Message = "失败" };
            if (string.IsNullOrEmpty(accesstoken))
            {
                result.Message = "获取accesstoken失败";
                return result;
            }
            try
            {
                // This is a GET with the token and then roomId in the query string.
                var url = string.Format("{0}?access_token={1}&roomId={2}", liveShareCodeUrl, accesstoken, roomId);
                var res = HttpHelper.ApiGet(url, null);
                WeChatLiveShareResult jsonResult = JsonConvert.DeserializeObject<WeChatLiveShareResult>(res);
                if (jsonResult.errcode == 0)
                {
                    result.Result = true;
                    // Unlike GetLivePushUrl, this returns the whole parsed reply object, so the
                    // caller can read every field of WeChatLiveShareResult.
                    result.ReturnObj = jsonResult;
                }
                result.Message = ConverErrorCode(jsonResult);
            }
            catch (Exception ex)
            {
                result.Message = "异常";
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }

        #endregion 直播间管理

        #region 商品管理

        /// <summary>
        /// 直播间添加商品(调用前需要先调用审核api审核商品，审核状态通过后才可以添加)
        /// </summary>
        /// <param name="roomId"></param>
        /// <param name="goodsId"></param>
        /// <returns></returns>
        public ReturnData LiveGoodsAdd(int roomId, List<int> goodsId)
        {
            ReturnData result = new ReturnData { Message = "失败" };
            if (string.IsNullOrEmpty(accesstoken))
            {
                result.Message = "获取accesstoken失败";
                return result;
            }
            try
            {
                // The goodsId list is serialized as the ids array, so several goods can be added
                // to one room in a single request. The list is sent as given, without checks for
                // duplicates or emptiness.
                var param = new { roomId = roomId, ids = goodsId };

                var res = HttpHelper.ApiPost(liveGoodsAddUrl + "?access_token=" + accesstoken, JsonConvert.SerializeObject(param), null);
                WeChatBaseResult jsonResult = JsonConvert.DeserializeObject<WeChatBaseResult>(res);
                result.Result = jsonResult.errcode == 0;
                result.Message = ConverErrorCode(jsonResult);
            }
            catch (Exception ex)
            {
                result.Message = "异常";
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }

        /// <summary>
        /// 商品上下架
        /// </summary>
        /// <param name="roomId">商品所在的直播间房间ID</param>
        /// <param name="goodsId">必填，需要操作的商品ID</param>
        /// <param name="onSale">必填，操作: 1 为上架，0 为下架</param>
        /// <returns></returns>
        public ReturnData LiveGoodsSale(int roomId, int goodsId, int onSale)
        {
            ReturnData result = new ReturnData { Message = "失败" };
            if (string.IsNullOrEmpty(accesstoken))
            {
                result.Message = "获取accesstoken失败";
                return result;
            }
            try
            {
                // onSale is passed through as it is; the 1/0 meaning from the summary is not
                // checked here.
                var param = new { roomId = roomId, goodsId = goodsId, onSale = onSale };

                var res = HttpHelper.ApiPost(liveGoodsOnSaleUrl + "?access_token=" + accesstoken, JsonConvert.SerializeObject(param), null);
                WeChatBaseResult jsonResult = JsonConvert.DeserializeObject<WeChatBaseResult>(res);
                result.Result = jsonResult.errcode == 0;
                result.Message = ConverErrorCode(jsonResult);
            }
            catch (Exception ex)
            {
                result.Message = "异常";
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }

        /// <summary>
        /// 在直播间删除商品
        /// </summary>
        /// <param name="roomId"></param>
        /// <param name="goodsId"></param>
        /// <returns></returns>
        public ReturnData LiveGoodsDelete(int roomId, int goodsId)
        {
            ReturnData result = new ReturnData { Message = "失败" };
            if (string.IsNullOrEmpty(accesstoken))
            {
                result.Message = "获取accesstoken失败";
                return result;
            }
            try
            {
                // The request names both the room and the goods. DeleteLiveProduct below calls a
                // different endpoint with goodsId alone.
                var param = new { roomId = roomId, goodsId = goodsId };

                var res = HttpHelper.ApiPost(liveGoodsDeleteUrl + "?access_token=" + accesstoken, JsonConvert.SerializeObject(param), null);
                WeChatBaseResult jsonResult = JsonConvert.DeserializeObject<WeChatBaseResult>(res);
                result.Result = jsonResult.errcode == 0;
                result.Message = ConverErrorCode(jsonResult);
            }
            catch (Exception ex)
            {
                result.Message = "异常";
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }

        /// <summary>
        /// 推送/取消推送商品给直播间内所有用户。该接口只能推送直播间上架的商品
        /// </summary>
        /// <param name="roomId"></param>
        /// <param name="goodsId"></param>
        /// <returns></returns>
        public ReturnData LiveGoodsPush(int roomId, int goodsId)
        {
            ReturnData result = new ReturnData { Message = "失败" };
            if (string.IsNullOrEmpty(accesstoken))
            {
                result.Message = "获取accesstoken失败";
                return result;
            }
            try
            {
                // Same body shape as LiveGoodsDelete but sent to the push endpoint. Result follows
                // errcode alone.
                var param = new { roomId = roomId, goodsId = goodsId };
                var res = HttpHelper.ApiPost(liveGoodsPushUrl + "?access_token=" + accesstoken, JsonConvert.SerializeObject(param), null);
                WeChatBaseResult jsonResult = JsonConvert.DeserializeObject<WeChatBaseResult>(res);
                result.Result = jsonResult.errcode == 0;
                result.Message = ConverErrorCode(jsonResult);
            }
            catch (Exception ex)
            {
                result.Message = "异常";
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }

        /// <summary>
        /// 直播间商品排序（自定义顺序）
        /// </summary>
        /// <param name="roomId"></param>
        /// <param name="proList"></param>
        /// <returns></returns>
        public ReturnData LiveGoodsSort(int roomId, List<Model.ProductData> proList)
        {
            ReturnData result = new ReturnData { Message = "失败" };
            if (string.IsNullOrEmpty(accesstoken))
            {
                result.Message = "获取accesstoken失败";
                return result;
            }
            try
            {
                // Goods are sorted by ascending OrderIndex, and each is mapped to an object
                // holding only goodsId, taken from ProductData.Id. For example, A with index 2 and
                // B with index 1 are sent as B then A. OrderBy keeps input order for equal
                // indexes, and a null proList throws into the catch.
                var param = new { roomId = roomId, goods = proList.OrderBy(t => t.OrderIndex).Select(t => new { goodsId = t.Id }) };

                var res = HttpHelper.ApiPost(liveGoodsSortUrl + "?access_token=" + accesstoken, JsonConvert.SerializeObject(param), null);
                WeChatBaseResult jsonResult = JsonConvert.DeserializeObject<WeChatBaseResult>(res);
                result.Result = jsonResult.errcode == 0;
                result.Message = ConverErrorCode(jsonResult);
            }
            catch (Exception ex)
            {
                result.Message = "异常";
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }

        /// <summary>
        /// 商品添加
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="liveId"></param>
        /// <param name="proItem"></param>
        /// <param name="priceType"></param>
        /// <returns></returns>
        public ReturnData AddLiveProduct(Guid affidataId, long liveId, Model.ProductData proItem, int priceType)
        {
            ReturnData result = new ReturnData { Message = "失败" };
            if (string.IsNullOrEmpty(accesstoken))
            {
                result.Message = "获取accesstoken失败";
                return result;
            }

            // Data-access object for LiveProductWX records. It is created before the try so the
            // existence check and the insert after a successful add use the same instance.
            LiveProductWX liveproductSer = new LiveProductWX(_dbname);
            try
            {
                // A record with this ProductId counts as already added, so the method returns
                // success with "已添加" and sends nothing. The check matches on ProductId only, so
                // liveId and priceType make no difference.
                if (liveproductSer.Exists($"ProductId={proItem.Id}"))
                {
                    result.Result = true;
                    result.Message = "已添加";
                    return result;
                }

                // The goods link is the relative page path built by GeneralProductUrl from the
                // product, affiliate and live IDs.
                var detailUrl = GeneralProductUrl(affidataId, proItem.Id, liveId);

                // The cover image is a fixed string. A name longer than 14 characters is cut to
                // its first 14, so a 20-character name loses its last 6; Substring counts UTF-16
                // code units.
                WeChatLiveGoodParam liveGood = new WeChatLiveGoodParam
                {
                    coverImgUrl = "ytnRv4q8WEN7gqwjDIblfCcuSVYlmM_G6NAdz_QdQBxAxOMixtMRNErakTi5PWS9",
                    name = proItem.Name.Length > 14 ? proItem.Name.Substring(0, 14) : proItem.Name,
                    priceType = priceType,
                    url = detailUrl
                };
                // priceType 2 and priceType 3 both send OrderPrice as price and MarketPrice as
                // price2. Any other priceType sends OrderPrice alone and leaves price2 unset.
                if (priceType == 2)
                {
                    liveGood.price = proItem.OrderPrice;
                    liveGood.price2 = proItem.MarketPrice;
                }
                else if (priceType == 3)
                {
                    liveGood.price = proItem.OrderPrice;
                    liveGood.price2 = proItem.MarketPrice;
                }
                else
                {
                    liveGood.price = proItem.OrderPrice;
                }
                WeChatLiveGoodParamUpdate param = new WeChatLiveGoodParamUpdate
                {
                    goodsInfo = liveGood
                };
                // Ignoring null values leaves any property that is still null out of the JSON,
                // instead of sending it as null.
                var settings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };

                var res = HttpHelper.ApiPost(productAddUrl + "?access_token=" + accesstoken, JsonConvert.SerializeObject(param, settings), null);
                WeChatLiveGoodAuditResult jsonResult = JsonConvert.DeserializeObject<WeChatLiveGoodAuditResult>(res);
                result.Result = jsonResult.errcode == 0;
                // A local record is added only on success. It holds a new ID from GetRandomId, the
                // shop product ID, and the goodsId and auditId from the reply;
                // ResetAuditLiveProduct later reads these back from such a record.
                if (result.Result)
                {
                    if (!liveproductSer.Add(new Model.LiveProductWX
                    {
                        Id = GetRandomId.CreateModelId(),
                        ProductId = proItem.Id,
                        GoodsId = jsonResult.goodsId,
                        AuditId = jsonResult.auditId,
                    }))
                    {
                        // A failed insert is reported but does not change Result, which stays true
                        // because the remote add succeeded.
                        ExceptionHandler.HandleException("保存微信直播商品失败");
                    }
                }
                result.Message = ConverErrorCode(jsonResult);
            }
            catch (Exception ex)
            {
                result.Message = "异常";
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }

        /// <summary>
        /// 更新商品信息
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="liveId"></param>
        /// <param name="productId"></param>
        /// <param name="goodsId"></param>
        /// <returns></returns>
        public ReturnData UpdateLiveProduct(Guid affidataId, long liveId, long productId, int goodsId)
        {
            ReturnData result = new ReturnData { Message = "失败" };
            if (string.IsNullOrEmpty(accesstoken))
            {
                result.Message = "获取accesstoken失败";
                return result;
            }

            try
            {
                var detailUrl = GeneralProductUrl(affidataId, productId, liveId);
                var param = new
                {
                    goodsInfo = new
                    {
                        goodsId = goodsId,
                        price = 11,
                        price2 = 111,
                        priceType = 2
                    }
                };
                // Result follows errcode, and no payload is returned.
                var res = HttpHelper.ApiPost(productUpdateUrl + "?access_token=" + accesstoken, JsonConvert.SerializeObject(param), null);
                WeChatBaseResult jsonResult = JsonConvert.DeserializeObject<WeChatBaseResult>(res);
                result.Result = jsonResult.errcode == 0;
                result.Message = ConverErrorCode(jsonResult);
            }
            catch (Exception ex)
            {
                result.Message = "异常";
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }

        /// <summary>
        /// 删除商品
        /// </summary>
        /// <param name="goodsId"></param>
        /// <returns></returns>
        public ReturnData DeleteLiveProduct(int goodsId)
        {
            ReturnData result = new ReturnData { Message = "失败" };
            if (string.IsNullOrEmpty(accesstoken))
            {
                result.Message = "获取accesstoken失败";
                return result;
            }
            try
            {
                var param = new
                {
                    goodsId = goodsId,
                };
                // The reply is parsed as WeChatLiveGoodAuditResult, but only errcode is used. The
                // local LiveProductWX record is not removed here.
                var res = HttpHelper.ApiPost(productDeleteUrl + "?access_token=" + accesstoken, JsonConvert.SerializeObject(param), null);
                WeChatLiveGoodAuditResult jsonResult = JsonConvert.DeserializeObject<WeChatLiveGoodAuditResult>(res);
                result.Result = jsonResult.errcode == 0;
                result.Message = ConverErrorCode(jsonResult);
            }
            catch (Exception ex)
            {
                result.Message = "异常";
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }

        /// <summary>
        /// 商品提审
        /// </summary>
        /// <param name="goodsId"></param>
        /// <returns></returns>
        public ReturnData AuditLiveProduct(int goodsId)
        {
            ReturnData result = new ReturnData { Message = "失败" };
            if (string.IsNullOrEmpty(accesstoken))
            {
                result.Message = "获取accesstoken失败";
                return result;
            }
            LiveProductWX liveproductSer = new LiveProductWX(_dbname);
            try
            {
                var param = new
                {
                    goodsId = goodsId,
                };
                // The body carries only goodsId, serialized as a single property.
                var res = HttpHelper.ApiPost(productAuditUrl + "?access_token=" + accesstoken, JsonConvert.SerializeObject(param), null);
                WeChatLiveGoodAuditResult jsonResult = JsonConvert.DeserializeObject<WeChatLiveGoodAuditResult>(res);
                if (jsonResult.errcode == 0)
                {
                    result.Result = true;
                    // On success the auditId from the reply becomes ReturnObj. It is not written
                    // to any local record by this method.
                    result.ReturnObj = jsonResult.auditId;
                }
                result.Message = ConverErrorCode(jsonResult);
            }
            catch (Exception ex)
            {
                result.Message = "异常";
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }

        /// <summary>
        /// 商品撤回审核
        /// </summary>
        /// <param name="livePro"></param>
        /// <returns></returns>
        public ReturnData ResetAuditLiveProduct(Model.LiveProductWX livePro)
        {
            ReturnData result = new ReturnData { Message = "失败" };
            if (string.IsNullOrEmpty(accesstoken))
            {
                result.Message = "获取accesstoken失败";
                return result;
            }
            try
            {
                // Both IDs come from a stored LiveProductWX record, like the one AddLiveProduct
                // writes. A null livePro throws and ends in the catch.
                var param = new
                {
                    auditId = livePro.AuditId,
                    goodsId = livePro.GoodsId
                };
                var res = HttpHelper.ApiPost(productResetAuditUrl + "?access_token=" + accesstoken, JsonConvert.SerializeObject(param), null);
                WeChatBaseResult jsonResult = JsonConvert.DeserializeObject<WeChatBaseResult>(res);
                result.Result = jsonResult.errcode == 0;
                result.Message = ConverErrorCode(jsonResult);
            }
            catch (Exception ex)
            {
                result.Message = "异常";
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }

        /// <summary>
        /// 获取商品状态
        /// </summary>
        /// <param name="goodsId"></param>
        /// <returns></returns>
        public ReturnData GetLiveProductState(int goodsId)
        {
            // Wraps the single ID in a one-element list, so both overloads share one request path
            // and return the same goods collection shape.
            return GetLiveProductState(new List<int> { goodsId });
        }

        /// <summary>
        /// 获取商品状态
        /// </summary>
        /// <param name="goodsIds"></param>
        /// <returns></returns>
        public ReturnData GetLiveProductState(List<int> goodsIds)
        {
            var result = new ReturnData { Message = "失败" };
            if (string.IsNullOrEmpty(accesstoken))
            {
                result.Message = "获取accesstoken失败";
                return result;
            }
            try
            {
                // The list is serialized as goods_ids, in snake case, while the other goods calls
                // use camelCase bodies.
                var param = new
                {
                    goods_ids = goodsIds
                };
                var res = HttpHelper.ApiPost(productStateUrl + "?access_token=" + accesstoken, JsonConvert.SerializeObject(param), null);
                WeChatLiveGoodStateResult jsonResult = JsonConvert.DeserializeObject<WeChatLiveGoodStateResult>(res);
                if (jsonResult.errcode == 0)
                {
                    result.Result = true;
                    // ReturnObj is the goods collection from the reply, which may hold one entry
                    // per requested ID.
                    result.ReturnObj = jsonResult.goods;
                }
                result.Message = ConverErrorCode(jsonResult);
            }
            catch (Exception ex)
            {
                result.Message = "异常";
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }

        /// <summary>
        /// Lists goods by status with a GET. Paging follows GetLiveBroadcastList, except that a
        /// pageSize below 1 falls back to 30: pageIndex 2 with pageSize 0 gives offset 0 and limit
        /// 30.
        /// </summary>
        public ReturnData GetLiveProduct(int pageIndex, int pageSize, int status)
        {
            ReturnData result = new ReturnData { Message = "失败" };
            if (string.IsNullOrEmpty(accesstoken))
            {
                result.Message = "获取accesstoken失败";
                return result;
            }
            try
            {
                int startIndex = (pageIndex - 1) * pageSize;
                if (startIndex < 0)
                {
                    startIndex = 0;
                }
                int limit = pageSize < 1 ? 30 : pageSize;
                var searchObj = new { offset = startIndex, limit = limit, status = status };

                // All parameters go in the query string, in this order: token, offset, limit,
                // status.
                var res = HttpHelper.ApiGet(string.Format("{0}?access_token={1}&offset={2}&limit={3}&status={4}", productListUrl, accesstoken, startIndex, limit, status), null);
                WeChatLiveGoodListResult jsonResult = JsonConvert.DeserializeObject<WeChatLiveGoodListResult>(res);
                if (jsonResult.errcode == 0)
                {
                    result.Result = true;
                    result.ReturnObj = jsonResult.goods;
                }
                result.Message = ConverErrorCode(jsonResult);
            }
            catch (Exception ex)
            {
                result.Message = "异常";
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }

        #endregion 商品管理

        #region 私有方法

        /// <summary>
        /// Maps an errcode to a fixed Chinese message, and any code not listed, negative ones
        /// included, gives "其他错误". Every method calls this on each reply that parsed, success
        /// included, so its text always replaces the initial Message.
        /// </summary>
        private string ConverErrorCode(WeChatBaseResult result)
        {
            string message = "";
            switch (result.errcode)
            {
                case 0:
                    message = "成功";
                    break;
                case 1:
                    message = "未创建直播间";
                    break;
                case 1003:
                    message = "商品 id 不存在";
                    break;
                case 47001:
                    message = "入参格式不符合规范";
                    break;
                case 200002:
                    message = "入参错误";
                    break;
                case 300001:
                    message = "禁止创建/更新商品 或 禁止编辑&更新房间";
                    break;
                case 300002:
                    message = "名称长度不符合规则";
                    break;
                case 300003:
                    message = "价格输入不合规（如：现价比原价大、传入价格非数字等）";
                    break;
                case 300004:
                    message = "商品名称存在违规违法内容";
                    break;
                case 300005:
                    message = "商品图片存在违规违法内容";
                    break;
                case 300006:
                    message = "图片上传失败（如：mediaID过期）";
                    break;
                case 300007:
                    message = "线上小程序版本不存在该链接";
                    break;
                case 300008:
                    message = "添加商品失败";
                    break;
                case 300009:
                    message = "商品审核撤回失败";
                    break;
                case 3000010:
                    message = "商品审核状态不对（如：商品审核中）";
                    break;
                case 3000011:
                    message = "操作非法（API不允许操作非 API 创建的商品）";
                    break;
                case 3000012:
                    message = "没有提审额度（每天500次提审额度）";
                    break;
                case 300013:
                    message = "提审失败";
                    break;
                case 300014:
                    message = "审核中，无法删除（非零代表失败）";
                    break;
                case 300017:
                    message = "商品未提审";
                    break;
                case 300018:
                    message = "商品图片尺寸过大";
                    break;
                case 300021:
                    message = "商品添加成功，审核失败";
                    break;
                case 300022:
                    message = "此房间号不存在";
                    break;
                case 300023:
                    message = "房间状态 拦截（当前房间状态不允许此操作）";
                    break;
                case 300024:
                    message = "商品不存在";
                    break;
                case 300025:
                    message = "商品审核未通过";
                    break;
                case 300026:
                    message = "房间商品数量已经满额";
                    break;
                case 300027:
                    message = "导入商品失败";
                    break;
                case 300028:
                    message = "房间名称违规";
                    break;
                case 300029:
                    message = "主播昵称违规";
                    break;
                case 300030:
                    message = "主播微信号不合法";
                    break;
                case 300031:
                    message = "直播间封面图不合规";
                    break;
                case 300032:
                    message = "直播间分享图违规";
                    break;
                case 300033:
                    message = "添加商品超过直播间上限";
                    break;
                case 300034:
                    message = "主播微信昵称长度不符合要求";
                    break;
                case 300035:
                    message = "主播微信号不存在";
                    break;
                case 300036:
                    message = "主播微信号未实名认证";
                    break;
                case 300037:
                    message = "购物直播频道封面图不合规";
                    break;
                case 300038:
                    message = "未在小程序管理后台配置客服";
                    break;
                case 300039:
                    message = "主播副号微信号不合法";
                    break;
                case 300040:
                    message = "名称含有非限定字符（含有特殊字符）";
                    break;
                case 300041:
                    message = "创建者微信号不合法";
                    break;
                case 300042:
                    message = "推流中禁止编辑房间";
                    break;
                case 300043:
                    message = "每天只允许一场直播开启关注";
                    break;
                case 300044:
                    message = "商品没有讲解视频";
                    break;
                case 300045:
                    message = "讲解视频未生成";
                    break;
                case 300046:
                    message = "讲解视频生成失败";
                    break;
                case 300047:
                    message = "已有商品正在推送，请稍后再试";
                    break;
                case 300048:
                    message = "拉取商品列表失败";
                    break;
                case 300049:
                    message = "商品推送过程中不允许上下架";
                    break;
                case 300050:
                    message = "排序商品列表为空";
                    break;
                case 300051:
                    message = "解析 JSON 出错";
                    break;
                case 300052:
                    message = "已下架的商品无法推送";
                    break;
                case 300053:
                    message = "直播间未添加此商品";
                    break;
                case 600001:
                    message = "用户已被添加为小助手";
                    break;
                case 600002:
                    message = "找不到用户";
                    break;
                case 9410000:
                    message = "直播间列表为空";
                    break;
                case 9410001:
                    message = "获取房间失败";
                    break;
                case 9410002:
                    message = "获取商品失败";
                    break;
                case 9410003:
                    message = "获取回放失败";
                    break;
                default:
                    message = "其他错误";
                    break;
            }
            // Only a positive code with a non-empty errmsg passes the server's own text to
            // ExceptionHandler. Errcode 0 and negative codes are never reported here, even when
            // errmsg is set.
            if (result.errcode > 0 && !string.IsNullOrEmpty(result.errmsg))
            {
                ExceptionHandler.HandleException(result.errmsg);
            }
            // The caller gets the mapped message, not errmsg, so a maintainer looking for the
            // server's wording has to check what ExceptionHandler recorded.
            return message;
        }

        #endregion 私有方法

        #region 参数生成

        /// <summary>
        /// Builds a relative page path with its query. For example, productId 5 and liveId 0 give
        /// pages/goods/goods?pid=5&amp;mid=, then the Guid in its default hyphenated form, then
        /// &amp;liveId=0&amp;addType=api. It is static and needs no token, so callers can build the
        /// link without an instance.
        /// </summary>
        public static string GeneralProductUrl(Guid affidataId, long productId, long liveId = 0)
        {
            return "pages/goods/goods" + string.Format("?pid={0}&mid={1}&liveId={2}&addType=api", productId, affidataId, liveId);
        }

        #endregion

        #region API URL

        /// <summary>
        /// 创建直播间
        /// </summary>
        static string liveCreateUrl = "https://api.weixin.qq.com/wxaapi/broadcast/room/create";

        /// <summary>
        /// Every method adds either a query string starting with "?" or ?access_token= and the
        /// token to these fields, so none of the endpoint fields may carry a query string of its
        /// own.
        /// </summary>
        static string liveEditUrl = "https://api.weixin.qq.com/wxaapi/broadcast/room/editroom";

        static string liveDeleteUrl = "https://api.weixin.qq.com/wxaapi/broadcast/room/deleteroom";

        /// <summary>
        /// Shared by room listing and replay fetching, which differ only in their request body.
        /// </summary>
        static string liveinfoUrl = "https://api.weixin.qq.com/wxa/business/getliveinfo";

        /// <summary>
        /// Used with a GET whose query string starts with roomId.
        /// </summary>
        static string livePushUrl = "https://api.weixin.qq.com/wxaapi/broadcast/room/getpushurl";

        /// <summary>
        /// Used with a GET whose query string starts with the token.
        /// </summary>
        static string liveShareCodeUrl = "https://api.weixin.qq.com/wxaapi/broadcast/room/getsharedcode";

        static string liveGoodsAddUrl = "https://api.weixin.qq.com/wxaapi/broadcast/room/addgoods";

        static string liveGoodsOnSaleUrl = "https://api.weixin.qq.com/wxaapi/broadcast/goods/onsale";

        static string liveGoodsDeleteUrl = "https://api.weixin.qq.com/wxaapi/broadcast/goods/deleteInRoom";

        static string liveGoodsPushUrl = "https://api.weixin.qq.com/wxaapi/broadcast/goods/push";

        static string liveGoodsSortUrl = "https://api.weixin.qq.com/wxaapi/broadcast/goods/sort";

        /// <summary>
        /// The goods add endpoint, used only by AddLiveProduct, whose success path also writes the
        /// local record.
        /// </summary>
        static string productAddUrl = "https://api.weixin.qq.com/wxaapi/broadcast/goods/add";

        static string productUpdateUrl = "https://api.weixin.qq.com/wxaapi/broadcast/goods/update";

        static string productResetAuditUrl = "https://api.weixin.qq.com/wxaapi/broadcast/goods/resetaudit";

        static string productAuditUrl = "https://api.weixin.qq.com/wxaapi/broadcast/goods/audit";

        static string productDeleteUrl = "https://api.weixin.qq.com/wxaapi/broadcast/goods/delete";

        /// <summary>
        /// Read with a POST whose body is goods_ids, by both GetLiveProductState overloads.
        /// </summary>
        static string productStateUrl = "https://api.weixin.qq.com/wxa/business/getgoodswarehouse";

        /// <summary>
        /// Read with a GET whose paging and status parameters go in the query string, by
        /// GetLiveProduct.
        /// </summary>
        static string productListUrl = "https://api.weixin.qq.com/wxaapi/broadcast/goods/getapproved";

        #endregion API URL
    }
}
