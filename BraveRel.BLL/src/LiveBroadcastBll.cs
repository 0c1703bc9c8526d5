/*
 * Runs the business logic for live broadcasts. It saves a broadcast and files its uploaded images,
 * and moves the broadcast through its states: start, stop, restart and end. It controls which
 * linked products are on sale and which are on the on-screen wall, builds priced product lists for
 * viewers, and records comments, likes and subscriptions. Write methods call LiveBroadcastDal
 * first and only touch the Redis cache (RedisBll, RedisPublicHelper) and push to clients
 * (LiveWebSocketBll) when the returned ReturnData reports success. Product reads are layered:
 * GetCuLiveProductList picks product rows from the database views or from Redis, then callers
 * merge in LiveProduct rows, unit conversions, spec text, promotions, cart counts and prices.
 * Helper fields are re-created inside the methods that use them, and GetCuLiveProductList needs
 * its caller to have assigned productBll first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Security.Cryptography;

using BraveRel.Model;
using BraveRel.DAL;
using BraveRel.Comm;
using System.Data;
using BraveRel.Redis;
using BraveRel.BLL.WebSocket;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// 直播
    /// </summary>
    public class LiveBroadcastBll : LiveBroadcast
    {

        //数据中心名称
        private string _dbName;

        /// <summary>
        /// Sets _dbName to an empty string and creates the DAL without a name. Every helper that
        /// the methods below create receives that same _dbName.
        /// </summary>
        public LiveBroadcastBll()
        {
            this._dbName = "";
            this.livebroadcastDal = new LiveBroadcastDal();
        }

        /// <summary>
        /// Hands dbName to the base LiveBroadcast class and to the DAL, and keeps it in _dbName so
        /// every helper built later in this class is created with the same name.
        /// </summary>
        public LiveBroadcastBll(string dbName)
            : base(dbName)
        {
            this._dbName = dbName;
            this.livebroadcastDal = new LiveBroadcastDal(dbName);
        }

        /// <summary>
        /// This is the only helper created in the constructors. Each field below is assigned a new
        /// instance inside the method that needs it, so a method must not read one of them unless
        /// it or its caller has just set it.
        /// </summary>
        private LiveBroadcastDal livebroadcastDal; //直播数据层
        private LiveProduct liveProductBll; //直播商品关联数据层
        private LiveComment liveCommentBll; //直播评论数据层
        private ProductDataBll productBll; //商品数据层
        private AttachmentDataBll attachmentBll; //附件数据层
        private UnitDataBll unitbll; //单位数据层
        /// <summary>
        /// Holds the WebSocket sender. Every method that notifies clients first assigns a fresh
        /// instance built with _dbName, then sends.
        /// </summary>
        private LiveWebSocketBll liveWebSocketBll;

        /// <summary>
        /// 添加修改直播
        /// </summary>
        /// <returns></returns>
        public ReturnData AddOrUpdate(System.Guid manufacturersId, BraveRel.Model.LiveBroadcast item)
        {
            // Order of work: save the broadcast, refresh the Redis copies of the live and its
            // product lists, push wall products and counters to clients, take off the wall any
            // product the incoming list no longer has on sale, move new images into place and, for
            // LivingStyle 0, check the mini-program WebSocket setup. All of this runs only when
            // the DAL reports success. On failure, the DAL's ReturnData is returned unchanged.
            this.liveProductBll = new LiveProduct(_dbName);
            liveWebSocketBll = new LiveWebSocketBll(_dbName);

            // The on-wall rows must be read before the save, because the save can rewrite the
            // LiveProduct rows. A new broadcast (Id of 0 or less) has no rows yet, so an empty
            // list is used and the take-down loop below does nothing.
            IList<BraveRel.Model.LiveProduct> liveProductListOld = (item != null && item.Id > 0) ? this.liveProductBll.GetModelList(string.Format("LiveId={0} and IsUpperWall=1", item.Id)) : new List<BraveRel.Model.LiveProduct>();
            ReturnData res = this.livebroadcastDal.AddOrUpdate(item);
            // Every step inside this block depends on the save having succeeded. The Redis and
            // WebSocket calls use item.ManufacturersId and item.Id from the saved model, not the
            // manufacturersId argument.
            if (res.Result)
            {
                // Stores a LiveBroadcastRedisInfo built from the saved item, so later reads of the
                // live can come from the cache.
                RedisBll.SetLive(item.ObjectToObject<LiveBroadcastRedisInfo>());

                // Rebuilds the cached wall list and the cached live-product list before the wall
                // push on the next line goes out.
                RedisPublicHelper.UpdateLiveIsUpperWallProduct(item.ManufacturersId, item.Id);
                RedisBll.SetLiveProduct(_dbName, item.ManufacturersId, item.Id);
                liveWebSocketBll.SendLiveIsUpperWallProduct(item.Id);
                // Reloads the cached counters before SendLiveNumber pushes them. The 0 and item.Id
                // are passed in that order.
                RedisBll.ReloadLiveNumber(_dbName, item.ManufacturersId, 0, item.Id);//更新直播统计之上墙人数
                liveWebSocketBll.SendLiveNumber(item.Id);
                // Runs only when both the submitted product list and the pre-save wall list are
                // non-empty. For each product that was on the wall, a submitted entry with the
                // same ProductId and IsPutaway false makes SetLiveProductUpperWall take it down.
                // Each take-down again refreshes the wall cache and pushes a wall list. Example:
                // old wall {101, 102} and submitted 101 on sale, 102 off sale: only 102 is taken
                // down.
                if (item != null && item.LiveProductList != null && item.LiveProductList.Count > 0 && liveProductListOld != null && liveProductListOld.Count > 0)
                {
                    foreach (BraveRel.Model.LiveProduct livepro in liveProductListOld)
                    {
                        if (item.LiveProductList.Where(lp => lp.ProductId == livepro.ProductId && !lp.IsPutaway).Count() > 0)
                            this.SetLiveProductUpperWall(item.ManufacturersId, item.Id, livepro.ProductId, false);
                    }
                }
                //第一次新增设置附件
                this.attachmentBll = new AttachmentDataBll(_dbName);
                //当前登录生产商、当前登录下级机构、基地机构 值都是一样时表示当前账号是基地账号   - 所属机构id
                //存图片必须是直属关系
                IList<UploadAttachment> uploadAttachmentList = null;
                //处理封面图片
                if (!String.IsNullOrWhiteSpace(item.CoverOldName))
                {
                    // Each image kind is moved as a one-element list. Both the caller's
                    // manufacturersId and the broadcast's ManufacturersId are passed, and the file
                    // is filed under the broadcast's IdStr with that image's category and key. The
                    // step is skipped when no old upload name was sent.
                    uploadAttachmentList = new List<UploadAttachment>();
                    uploadAttachmentList.Add(new UploadAttachment() { OldName = item.CoverOldName, SaveName = item.CoverImg });
                    this.attachmentBll.MoveUploadAttachment(manufacturersId, item.ManufacturersId, uploadAttachmentList, AttachmentCategory.LIVE_COVER_IMAGE, item.CoverImgKey, item.IdStr, false);
                }
                //处理背景图片
                if (!String.IsNullOrWhiteSpace(item.BackGroupOldName))
                {
                    // Same move for the background image, under LIVE_BACKGROUP_IMAGE and
                    // BackGroupImgKey.
                    uploadAttachmentList = new List<UploadAttachment>();
                    uploadAttachmentList.Add(new UploadAttachment() { OldName = item.BackGroupOldName, SaveName = item.BackGroupImg });
                    this.attachmentBll.MoveUploadAttachment(manufacturersId, item.ManufacturersId, uploadAttachmentList, AttachmentCategory.LIVE_BACKGROUP_IMAGE, item.BackGroupImgKey, item.IdStr, false);
                }
                //处理直播抢先看宣传图片
                if (!String.IsNullOrWhiteSpace(item.SharePosterOldName))
                {
                    // Same move for the pre-show poster, under LIVE_ADVANCED_SEE and
                    // SharePosterImgKey.
                    uploadAttachmentList = new List<UploadAttachment>();
                    uploadAttachmentList.Add(new UploadAttachment() { OldName = item.SharePosterOldName, SaveName = item.SharePosterImg });
                    this.attachmentBll.MoveUploadAttachment(manufacturersId, item.ManufacturersId, uploadAttachmentList, AttachmentCategory.LIVE_ADVANCED_SEE, item.SharePosterImgKey, item.IdStr, false);
                }

                // Only LivingStyle 0 runs the WebSocket check. A warning never changes res.Result.
                // It sets State to 1 and replaces ReturnObj with the warning text, so callers must
                // read State to show it.
                if (item.LivingStyle == 0)
                {
                    // CheckWXConfig_WebSocketUrl returns a pair of flags. In every branch below, a
                    // warning is raised exactly when Item1 is true and Item2 is false, and a null
                    // pair raises nothing.
                    Tuple<bool, bool> tuple = new WeChatBll(this._dbName).CheckWXConfig_WebSocketUrl(manufacturersId, item.ManufacturersId);
                    // When the caller is the broadcast's owner, the single check with (caller,
                    // owner) decides.
                    if (manufacturersId == item.ManufacturersId)//收发都是在生产商
                    {
                        if (tuple != null && tuple.Item1 && !tuple.Item2)
                        {
                            res.State = 1;                            
                            res.ReturnObj = "系统检测到您的小程序WebSocket地址未配置，可能会导致直播时部分功能不可用，请及时联系相关负责人！";
                        }
                    }
                    else//收发都是在分销账号
                    {
                        // For another owner, the (caller, owner) pair decides if its Item1 is
                        // true. Otherwise the check is repeated with the caller's id for both
                        // arguments, and that second pair decides, using the message that sends
                        // the user to their superior.
                        if (tuple != null)
                        {
                            if (tuple.Item1)
                            {
                                if (!tuple.Item2)
                                {
                                    res.State = 1;                                    
                                    res.ReturnObj = "系统检测到您的小程序WebSocket地址未配置，可能会导致直播时部分功能不可用，请及时联系相关负责人！";
                                }
                            }
                            else
                            {
                                tuple = new WeChatBll(this._dbName).CheckWXConfig_WebSocketUrl(manufacturersId, manufacturersId);
                                if (tuple != null)
                                {
                                    if (tuple.Item1 && !tuple.Item2)
                                    {
                                        res.State = 1;                                        
                                        res.ReturnObj = "系统检测到您的小程序WebSocket地址未配置，可能会导致直播时部分功能不可用，请及时联系上级！";
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// 删除直播
        /// </summary>
        /// <param name="liveId">直播id</param>
        /// <returns></returns>
        public ReturnData DeleteInfo(long liveId)
        {
            // Passes straight through to the DAL. Unlike the state changes below, it makes no
            // cache update and no WebSocket push.
            return this.livebroadcastDal.DeleteInfo(liveId);
        }

        /// <summary>
        /// 直播开始
        /// </summary>
        /// <param name="liveId">直播Id</param>
        /// <returns></returns>
        public ReturnData SetLiveStart(System.Guid manufacturersId, System.Guid quarazoDataId, System.Guid accountId, long liveId)
        {
            // A null result or Result false skips every side effect. On success, the cached live
            // state becomes Start under quarazoDataId, the cached product list for the live is
            // rebuilt, and the counters are pushed.
            ReturnData res = this.livebroadcastDal.SetLiveStart(manufacturersId, quarazoDataId, accountId, liveId);
            if (res != null && res.Result)
            {
                // The state is stored as the integer value of LiveBroadcastStateEnum.Start, the
                // same form the stop and end methods use.
                RedisBll.UpdateLiveState(_dbName, quarazoDataId, liveId, (int)LiveBroadcastStateEnum.Start);
                RedisBll.SetLiveProduct(_dbName, quarazoDataId, liveId);
                liveWebSocketBll = new LiveWebSocketBll(_dbName);
                liveWebSocketBll.SendLiveNumber(liveId);
            }
            return res;
        }

        /// <summary>
        /// 直播停止
        /// </summary>
        /// <param name="liveId">直播Id</param>
        /// <returns></returns>
        public ReturnData SetLiveStop(System.Guid quarazoDataId, long liveId)
        {
            // Stopping only rewrites the cached state to Stop and pushes the counters. The cached
            // product list is left as it was.
            ReturnData res = this.livebroadcastDal.SetLiveStop(liveId);
            if (res != null && res.Result)
            {
                RedisBll.UpdateLiveState(_dbName, quarazoDataId, liveId, (int)LiveBroadcastStateEnum.Stop);
                liveWebSocketBll = new LiveWebSocketBll(_dbName);
                liveWebSocketBll.SendLiveNumber(liveId);                
            }
            return res;
        }

        /// <summary>
        /// 直播停止到开始                      用于定时任务
        /// </summary>
        /// <param name="liveId">直播Id</param>
        /// <returns></returns>
        public ReturnData SetLiveStopToStart(System.Guid manufacturersId, System.Guid quarazoDataId, System.Guid accountId, long liveId)
        {
            // Intended for scheduled jobs. It follows the SetLiveStart pattern (DAL first, then
            // Start in Redis and a counter push) but does not rebuild the cached product list.
            ReturnData res = this.livebroadcastDal.SetLiveStopToStart(manufacturersId, quarazoDataId, accountId, liveId);
            if (res != null && res.Result)
            {
                RedisBll.UpdateLiveState(_dbName, quarazoDataId, liveId, (int)LiveBroadcastStateEnum.Start);
                liveWebSocketBll = new LiveWebSocketBll(_dbName);
                liveWebSocketBll.SendLiveNumber(liveId);
            }
            return res;
        }

        /// <summary>
        /// 直播结束
        /// </summary>
        /// <param name="liveId">直播Id</param>
        /// <returns></returns>
        public ReturnData SetLiveEnd(System.Guid manufacturersId, System.Guid affidataId, long liveId, decimal liveFlow)
        {
            // On success, the cached state becomes End under affidataId. Clients get the counters
            // first and then the room-deletion message, both for the same liveId.
            ReturnData res = this.livebroadcastDal.SetLiveEnd(manufacturersId, affidataId, liveId, liveFlow);
            if (res != null && res.Result)
            {
                RedisBll.UpdateLiveState(_dbName, affidataId, liveId, (int)LiveBroadcastStateEnum.End);
                liveWebSocketBll = new LiveWebSocketBll(_dbName);
                liveWebSocketBll.SendLiveNumber(liveId);
                liveWebSocketBll.SendDeleteLiveRoom(liveId);
            }
            return res;
        }

        /// <summary>
        /// 设置商品上墙/下墙
        /// </summary>
        /// <param name="liveId">直播Id</param>
        /// <param name="productId">商品Id</param>
        /// <param name="isUpperWall">上墙true/下墙false</param>
        /// <param name="isForceUpperWall">上墙状态 强制更新true/关联逻辑更新false</param>
        /// <returns></returns>
        public ReturnData SetLiveProductUpperWall(System.Guid affidataId, long liveId, long productId, bool isUpperWall, bool isForceUpperWall = false)
        {
            // isForceUpperWall is passed to the DAL unchanged. On success, the cached wall list
            // under affidataId is rebuilt and the new list is pushed to clients.
            ReturnData res = this.livebroadcastDal.SetLiveProductUpperWall(liveId, productId, isUpperWall, isForceUpperWall);
            if (res != null && res.Result)
            {
                RedisPublicHelper.UpdateLiveIsUpperWallProduct(affidataId, liveId);
                liveWebSocketBll = new LiveWebSocketBll(_dbName);
                liveWebSocketBll.SendLiveIsUpperWallProduct(liveId);
            }
            return res;
        }

        /// <summary>
        /// 设置上架/下架
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="liveId"></param>
        /// <param name="productId"></param>
        /// <param name="isPutaway"></param>
        /// <returns></returns>
        public ReturnData SetLiveProductPutaway(System.Guid affidataId, long liveId, long productId, bool isPutaway)
        {
            // The ReturnData returned is the put-away result, not the wall result.
            ReturnData res = this.livebroadcastDal.SetLiveProductPutaway(liveId, productId, isPutaway);
            if (res != null && res.Result)
            {                
                // Taking a product off sale also takes it off the wall, without forcing. Putting a
                // product on sale never puts it on the wall.
                if (!isPutaway)
                    this.SetLiveProductUpperWall(affidataId, liveId, productId, false, false); // 取消上架同时把之上墙的商品下墙
            }
            return res;
        }

        /// <summary>
        /// 设置最后一次推流时间
        /// </summary>
        /// <param name="liveId"></param>
        /// <param name="liveFlow">修改流量，增加时传正数（第一次传0）</param>
        /// <returns></returns>
        public ReturnData SetLastPushFlowDate(long liveId, int liveFlow)
        {
            return this.livebroadcastDal.SetLastPushFlowDate(liveId, liveFlow);
        }

        /// <summary>
        /// 设置商品推荐
        /// </summary>
        /// <param name="liveId">直播Id</param>
        /// <param name="productId">商品Id</param>
        /// <param name="isTop">是否推荐true/是false/否</param>
        /// <returns></returns>
        public ReturnData SetLiveProductTop(long liveId, long productId, bool isTop)
        {
            return this.livebroadcastDal.SetLiveProductTop(liveId, productId, isTop);
        }

        /// <summary>
        /// 设置点赞
        /// </summary>
        /// <param name="liveId">直播Id</param>
        /// <param name="customerId">用户Id</param>
        /// <param name="count">点赞数</param>
        public bool UpdateFabulousNumber(long liveId, Guid customerId, int count)
        {
            return this.livebroadcastDal.UpdateFabulousNumber(liveId, customerId, count);
        }

        /// <summary>
        /// 添加评论
        /// </summary>
        /// <param name="liveId">直播Id</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="content">评论内容</param>
        /// <returns></returns>
        public ReturnData AddComment(long liveId, Guid customerId, string content)
        {
            // The comment gets a new id from GetRandomId and the current local time before it is
            // queued.
            this.liveCommentBll = new LiveComment(_dbName);
            ReturnData returnData = new ReturnData();
            BraveRel.Model.LiveComment liveComment = new BraveRel.Model.LiveComment()
            {
                Id = GetRandomId.CreateModelId(),
                CustomerId = customerId,
                LiveId = liveId,
                Content = content,
                CreateTime = DateTime.Now
            };
            // The insert runs on a background task that is not awaited, so the method returns
            // immediately. A later failure of the insert does not change what was returned.
            Task.Run(() =>
            {
                this.liveCommentBll.Add(liveComment);
            });
            // Result is always true here, and ReturnObj is the comment object as built above.
            returnData.Result = true;
            returnData.ReturnObj = liveComment;
            return returnData;
        }

        /// <summary>
        /// 移除失效直播
        /// </summary>
        /// <returns></returns>
        public ReturnData RemoveExpiredLive(long liveId)
        {
            return this.livebroadcastDal.RemoveExpiredLive(liveId);
        }

        /// <summary>
        /// 开始观看
        /// </summary>
        /// <param name="liveId">直播Id</param>
        /// <param name="customerId">客户Id</param>
        /// <returns></returns>
        public ReturnData BeginWatchLive(long liveId, Guid customerId)
        {
            return this.livebroadcastDal.BeginWatchLive(liveId, customerId);
        }

        /// <summary>
        /// 结束观看
        /// </summary>
        /// <param name="liveId">直播Id</param>
        /// <param name="customerId">客户Id</param>
        /// <returns></returns>
        public ReturnData EndWatchLive(long liveId, Guid customerId)
        {
            return this.livebroadcastDal.EndWatchLive(liveId, customerId);
        }

        /// <summary>
        /// 获取直播用户账号信息
        /// </summary>
        /// <param name="manuId"></param>
        /// <param name="affidataId"></param>
        /// <param name="accountId"></param>
        /// <param name="dhfilewebUrl"></param>
        /// <returns></returns>
        public BraveRel.Model.LiveCustomer GetLiveCustomerAccountInfo(System.Guid manuId, System.Guid affidataId, System.Guid accountId, string dhfilewebUrl)
        {
            // Builds the viewer's display data from three lookups: the authorization row, the
            // WeChat profile and the customer record. Each is replaced by an empty model when not
            // found, so the fallbacks below never read from null.
            BraveRel.Model.LiveCustomer item = new BraveRel.Model.LiveCustomer();
            //账号表信息
            BraveRel.Model.AuthorizedInfo authororized = new AuthorizedInfoBll(_dbName).GetModel(string.Format("CustomerId='{0}'", accountId));
            authororized = authororized != null ? authororized : new Model.AuthorizedInfo();
            //用户授权信息
            BraveRel.Model.CustomerWxInfo wxinfo = new CustomerWxInfo(_dbName).GetModel(string.Format("CustomerId='{0}'", accountId));
            wxinfo = wxinfo != null ? wxinfo : new BraveRel.Model.CustomerWxInfo();
            //用户信息
            BraveRel.Model.CustomerData customerData = new CustomerDataBll(_dbName).GetModel(accountId);
            customerData = customerData != null ? customerData : new Model.CustomerData();
            // A blank HeadImg becomes the default image under dhfilewebUrl. Otherwise the path is
            // dhfilewebUrl/Upload/{manuId}/{affidataId}/{CLINETIMG}/{customer Id}/{HeadImg}. The
            // value is written back onto the customer model.
            customerData.HeadImg = string.IsNullOrWhiteSpace(customerData.HeadImg) ? String.Format("{0}/{1}", dhfilewebUrl, "Content/images/WX.png") : String.Format("{0}/{1}/{2}", dhfilewebUrl, string.Format("Upload/{0}/{1}/{2}/{3}", manuId, affidataId, AttachmentCategory.CLINETIMG, customerData.Id), customerData.HeadImg);
            //头像
            item.CusWXHeadUrl = string.IsNullOrWhiteSpace(wxinfo.avatarUrl) ? customerData.HeadImg : wxinfo.avatarUrl;
            //昵称
            item.CusWXName = string.IsNullOrWhiteSpace(wxinfo.Nickname) ? customerData.CustomerName : wxinfo.Nickname;
            //手机号
            item.CusMobile = string.IsNullOrWhiteSpace(authororized.Mobile) ? customerData.LinkmanPhone : authororized.Mobile;
            return item;
        }

        /// <summary>
        /// 获取直播列表
        /// </summary>
        /// <param name="strWhere">搜索条件</param>
        /// <param name="orderBy">排序方式</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="Counts">总条数</param>
        /// <returns></returns>
        public IList<BraveRel.Model.LiveBroadcast> GetLiveBroadcastList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts comes straight from the DAL. StateName is filled by matching each row's State
            // against the values of LiveBroadcastStateEnum. A State with no matching value keeps
            // whatever StateName the mapped row already had.
            IList<BraveRel.Model.LiveBroadcast> list = this.livebroadcastDal.GetLiveBroadcastList(strWhere, orderBy, pageSize, pageIndex, out Counts).DataTableToList<BraveRel.Model.LiveBroadcast>();
            if (list != null && list.Count > 0)
            {
                foreach (BraveRel.Model.LiveBroadcast item in list)
                {
                    foreach (EnumberEntity entity in EnumData.EnumToList<LiveBroadcastStateEnum>())
                    {
                        if (item.State == entity.EnumValue)
                            item.StateName = entity.Desction;
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 赋值上架商品列表
        /// </summary>
        /// <param name="manufacturersId">生产商Id</param>
        /// <param name="quarazoDataId">下级机构Id</param>
        /// <param name="item">直播实体</param>
        public void SetLiveProductInfo(System.Guid manufacturersId, System.Guid quarazoDataId, System.Guid customerId, bool isShowShield, bool isPermission, BraveRel.Model.LiveBroadcast item)
        {
            // Does nothing for a null item or an Id of 0 or less. Otherwise it fills
            // item.LiveProductList (sorted by OrderIndex, with units set) and
            // item.LiveProductInfoList (product details with prices, specs, promotions and order).
            if (item != null && item.Id > 0)
            {
                this.liveProductBll = new LiveProduct(_dbName);
                this.productBll = new ProductDataBll(_dbName);
                this.unitbll = new UnitDataBll(_dbName);//单位
                item.LiveProductInfoList = new List<Model.ProductData>();

                // Reads every LiveProduct row of the live, whether or not it is on sale or on the
                // wall.
                item.LiveProductList = this.liveProductBll.GetModelList(string.Format(" LiveId={0}", item.Id));
                if (item.LiveProductList != null && item.LiveProductList.Count > 0)
                {
                    item.LiveProductList = item.LiveProductList.OrderBy(lp => lp.OrderIndex).ToList();

                    StringBuilder filterString = new StringBuilder();
                    filterString.Append(string.Format(" Id in(select ProductId from LiveProduct where LiveId={0})", item.Id));
                    int Counts = 0;
                    // Page size equals the number of linked rows and the page is 1, so all linked
                    // products come back in one page. A distributor (manufacturersId differs from
                    // quarazoDataId) uses the multi-level query.
                    if (manufacturersId != quarazoDataId)//分销商获取商品
                    {
                        item.LiveProductInfoList = this.productBll.GetLiveSelectMulProductInfo(manufacturersId, quarazoDataId, filterString.ToString(), isShowShield, isPermission, "", item.LiveProductList.Count, 1, out Counts);
                    }
                    else//生产商获取商品
                    {
                        // The manufacturer path also keeps only products owned by manufacturersId
                        // or with ProductCustomerId NULL or Guid.Empty.
                        filterString.AppendFormat(" AND (ProductCustomerId='{0}' OR ISNULL(ProductCustomerId,'00000000-0000-0000-0000-000000000000')='00000000-0000-0000-0000-000000000000') ", manufacturersId);
                        item.LiveProductInfoList = this.productBll.GetLiveSelectProductInfo(manufacturersId, quarazoDataId, filterString.ToString(), isShowShield, isPermission, "", item.LiveProductList.Count, 1, out Counts);
                    }
                    // Each LiveProduct row gets its unit and conversion. A product missing from
                    // the detail list is matched with an empty ProductData, which leaves a UnitId
                    // of 0 in place and sets Conversion to 1.
                    foreach (BraveRel.Model.LiveProduct lpitem in item.LiveProductList)
                    {
                        Model.ProductData pditem = item.LiveProductInfoList.FirstOrDefault(x => x.Id == lpitem.ProductId);
                        pditem = pditem == null ? new Model.ProductData() : pditem;
                        SetLiveProductUnits(lpitem, pditem);////设置直播商品对应的单位信息
                    }
                    //处理规格，上下级关系
                    if (item.LiveProductInfoList != null && item.LiveProductInfoList.Count > 0)
                    {
                        // Both id strings start and end with a comma. Example: ids 11 and 12 give
                        // ",11,12,". The price filter wraps it as "Id in(0,11,12,0)", where the
                        // added zeros turn the outer commas into a valid list.
                        string productIds = ",";
                        string quarazoDataIds = ",";
                        foreach (Model.ProductData tempItem in item.LiveProductInfoList)
                        {
                            productIds += tempItem.Id.ToString() + ",";
                            quarazoDataIds += tempItem.AffiliationId + ",";
                        }

                        //获取商品SKU显示信息（商品id，属性名字：属性值）拼接
                        IList<Model.ProductData> proSpec = this.productBll.GetProductSpecCountList(quarazoDataIds);//商品数量是否有库存判断
                        IList<Model.ProductSpecData> productSpecNameValueList = this.productBll.GetProductSpecNameValueList(productIds);//规格拼接
                        // Promotion labels are fetched once for all ids, scoped to the app only
                        // and to quarazoDataId.
                        IList<Model.ProductData> productPromotionList = this.productBll.GetProductPromotionList(quarazoDataId, Guid.Empty, 1, 1, (int)PromotionScopeFilter.TheAppOnly, productIds, false, true);//活动标签
                        List<Model.ProductData> productPriceList = new List<Model.ProductData>();
                        // Prices are looked up only for a known customer, through the agency view
                        // for a distributor and the plain view for the manufacturer. Without a
                        // customer the list stays empty and MarketPrice is not touched below.
                        if (customerId != Guid.Empty)
                        {
                            string filter = string.Format("Id in(0{0}0)", productIds);
                            if (manufacturersId != quarazoDataId)
                            {
                                productPriceList = this.productBll.GetListFromViewForAgency(quarazoDataId, customerId, true, "", false, "", "", "", Guid.Empty, filter, "", item.LiveProductList.Count, 1, out Counts);
                            }
                            else
                            {
                                productPriceList = this.productBll.GetListFromView(quarazoDataId, customerId, "", false, "", "", "", true, Guid.Empty, filter, "", item.LiveProductList.Count, 1, out Counts);
                            }
                        }
                        productPriceList = productPriceList != null ? productPriceList : new List<Model.ProductData>();

                        Model.ProductSpecData specData = null;
                        Model.ProductData operatePricePoint = null;
                        Model.ProductData activeLabel = null;
                        //赋值
                        foreach (Model.ProductData productItem in item.LiveProductInfoList)
                        {
                            if (customerId != Guid.Empty)
                            {
                                operatePricePoint = productPriceList.Where(cp => cp.Id == productItem.Id).FirstOrDefault();
                                productItem.MarketPrice = operatePricePoint == null ? decimal.Zero : operatePricePoint.OldOrderPrice;
                            }
                            specData = productSpecNameValueList.Where(ps => ps.ProductId == productItem.Id)
                                .FirstOrDefault();
                            specData = specData == null ? new Model.ProductSpecData() : specData;
                            this.productBll.ConnectionProSpec(specData);
                            productItem.SpecsName = specData.SpecNameValue;
                            activeLabel = productPromotionList.Where(p => p.Id == productItem.Id).FirstOrDefault();
                            if (activeLabel != null && activeLabel.Id > 0)
                            {
                                productItem.Promotion = activeLabel.Promotion;
                                productItem.PromotionList = activeLabel.PromotionList;
                            }

                            foreach (BraveRel.Model.LiveProduct lp in item.LiveProductList)
                            {
                                if (lp.ProductId == productItem.Id)
                                {
                                    productItem.OrderIndex = lp.OrderIndex;//排序
                                }
                            }
                        }
                        // Sorts the detail list into the same OrderIndex order as LiveProductList.
                        item.LiveProductInfoList = item.LiveProductInfoList.OrderBy(lpi => lpi.OrderIndex).ToList<Model.ProductData>();
                    }
                }
            }
        }

        /// <summary>
        /// 根据id取直播商品信息
        /// </summary>
        /// <param name="manufacturersId"> </param>
        /// <param name="quarazoDataId"> </param>
        /// <param name="customerId"> </param>
        /// <param name="isShowShield"> </param>
        /// <param name="isPermission"> </param>
        /// <param name="proIds"></param>
        /// <returns></returns>
        public IList<Model.ProductData> GetLiveProductInfo(System.Guid manufacturersId, Guid quarazoDataId, System.Guid customerId, bool isShowShield, bool isPermission, string proIds)
        {
            // Works like the detail half of SetLiveProductInfo, but for a caller-given
            // comma-separated id list and without unit or OrderIndex handling.
            this.liveProductBll = new LiveProduct(_dbName);
            this.productBll = new ProductDataBll(_dbName);
            this.unitbll = new UnitDataBll(_dbName);//单位
            IList<Model.ProductData> productList = new List<Model.ProductData>();
            StringBuilder filterString = new StringBuilder();
            // ToIdList keeps only the parts that parse as long, so the filter is a plain list of
            // numbers.
            filterString.Append(string.Format(" Id in({0})", ToIdList(proIds)));
            int Counts = 0;
            int pagesize = 100;//允许直播商品最大
            if (manufacturersId != quarazoDataId)//分销商获取商品
            {
                // At most pagesize (100) products are fetched. Distributors use the multi-level
                // query, while the manufacturer path adds the same owner condition as
                // SetLiveProductInfo.
                productList = this.productBll.GetLiveSelectMulProductInfo(manufacturersId, quarazoDataId, filterString.ToString(), isShowShield, isPermission, "", pagesize, 1, out Counts);
            }
            else//生产商获取商品
            {
                filterString.AppendFormat(" AND (ProductCustomerId='{0}' OR ISNULL(ProductCustomerId,'00000000-0000-0000-0000-000000000000')='00000000-0000-0000-0000-000000000000') ", manufacturersId);
                productList = this.productBll.GetLiveSelectProductInfo(manufacturersId, quarazoDataId, filterString.ToString(), isShowShield, isPermission, "", pagesize, 1, out Counts);
            }
            //处理规格
            if (productList != null && productList.Count > 0)
            {
                // Same leading and trailing comma string as above, later wrapped as "Id in(0…0)".
                string productIds = ",";
                string quarazoDataIds = ",";
                foreach (Model.ProductData tempItem in productList)
                {
                    productIds += tempItem.Id.ToString() + ",";
                    quarazoDataIds += tempItem.AffiliationId + ",";
                }
                //获取商品SKU显示信息（商品id，属性名字：属性值）拼接
                IList<Model.ProductData> proSpec = this.productBll.GetProductSpecCountList(quarazoDataIds);//商品数量是否有库存判断
                IList<Model.ProductSpecData> productSpecNameValueList = this.productBll.GetProductSpecNameValueList(productIds);//规格拼接
                IList<Model.ProductData> productPromotionList = this.productBll.GetProductPromotionList(quarazoDataId, Guid.Empty, 1, 1, (int)PromotionScopeFilter.TheAppOnly, productIds, false, true);//活动标签
                List<Model.ProductData> productPriceList = new List<Model.ProductData>();
                if (customerId != Guid.Empty)
                {
                    string filter = string.Format("Id in(0{0}0)", productIds);
                    if (manufacturersId != quarazoDataId)
                    {
                        productPriceList = this.productBll.GetListFromViewForAgency(quarazoDataId, customerId, true, "", false, "", "", "", Guid.Empty, filter, "", pagesize, 1, out Counts);
                    }
                    else
                    {
                        productPriceList = this.productBll.GetListFromView(quarazoDataId, customerId, "", false, "", "", "", true, Guid.Empty, filter, "", pagesize, 1, out Counts);
                    }
                }
                productPriceList = productPriceList != null ? productPriceList : new List<Model.ProductData>();

                Model.ProductSpecData specData = null;
                Model.ProductData operatePricePoint = null;
                Model.ProductData activeLabel = null;
                // Same merge as SetLiveProductInfo: MarketPrice is 0 when a known customer has no
                // price row, spec text falls back to an empty ProductSpecData, and promotions are
                // copied only when the label Id is above 0.
                foreach (Model.ProductData productItem in productList)
                {
                    if (customerId != Guid.Empty)
                    {
                        operatePricePoint = productPriceList.Where(cp => cp.Id == productItem.Id).FirstOrDefault();
                        productItem.MarketPrice = operatePricePoint == null ? decimal.Zero : operatePricePoint.OldOrderPrice;
                    }
                    specData = productSpecNameValueList.Where(ps => ps.ProductId == productItem.Id)
                        .FirstOrDefault();
                    specData = specData == null ? new Model.ProductSpecData() : specData;
                    this.productBll.ConnectionProSpec(specData);
                    productItem.SpecsName = specData.SpecNameValue;
                    activeLabel = productPromotionList.Where(p => p.Id == productItem.Id).FirstOrDefault();
                    if (activeLabel != null && activeLabel.Id > 0)
                    {
                        productItem.Promotion = activeLabel.Promotion;
                        productItem.PromotionList = activeLabel.PromotionList;
                    }
                }
            }
            return productList;
        }

        /// <summary>
        /// 设置直播商品对应的单位信息
        /// </summary>
        /// <param name="lpitem"></param>
        /// <param name="pitem"></param>
        public void SetLiveProductUnits(BraveRel.Model.LiveProduct lpitem, Model.ProductData pitem)
        {
            // Leaves lpitem untouched when pitem is null.
            if (pitem == null)
            {
                return;
            }
            this.unitbll = new UnitDataBll(_dbName);
            // A UnitId of 0 on the live row falls back to the product's base unit, and the name is
            // then read for the resulting id.
            lpitem.UnitId = lpitem.UnitId == 0 ? pitem.UnitId : lpitem.UnitId;
            lpitem.IsAllUnit = pitem.IsAllUnits;
            lpitem.UnitName = this.unitbll.GetUnitName(lpitem.UnitId);

            // With several units enabled, Conversion is the factor of whichever of the three
            // product units equals the chosen UnitId. They are checked in order, so a later match
            // overwrites an earlier one, and with no match lpitem.Conversion keeps its previous
            // value. Example: Unit1Id 5 with Conversion1 12 and UnitId 5 gives Conversion 12.
            if (pitem.IsAllUnits)
            {
                if (pitem.IsUnit && pitem.UnitId != 0 && pitem.UnitId == lpitem.UnitId)
                {
                    lpitem.Conversion = 1M;
                }
                if (pitem.IsUnit1 && pitem.Unit1Id != 0 && pitem.Unit1Id == lpitem.UnitId)
                {
                    lpitem.Conversion = pitem.Conversion1;
                }
                if (pitem.IsUnit2 && pitem.Unit2Id != 0 && pitem.Unit2Id == lpitem.UnitId)
                {
                    lpitem.Conversion = pitem.Conversion2;
                }
            }
            else
            {
                // Without several units, the conversion is always 1, so prices are not scaled.
                lpitem.Conversion = 1M;
            }
        }

        /// <summary>
        /// 获取直播推退流商品上墙列表
        /// </summary>
        /// <param name="manufacturersId">生产商Id</param>
        /// <param name="quarazoDataId">当前操作下级id</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="liveId">直播Id</param>
        /// <returns>直播商品列表</returns>
        public System.Tuple<int, List<BraveRel.Model.LiveProduct>> GetLiveProductCard(Guid manufacturersId, Guid quarazoDataId, Guid customerId, long liveId)
        {
            // Returns the total count from GetCuLiveProductList together with the viewer-facing
            // card list. An unknown liveId gives (0, empty list).
            List<BraveRel.Model.LiveProduct> liveProductList = new List<BraveRel.Model.LiveProduct>();
            BraveRel.Model.LiveBroadcast item = this.GetModel(liveId);
            int Counts = 0;
            if (item != null && item.Id > 0)
            {
                this.liveProductBll = new LiveProduct(_dbName);
                this.productBll = new ProductDataBll(_dbName);
                this.unitbll = new UnitDataBll(_dbName);//单位
                

                IList<Model.ProductData> productlist = null;
                Model.ProductData pditem = null;
                //条件：如果是分流直播，则判断是否开启优化缓存开关
                //不满足任何条件则默认允许走缓存更新
                bool isEnableFilter = true;
                // isEnableFilter true means reading from the database views, false means reading
                // from Redis. The cache is used only for a diversion live whose cache switch,
                // looked up with the caller's and the owner's ids, is on.
                if (item.IsDiversionLive)
                {
                    isEnableFilter = !RedisBll.GetLiveCacheSwith(this._dbName, manufacturersId, item.ManufacturersId);
                }
                // Page size 1 and page 1 are passed, so on either path productlist holds at most
                // the first product in the live's order, while Counts carries the total.
                productlist = this.GetCuLiveProductList(manufacturersId, quarazoDataId, customerId, item.IsDiversionLive, string.Empty, liveId, 1, 1, isEnableFilter, out Counts);
                if (productlist != null && productlist.Count > 0)
                {
                    List<long> proIds = productlist.Select(x => x.Id).ToList();
                    string proIs = string.Join(",", proIds);
                    // On the database path, the LiveProduct rows are limited to the fetched ids.
                    // The Redis path takes the whole cached live-product list of the broadcast's
                    // owner.
                    if (isEnableFilter)
                    {
                        liveProductList = this.liveProductBll.GetModelList(string.Format(" LiveId='{0}' and ProductId in ({1})", liveId, proIs));                     
                    }
                    else
                    {
                        liveProductList = RedisBll.GetLiveProduct(this._dbName, item.ManufacturersId, item.Id);
                    }
                    //数据
                    if (liveProductList != null && liveProductList.Count > 0)
                    {
                        foreach (BraveRel.Model.LiveProduct lproductItem in liveProductList)
                        {
                            // A row without a fetched product is matched with an empty
                            // ProductData, so its name and image are blank.
                            pditem = productlist.Where(cp => cp.Id == lproductItem.ProductId).FirstOrDefault();
                            pditem = pditem != null ? pditem : new Model.ProductData();
                            lproductItem.ProductName = pditem.Name;
                            // Price rule, in order: a diversion live with LivePrice above 0 shows
                            // LivePrice, otherwise OldOrderPrice scaled by the unit Conversion. A
                            // presale product then replaces either with PresellPrice. Example:
                            // OldOrderPrice 10, Conversion 12 and no live price give 120.
                            lproductItem.ShowPrice = item.IsDiversionLive && lproductItem.LivePrice > decimal.Zero ? lproductItem.LivePrice : pditem.OldOrderPrice;
                            lproductItem.ImgName = pditem.ImgName;//商品图片名
                            // ProductCustomerId is the product's owning organization, used when
                            // adding to the cart.
                            lproductItem.ProductCustomerId = pditem == null ? manufacturersId : pditem.ProductCustomerId;//商品归属机构Id 添加购物车时候用
                            ////设置直播商品对应的单位信息
                            this.SetLiveProductUnits(lproductItem, pditem);
                            lproductItem.ShowPrice = (item.IsDiversionLive && lproductItem.LivePrice > decimal.Zero) ? lproductItem.ShowPrice : lproductItem.ShowPrice * lproductItem.Conversion;
                            lproductItem.ShowPrice = pditem.IsSalesPresell ? pditem.PresellPrice : lproductItem.ShowPrice;
                        } //end forea
                        //下架的商品不显示
                        liveProductList.RemoveAll(t => !t.IsPutaway);
                        //推荐在最前端
                        liveProductList = liveProductList.OrderByDescending(x => x.IsTop).ThenBy(x => x.OrderIndex).ToList();
                    }
                }
            }

            return new Tuple<int, List<BraveRel.Model.LiveProduct>>(Counts, liveProductList);
        }

        /// <summary>
        /// 获取直播推退流商品上墙列表
        /// </summary>
        /// <param name="manufacturersId">生产商Id</param>
        /// <param name="quarazoDataId">当前操作下级id</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="liveId">直播Id</param>
        /// <returns>直播商品列表</returns>
        public List<BraveRel.Model.LiveProduct> GetLiveProductCardOld(Guid manufacturersId, Guid quarazoDataId, Guid customerId, long liveId)
        {
            // Does the same as GetLiveProductCard but always reads the database, returns no count
            // and keeps rows that are off sale.
            List<BraveRel.Model.LiveProduct> liveProductList = new List<BraveRel.Model.LiveProduct>();
            BraveRel.Model.LiveBroadcast item = this.GetModel(liveId);
            int Counts = 0;
            if (item != null && item.Id > 0)
            {
                this.liveProductBll = new LiveProduct(_dbName);
                this.productBll = new ProductDataBll(_dbName);
                this.unitbll = new UnitDataBll(_dbName);//单位

                IList<Model.ProductData> productlist = null;
                Model.ProductData pditem = null;
                productlist = this.GetCuLiveProductList(manufacturersId, quarazoDataId, customerId, item.IsDiversionLive, string.Empty, liveId, 1, 1, true, out Counts);
                if (productlist != null && productlist.Count > 0)
                {
                    List<long> proIds = productlist.Select(x => x.Id).ToList();
                    string proIs = string.Join(",", proIds);
                    liveProductList = this.liveProductBll.GetModelList(string.Format(" LiveId='{0}' and ProductId in ({1})", liveId, proIs));
                    //数据
                    if (liveProductList != null && liveProductList.Count > 0)
                    {
                        foreach (BraveRel.Model.LiveProduct lproductItem in liveProductList)
                        {
                            pditem = productlist.Where(cp => cp.Id == lproductItem.ProductId).FirstOrDefault();
                            pditem = pditem != null ? pditem : new Model.ProductData();
                            lproductItem.ProductName = pditem.Name;
                            lproductItem.ShowPrice = item.IsDiversionLive && lproductItem.LivePrice > decimal.Zero ? lproductItem.LivePrice : pditem.OldOrderPrice;
                            lproductItem.ImgName = pditem.ImgName;//商品图片名
                            lproductItem.ProductCustomerId = pditem == null ? manufacturersId : pditem.ProductCustomerId;//商品归属机构Id 添加购物车时候用
                            ////设置直播商品对应的单位信息
                            this.SetLiveProductUnits(lproductItem, pditem);
                            lproductItem.ShowPrice = (item.IsDiversionLive && lproductItem.LivePrice > decimal.Zero) ? lproductItem.ShowPrice : lproductItem.ShowPrice * lproductItem.Conversion;
                            lproductItem.ShowPrice = pditem.IsSalesPresell ? pditem.PresellPrice : lproductItem.ShowPrice;
                        } //end forea
                        //推荐在最前端
                        liveProductList = liveProductList.OrderByDescending(x => x.IsTop).ThenBy(x => x.OrderIndex).ToList();
                    }
                }
            }
            return liveProductList;
        }

        /// <summary>
        /// 获取直播商品(待讲解)上墙列表
        /// </summary>
        /// <param name="manufacturersId"> </param>
        /// <param name="quarazoDataId"> </param>
        /// <param name="customerId"> </param>
        /// <param name="liveId">直播Id</param>
        /// <returns>直播商品列表</returns>
        public List<BraveRel.Model.LiveProduct> GetLiveIsUpperWallProductList(Guid manufacturersId, Guid quarazoDataId, Guid customerId, long liveId, long productId)
        {
            this.liveProductBll = new LiveProduct(_dbName);
            this.productBll = new ProductDataBll(_dbName);
            this.unitbll = new UnitDataBll(_dbName);//单位
            List<BraveRel.Model.LiveProduct> liveProductList = new List<BraveRel.Model.LiveProduct>();
            List<BraveRel.Model.LiveProduct> returnList = new List<BraveRel.Model.LiveProduct>();
            BraveRel.Model.LiveBroadcast item = this.GetModel(liveId);
            // Reads on-wall LiveProduct rows, narrowed to one product when productId is above 0. A
            // missing broadcast or no on-wall rows gives an empty list.
            string strWhere = string.Format("LiveId={0} and IsUpperWall=1 ", liveId);
            if (productId > 0)
            {
                strWhere += string.Format(" and ProductId={0}", productId);
            }
            liveProductList = this.liveProductBll.GetModelList(strWhere);
            if (item != null && liveProductList != null && liveProductList.Count > 0)
            {
                List<long> proIds = liveProductList.Select(uwp => uwp.ProductId).ToList();
                string proIs = proIds != null && proIds.Count > 0 ? string.Join(",", proIds) : "";
                int Counts = 0;

                //条件：如果是分流直播，则判断是否开启优化缓存开关
                //不满足任何条件则默认允许走缓存更新
                bool isEnableFilter = true;
                if (item.IsDiversionLive)
                {
                    // Same cache switch as GetLiveProductCard: only a diversion live with the
                    // switch on reads Redis.
                    isEnableFilter = !RedisBll.GetLiveCacheSwith(_dbName, manufacturersId, item.ManufacturersId);
                }

                // Details are fetched by explicit ids with liveId 0, which makes
                // GetCuLiveProductList keep the given id order. Page size is the number of on-wall
                // rows.
                IList<Model.ProductData> products = string.IsNullOrWhiteSpace(proIs) ? new List<Model.ProductData>() : this.GetCuLiveProductList(manufacturersId, quarazoDataId, customerId, item.IsDiversionLive, proIs, 0, liveProductList.Count, 1, isEnableFilter, out Counts);
                Model.ProductData product = null;
                foreach (BraveRel.Model.LiveProduct lproductItem in liveProductList)
                {
                    product = products.Where(cp => cp.Id == lproductItem.ProductId).FirstOrDefault();
                    product = product != null ? product : new Model.ProductData();
                    // Rows whose product was not returned are left out of the result.
                    if (product.Id > 0)
                    {
                        lproductItem.ShowPrice = product.OldOrderPrice;
                        lproductItem.ImgName = product == null ? string.Empty : product.ImgName;
                        lproductItem.ProductCustomerId = product == null ? manufacturersId : product.ProductCustomerId;//商品归属机构Id 添加购物车时候用
                        ////设置直播商品对应的单位信息
                        this.SetLiveProductUnits(lproductItem, product);
                        // This list scales OldOrderPrice by Conversion and then replaces it with
                        // LivePrice for a diversion live with LivePrice above 0. It has no presale
                        // override. Example: OldOrderPrice 5, Conversion 10 gives 50 unless a live
                        // price applies.
                        lproductItem.ShowPrice = lproductItem.ShowPrice * lproductItem.Conversion;
                        lproductItem.ShowPrice = item.IsDiversionLive && lproductItem.LivePrice > decimal.Zero ? lproductItem.LivePrice : lproductItem.ShowPrice;
                        returnList.Add(lproductItem);
                    }
                }
            }
            return returnList;
        }

        /// <summary>
        /// 获取直播商品列表
        /// </summary>
        /// <param name="manufacturersId">生产商Id</param>
        /// <param name="quarazoDataId">当前操作下级id</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="item">直播Id</param>
        /// <param name="Counts">总条数</param>
        /// <returns>直播商品列表</returns>
        public IList<Model.ProductData> GetLiveProductInfoList(Guid manufacturersId, Guid quarazoDataId, Guid customerId, BraveRel.Model.LiveBroadcast item, int pageIndex, int pageSize, out int Counts)
        {
            // Any exception is passed to ExceptionHandler and the list as built so far is
            // returned, so a null item gives an empty list with Counts 0.
            IList<Model.ProductData> list = new List<Model.ProductData>();
            Counts = 0;
            try
            {
                long liveId = item.Id>0? item.Id: 0;
                bool isDiversionLive = item.IsDiversionLive;
                if (liveId > 0)
                {
                    this.liveProductBll = new LiveProduct(_dbName);
                    this.productBll = new ProductDataBll(_dbName);
                    this.unitbll = new UnitDataBll(_dbName);//单位
                    ShoppingCartData cartBll = new ShoppingCartData(_dbName);
                    // Same cache switch as the card methods, so a diversion live with the switch
                    // on reads products from Redis.
                    bool isEnableFilter = true;
                    if (item.IsDiversionLive)
                    {
                        isEnableFilter = !RedisBll.GetLiveCacheSwith(_dbName, manufacturersId, item.ManufacturersId);
                    }
                    // The caller's page size and index pass straight through, and Counts is the
                    // total reported by GetCuLiveProductList.
                    list = GetCuLiveProductList(manufacturersId, quarazoDataId, customerId, isDiversionLive, string.Empty, liveId, pageSize, pageIndex, isEnableFilter, out Counts);
                    if (list != null && list.Count > 0)
                    {
                        string productIds = ",";
                        string quarazoDataIds = ",";
                        foreach (Model.ProductData tempItem in list)
                        {
                            productIds += tempItem.Id.ToString() + ",";
                            quarazoDataIds += tempItem.AffiliationId + ",";
                        }
                        //获取会员购物车对象
                        IList<BraveRel.Model.ShoppingCartData> cartItems = cartBll.GetModelList(string.Format(" customerId='{0}' and productId in(0{1}0)", customerId, productIds));
                        // Reads every LiveProduct row of the live once, and each product is
                        // matched to its row below.
                        IList<BraveRel.Model.LiveProduct> liveProducts = this.liveProductBll.GetModelList(string.Format(" LiveId={0}", liveId));

                        IList<Model.ProductSpecData> productSpecNameValueList = new List<Model.ProductSpecData>();
                        IList<Model.ProductData> productPromotionList = new List<Model.ProductData>();
                        // Spec text and promotion labels are loaded only on the database path. On
                        // the Redis path both lists stay empty, so SpecsName and the promotion
                        // fields keep what the cached products carry.
                        if (isEnableFilter)
                        {
                            //获取商品SKU显示信息（商品id，属性名字：属性值）拼接
                            productSpecNameValueList = this.productBll.GetProductSpecNameValueList(productIds);//规格拼接
                            productPromotionList = this.productBll.GetProductPromotionList(quarazoDataId, Guid.Empty, 1, 1, (int)PromotionScopeFilter.TheAppOnly, productIds, false, true);//活动标签
                        }

                        Model.ProductSpecData specData = null;
                        Model.ProductData activeLabel = null;
                        BraveRel.Model.LiveProduct liveProduct = null;
                        //赋值
                        foreach (Model.ProductData productItem in list)
                        {
                            // CartCount is 0 when the cart line's Count is 0, and its UnitCount
                            // otherwise. It is left unchanged when the product is not in the cart.
                            if (cartItems != null && cartItems.Count > 0)
                            {
                                BraveRel.Model.ShoppingCartData cartaData = cartItems.Where(a => a.ProductId == productItem.Id).FirstOrDefault();
                                if (cartaData != null)
                                {
                                    productItem.CartCount = (cartaData.Count == 0 ? cartaData.Count : cartaData.UnitCount);
                                }
                            }
                            if (isEnableFilter)
                            {
                                specData = productSpecNameValueList.Where(ps => ps.ProductId == productItem.Id)
                                .FirstOrDefault();
                                specData = specData == null ? new Model.ProductSpecData() : specData;
                                this.productBll.ConnectionProSpec(specData);
                                productItem.SpecsName = specData.SpecNameValue;
                            }

                            activeLabel = productPromotionList.Where(p => p.Id == productItem.Id).FirstOrDefault();
                            if (activeLabel != null && activeLabel.Id > 0)
                            {
                                productItem.Promotion = activeLabel.Promotion;
                                productItem.PromotionList = activeLabel.PromotionList;
                            }

                            // A product with no LiveProduct row gets an empty one, so it takes the
                            // default OrderIndex, IsTop and Remark and the product's own unit.
                            liveProduct = liveProducts.Where(cp => cp.ProductId == productItem.Id).FirstOrDefault() ?? new BraveRel.Model.LiveProduct();
                            productItem.OrderIndex = liveProduct.OrderIndex;//排序
                            productItem.IsTop = liveProduct.IsTop;//是否推荐
                            productItem.Remark = liveProduct.Remark;//直播商品备注
                                                                    //设置单位信息
                            liveProduct.UnitId = liveProduct.UnitId == 0 ? productItem.UnitId : liveProduct.UnitId;
                            // The unit name comes from Redis here, unlike SetLiveProductUnits,
                            // which asks UnitDataBll. Conversion starts at 1 and changes only when
                            // a unit matches under IsAllUnits, with a later match winning.
                            productItem.UnitName = RedisBll.GetUnitName(_dbName, liveProduct.UnitId);
                            decimal Conversion = 1M;
                            if (productItem.IsAllUnits)
                            {
                                if (productItem.IsUnit && productItem.UnitId != 0 && productItem.UnitId == liveProduct.UnitId)
                                {
                                    Conversion = 1M;
                                }
                                if (productItem.IsUnit1 && productItem.Unit1Id != 0 && productItem.Unit1Id == liveProduct.UnitId)
                                {
                                    Conversion = productItem.Conversion1;
                                }
                                if (productItem.IsUnit2 && productItem.Unit2Id != 0 && productItem.Unit2Id == liveProduct.UnitId)
                                {
                                    Conversion = productItem.Conversion2;
                                }
                            }
                            // The product's UnitId is replaced by the live unit, so later readers
                            // see the unit the price was scaled to.
                            productItem.Conversion = Conversion;
                            productItem.UnitId = liveProduct.UnitId;
                            // Price rule: LivePrice for a diversion live with LivePrice above 0,
                            // otherwise PresellPrice for a presale product, otherwise
                            // OldOrderPrice times Conversion. Example: OldOrderPrice 8, Conversion
                            // 6 gives 48. LivePrice ranks above the presale price here, unlike
                            // GetLiveProductCard.
                            productItem.OldOrderPrice = item.IsDiversionLive && liveProduct.LivePrice > decimal.Zero ? liveProduct.LivePrice : productItem.IsSalesPresell ? productItem.PresellPrice : productItem.OldOrderPrice * productItem.Conversion;

                        }
                        //推荐在最前端
                        list = list.OrderByDescending(x => x.IsTop).ThenBy(x => x.OrderIndex).ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return list;
        }

        /// <summary>
        /// Chooses the viewer-visible products of a live. The base filter keeps products that are
        /// released, on sale, orderable and not marked for a price check, and it drops presale ones
        /// unless the live is a diversion live. Only the database path uses this.productBll, and
        /// nothing here creates it, so callers assign it first.
        /// </summary>
        public IList<Model.ProductData> GetCuLiveProductList(Guid manufacturersId, Guid quarazoDataId, Guid customerId, bool IsDiversion, string productIds, long liveId, int pageSize, int pageIndex, bool isEnableFilter, out int Counts)
        {
            IList<Model.ProductData> list = new List<Model.ProductData>();
            StringBuilder filterString = new StringBuilder();
            filterString.Append("[Release]=1");//未删除
            filterString.Append(" AND [IsPutaway]=1");
            if (!IsDiversion)
            {
                filterString.Append(" AND IsSalesPresell = 0");//非预售
            }
            filterString.Append(" AND IsOrder = 1");//允许购买
            filterString.Append(" AND IsAllowPriceName = 0");//需要核实价格为否

            string productIdOrder = string.Empty;
            // With liveId 0 and ids given, the set is limited to those ids and ordered by each
            // id's position in the list. Example: for ids "7,3", charindex(',7,', ',7,3,') is 1
            // and charindex(',3,', ',7,3,') is 3, so 7 comes first.
            if (liveId == 0 && !string.IsNullOrEmpty(productIds))
            {
                //商品对应销售单位信息处理
                string idList = ToIdList(productIds);
                filterString.AppendFormat(@" AND Id in ( {0} )", idList);
                productIdOrder = string.Format(@"charindex(','+rtrim(cast(Id as varchar(50)))+',', 
                    ',{0},')", idList);
            }
            else
            {
                // Otherwise the set is the live's on-sale LiveProduct rows; the ROW_NUMBER column
                // in the subquery does not narrow it. The order is each product's position in a
                // comma list of the live's ProductIds, built with FOR XML PATH and sorted by
                // PutawayTime descending then OrderIndex. STUFF removes its leading comma before
                // the outer commas are added.
                filterString.AppendFormat(@" AND Id in ( select ProductId from ( 
                    select ROW_NUMBER() over(order by  IsTop desc, LiveProduct.OrderIndex) as rn, * 
                    from LiveProduct where LiveId ='{0}' and IsPutaway = 1
                    ) as lp )", liveId);
                productIdOrder = string.Format(@"charindex(','+rtrim(cast(Id as varchar(50)))+',',
                    ',' + stuff((select ','+convert(varchar(50),ProductId) from LiveProduct where LiveId = '{0}' order by LiveProduct.PutawayTime desc , LiveProduct.OrderIndex for xml path('')),1,1,'') + ',')", liveId);
            }

            //保证发布到企业微官网的产品可以再任意间隔的直播中可见
            if (new AccountBll().ManufacturerCheckPower(manufacturersId, 332, null))
            {
                // When the power check passes, the manufacturer's own products must have a visible
                // item or visible category id. Products owned by others are not affected.
                filterString.AppendFormat(" AND (((VisibleItemId IS NOT NULL OR VisibleCategoryProId IS NOT NULL) AND [ProductCustomerId]='{0}') OR [ProductCustomerId]<>'{0}')", manufacturersId);
            }


            //根据开关判断是否走缓存
            if (isEnableFilter)
            {
                //企业生产商本身账号
                if (manufacturersId != quarazoDataId)
                {
                    // A distributor is also limited to rows whose ManufacturersId is the
                    // distributor and goes through the agency view. The manufacturer uses the
                    // plain view. Both receive the ordering expression and the paging.
                    filterString.AppendFormat(" and [ManufacturersId]='{0}'", quarazoDataId);
                    list = this.productBll.GetListFromViewForAgency(quarazoDataId, customerId, true, "", false, "", "", "",
                    Guid.Empty, filterString.ToString(), productIdOrder, pageSize, pageIndex, out Counts);
                }
                else
                {
                    list = this.productBll.GetListFromView(quarazoDataId, customerId, "", false, "", "", "", true,
                    Guid.Empty, filterString.ToString(), productIdOrder, pageSize, pageIndex, out Counts);
                }
            }
            else
            {
                // Cache path: product base info for the live is read from Redis, and none of the
                // SQL filter built above is applied to it.
                list = RedisBll.GetLiveProductBaseInfo(this._dbName, manufacturersId, quarazoDataId, liveId);

                //获取所有的时候，为了过滤掉所有已经上架但没有关联到直播的产品，过滤条件重新赋值为关联到直播的商品Id集
                if (string.IsNullOrEmpty(productIds))
                {
                    // With no ids, the page is cut from the cached LiveProduct list sorted by
                    // OrderIndex, and Counts is the full cached count. Example: 25 rows, pageSize
                    // 10, pageIndex 3 skip 20 and return 5. A cached row with no cached product
                    // info yields an empty ProductData.
                    IList<Model.ProductData> resultList = new List<Model.ProductData>();
                    var tmpList = RedisBll.GetLiveProduct(_dbName, quarazoDataId, liveId);
                    Counts = tmpList.Count;
                    foreach (var livePro in tmpList.OrderBy(t => t.OrderIndex).Skip((pageIndex - 1) * pageSize).Take(pageSize))
                    {
                        var tmpItem = list.FirstOrDefault(t => t.Id == livePro.ProductId) ?? new Model.ProductData();
                        resultList.Add(tmpItem.ObjectToObject<Model.ProductData>());
                    }
                    list = resultList.ToList();
                }
                else
                {
                    // With ids given, Counts is set to pageSize rather than a counted total.
                    // Cached products are kept when their IdStr occurs in the productIds string.
                    Counts = pageSize;
                    list = list.Where(t => productIds.Contains(t.IdStr)).ToList();
                }
            }
            return list;
        }

        /// <summary>
        /// Normalizes a comma-separated id string: parts are trimmed, anything that is not a valid
        /// long is dropped, and the rest are rejoined. Example: " 5, x,07" gives "5,7", and null or
        /// empty input gives an empty string.
        /// </summary>
        private static string ToIdList(string ids)
        {
            List<string> idList = new List<string>();
            if (!string.IsNullOrEmpty(ids))
            {
                foreach (string part in ids.Split(','))
                {
                    long id;
                    if (long.TryParse(part.Trim(), out id))
                        idList.Add(id.ToString());
                }
            }
            return string.Join(",", idList);
        }

        /// <summary>
        /// 检测哪些商品不可显示 非会员不显示、价格显示为请询价的不显示、非会员不可见的商品不显示
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public IList<Model.ProductData> CheckNoBuyProduct(System.Guid manufacturersId, Guid quarazoDataId, Guid customerId, IList<Model.ProductData> list)
        {
            // Removes the products the customer may not buy and returns the same list instance.
            // Nothing is removed when the customer is not found. An exception is logged and the
            // list is returned as it stands at that point.
            try
            {
                if (list.Count > 0)
                {
                    Model.CustomerData cusItem = new CustomerDataBll(_dbName).GetModel(customerId);
                    if (cusItem != null)
                    {
                        ProductDataBll productBll = new ProductDataBll(_dbName);
                        SalesPresellBll presellBll = new SalesPresellBll(_dbName);
                        Product_level_midBll prolevelmidBll = new Product_level_midBll(_dbName);

                        //对商品进行验证，过滤掉不允许购买的商品
                        foreach (Model.ProductData productItem in list.ToList())
                        {
                            //修改的商品最低等级设置逻辑，商品新增的超设会员等级时计算关系表，在关系表里面实时取出当前允许购买状态
                            Model.Product_level_mid prodcutlevelmid = prolevelmidBll.GetModel(string.Format("[ManufacturersId] = '{0}' and [ProductId] = '{1}' and [LevelId] = '{2}'", cusItem.ParentId, productItem.Id, cusItem.LevelId));
                            // The loop walks a ToList snapshot, so removing from list inside it is
                            // allowed. A level row for the customer's ParentId, the product and
                            // the customer's LevelId removes the product when it requires a price
                            // check or forbids ordering.
                            if (prodcutlevelmid != null)
                            {
                                //会员等级商品设置
                                if (prodcutlevelmid.IsAllowPriceName || (!prodcutlevelmid.IsOrder))
                                {
                                    list.Remove(productItem);
                                    continue;
                                }
                            }
                            // When the customer's parent is the manufacturer, the product's own
                            // IsPutaway decides. Otherwise, a MultiLevelProduct row for this
                            // product and customer removes it only when the row exists and is not
                            // on sale.
                            if (cusItem.ManufacturersId == cusItem.ParentId)
                            {
                                //上级是生产商账号
                                if (!productItem.IsPutaway)
                                {
                                    list.Remove(productItem);/*非会员不显示*/
                                    continue;
                                }
                            }
                            else
                            {
                                //处理多级关系的商品信息处理                            
                                Model.MultiLevelProduct multiLevelModel = new MultiLevelProductBll(_dbName).GetModel(string.Format("ManuProductId = '{0}' and CustomerId = '{1}'", productItem.Id, customerId));
                                if (multiLevelModel != null)
                                {
                                    if (!multiLevelModel.IsPutaway)
                                    {
                                        list.Remove(productItem);/*非会员不可见的商品不显示*/
                                        continue;
                                    }
                                }
                            }
                            // An active presale record (State=1) under the customer's parent
                            // removes the product. As the last check, it needs no continue.
                            if (presellBll.GetModel(string.Format(" ManufacturersId='{0}' and ProductId ='{1}' and State=1", cusItem.ParentId, productItem.Id)) != null)
                            {
                                list.Remove(productItem);/*价格显示为请询价的商品不显示*/
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return list;

        }

        /// <summary>
        /// 获取直播信息
        /// </summary>
        /// <param name="strWhere">搜索条件</param>
        /// <returns>直播对象</returns>
        public BraveRel.Model.LiveBroadcast GetLiveBroadcast(string strWhere)
        {
            // Applies the same StateName mapping as GetLiveBroadcastList and returns the first
            // row, or null when no row matches.
            IList<BraveRel.Model.LiveBroadcast> list = this.livebroadcastDal.GetLiveBroadcastList(strWhere).DataTableToList<BraveRel.Model.LiveBroadcast>();
            if (list != null && list.Count > 0)
            {
                foreach (BraveRel.Model.LiveBroadcast item in list)
                {
                    foreach (EnumberEntity entity in EnumData.EnumToList<LiveBroadcastStateEnum>())
                    {
                        if (item.State == entity.EnumValue)
                            item.StateName = entity.Desction;
                    }
                }
            }
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// 获取直播评论列表
        /// </summary>
        /// <param name="strWhere">搜索条件</param>
        /// <param name="orderBy">排序方式</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="Counts">总条数</param>
        /// <returns></returns>
        public IList<BraveRel.Model.LiveComment> GetLiveCommentList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return this.livebroadcastDal.GetLiveCommentList(strWhere, orderBy, pageSize, pageIndex, out Counts).DataTableToList<BraveRel.Model.LiveComment>();
        }

        /// <summary>
        /// 获取直播评论列表
        /// </summary>
        /// <param name="strWhere">搜索条件</param>
        /// <param name="orderBy">排序方式</param>
        /// <returns></returns>
        public IList<BraveRel.Model.LiveComment> GetLiveCommentList(long liveId, string strWhere, string orderBy)
        {
            // Comments are read only for an existing broadcast. Its LiveId condition is joined to
            // any caller filter with "and". Example: strWhere "A=1" for live 5 becomes "A=1 and
            // LiveId=5 ". Order defaults to CreateTime.
            IList<BraveRel.Model.LiveComment> liveCommentList = new List<BraveRel.Model.LiveComment>();

            BraveRel.Model.LiveBroadcast liveBroadcast = this.GetModel(liveId);
            if (liveBroadcast != null && liveBroadcast.Id > 0)
            {
                if (!string.IsNullOrWhiteSpace(strWhere) && strWhere.Trim() != "")
                {
                    strWhere += " and ";
                }
                strWhere += string.Format(" LiveId={0} ", liveBroadcast.Id);
                liveCommentList = this.livebroadcastDal.GetLiveCommentList(strWhere, string.IsNullOrWhiteSpace(orderBy) ? "CreateTime" : orderBy).DataTableToList<BraveRel.Model.LiveComment>();
            }
            return liveCommentList;
        }


        /// <summary>
        /// 获取直播用户列表列表
        /// </summary>
        /// <param name="strWhere">搜索条件</param>
        /// <param name="orderBy">排序方式</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="Counts">总条数</param>
        /// <returns></returns>
        public IList<BraveRel.Model.LiveCustomer> GetLiveCustomerList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return this.livebroadcastDal.GetLiveCustomerList(strWhere, orderBy, pageSize, pageIndex, out Counts).DataTableToList<BraveRel.Model.LiveCustomer>();
        }

        /// <summary>
        /// 获取直播商品列表
        /// </summary>
        /// <param name="strWhere">搜索条件</param>
        /// <param name="orderBy">排序方式</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="Counts">总条数</param>
        public IList<BraveRel.Model.LiveProduct> GetLiveProductList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            ProductDataBll productBll = new ProductDataBll(_dbName);
            this.liveProductBll = new LiveProduct(_dbName);
            PageData<BraveRel.Model.LiveProduct> listdata = this.liveProductBll.GetPageData(strWhere, orderBy, pageSize, pageIndex);
            Counts = listdata.RecordCount;
            List<long> proIds = listdata.Items.Select(x => x.ProductId).ToList();
            string proIs = string.Join(",", proIds);
            return null;
        }

        /// <summary>
        /// 获取直播数据
        /// </summary>
        public DataTable GetLiveData(System.Guid quarazoDataId, long liveId)
        {
            return this.livebroadcastDal.GetLiveData(quarazoDataId, liveId);
        }

        /// <summary>
        /// 获取分流直播数据
        /// </summary>
        /// <param name="quarazoDataId">机构Id</param>
        /// <param name="liveId">直播Id</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">条数</param>
        /// <param name="pageIndex">索引</param>
        /// <param name="Counts">总条数</param>
        /// <returns></returns>
        public Tuple<IList<DiverLiveData>, IList<DiverLiveData>> GetDiversionLiveData(System.Guid quarazoDataId, long liveId, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Converts the DAL's two tables in order: Item1 becomes the first list and Item2 the
            // second, with Counts taken from the DAL.
            Tuple<DataTable, DataTable> tuple = this.livebroadcastDal.GetDiversionLiveData(quarazoDataId, liveId, orderBy, pageSize, pageIndex, out Counts);
            IList<DiverLiveData> allNumberList = tuple.Item1.DataTableToList<DiverLiveData>();
            IList<DiverLiveData> orderNumberList = tuple.Item2.DataTableToList<DiverLiveData>();
            return new Tuple<IList<DiverLiveData>, IList<DiverLiveData>>(allNumberList, orderNumberList);
        }

        /// <summary>
        /// 获取直播商品销售数据
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="liveId"></param>
        /// <returns></returns>
        public IList<LiveProductStatistics> GetLiveProductData(System.Guid quarazoDataId, long liveId)
        {
            return this.livebroadcastDal.GetLiveProductData(quarazoDataId, liveId).DataTableToList<LiveProductStatistics>();
        }

        /// <summary>
        /// 获取直播各种统计数量
        /// </summary>
        /// <param name="quarazoDataId">机构Id</param>
        /// <param name="liveId">直播Id</param>
        /// <returns></returns>
        public LiveNumberInfo GetLiveNumber(System.Guid quarazoDataId, long liveId, bool isproNumber)
        {
            // Copies the broadcast's matching properties into LiveNumberInfo, using an empty
            // broadcast when the live is not found, then adds the viewer, online and comment
            // counts.
            LiveNumberInfo liveNumberInfo = (GetModel(liveId) ?? new BraveRel.Model.LiveBroadcast()).ObjectToObject<LiveNumberInfo>();
            liveNumberInfo.LiveCustomerQty = GetLiveCustomerQty(liveId);
            liveNumberInfo.LiveCustomerOnlineQty = GetLiveCustomerOnlineQty(liveId);
            liveNumberInfo.LiveCommentQty = GetLiveCommentQty(liveId);
            // Per-product order counts are added only when isproNumber is set and sales data
            // exists, and they are sorted by OrderIndex. Otherwise LiveNumberProductList keeps
            // what the copy gave it.
            if (isproNumber)
            {
                IList<LiveProductStatistics> productdata = GetLiveProductData(quarazoDataId, liveId);
                if (productdata != null && productdata.Count > 0)
                {
                    liveNumberInfo.LiveNumberProductList = new List<LiveNumberProduct>();
                    foreach (LiveProductStatistics item in productdata)
                    {
                        liveNumberInfo.LiveNumberProductList.Add(new LiveNumberProduct() { ProductId = item.ProductId, ProductOrderQty = item.ProductCount, OrderIndex = item.OrderIndex });
                    }
                    liveNumberInfo.LiveNumberProductList = liveNumberInfo.LiveNumberProductList.OrderBy(lnp => lnp.OrderIndex).ToList();
                }
            }
            return liveNumberInfo;
        }

        /// <summary>
        /// 获取用户直播统计数量(预览操作中仅供预览人数后台数据更新推送使用)
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="liveId"></param>
        /// <returns></returns>
        public LiveNumberInfo GetLiveCustomerNumber(System.Guid quarazoDataId, long liveId)
        {
            // Sets only Id and the two viewer counts, which is cheaper than GetLiveNumber because
            // the broadcast and its statistics are not read.
            LiveNumberInfo liveNumberInfo = new LiveNumberInfo();
            liveNumberInfo.Id = liveId;
            liveNumberInfo.LiveCustomerQty = GetLiveCustomerQty(liveId);
            liveNumberInfo.LiveCustomerOnlineQty = GetLiveCustomerOnlineQty(liveId);
            return liveNumberInfo;
        }

        /// <summary>
        /// 获取生产商直播剩余流量
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        public decimal GetLiveSurplusFlow(System.Guid manufacturersId, System.Guid quarazoDataId)
        {
            return this.livebroadcastDal.GetLiveSurplusFlow(manufacturersId, quarazoDataId);
        }

        /// <summary>
        /// 该直播是否为该用户点赞的直播
        /// </summary>
        /// <param name="customerId">用户ID</param>
        /// <param name="liveId">直播ID</param>
        /// <returns></returns>
        public bool GetIsLikeLive(System.Guid customerId, long liveId)
        {
            // Returns true when the viewer's LiveCustomer row has a FabulousNumber above 0. A
            // missing row or any exception gives false.
            int fabulousNumber = 0;
            try
            {
                BraveRel.Model.LiveCustomer liveCustomer = new LiveCustomer(this._dbName).GetModel(string.Format("LiveId = '{0}' and CustomerId = '{1}'", liveId, customerId));
                if (liveCustomer != null)
                {
                    fabulousNumber = liveCustomer.FabulousNumber;
                }
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); }            
            return fabulousNumber > 0  ? true : false ;
        }

        /// <summary>
        /// 该直播是否为用户自定义订阅直播
        /// </summary>
        /// <param name="customerId">用户ID</param>
        /// <param name="liveId">直播ID</param>
        /// <returns></returns>
        public bool GetIsSubscribeLive(System.Guid customerId, long liveId)
        {
            // Returns the stored IsSubscribe flag. A missing row or any exception gives false.
            bool IsSubscribe = false;
            try
            {
                BraveRel.Model.LiveSubscribe subscribe = new LiveSubscribe(this._dbName).GetModel(string.Format("LiveId = '{0}' and CustomerId = '{1}'", liveId, customerId));
                if (subscribe != null)
                {
                    IsSubscribe = subscribe.IsSubscribe;
                }
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); }
            return IsSubscribe;
        }

        /// <summary>
        /// 获取自动推流分流直播关联的机构商品是否全部是公开售卖
        /// </summary>
        /// <param name="IsAgencyOpen"></param>
        /// <param name="LiveAgencyIds"></param>
        /// <param name="ProductIds"></param>
        /// <returns></returns>
        public bool GetDiversionLiveCheckProductPublic(int IsAgencyOpen, string LiveAgencyIds, string ProductIds)
        {
            DataTable dataTable = this.livebroadcastDal.GetDiversionLiveCheckProductPublic(IsAgencyOpen, LiveAgencyIds, ProductIds);
            // Returns true when the DAL gives null or no rows. A row means some product in the
            // check is not publicly sold.
            return dataTable == null || dataTable.Rows == null || !(dataTable.Rows.Count > 0);//通过执行的sql是查询伪表，条数>0表示包含了未公开售卖的商品
        }

        /// <summary>
        /// 获取直播观看人数
        /// </summary>
        /// <param name="liveId">直播Id</param>
        /// <returns></returns>
        public int GetLiveCustomerQty(long liveId)
        {
            return this.livebroadcastDal.GetLiveCustomerQty(liveId);
        }

        /// <summary>
        /// 获取在线直播人数
        /// </summary>
        /// <param name="liveId">直播Id</param>
        /// <returns></returns>
        public int GetLiveCustomerOnlineQty(long liveId)
        {
            return this.livebroadcastDal.GetLiveCustomerOnlineQty(liveId);
        }

        /// <summary>
        /// 获取直播评论数量
        /// </summary>
        /// <param name="liveId">直播Id</param>
        /// <returns></returns>
        public int GetLiveCommentQty(long liveId)
        {
            return this.livebroadcastDal.GetLiveCommentQty(liveId);
        }

        /// <summary>
        /// 流量/播放人数 换算单位kb到秒换算
        /// </summary>
        /// <param name="flowGB">总流量-单位GB</param>
        /// <param name="number">播放人数</param>
        /// <returns></returns>
        public int GetSecondsByGB(decimal flowGB, int number)
        {
            // Returns 0 unless both inputs are positive. Example: 1 GB for 1 viewer gives 1 × 1024
            // × 1024 / 1 / 62 ≈ 16912.5, and the cast truncates it to 16912 seconds.
            decimal flowSec = 0;
            if (flowGB > decimal.Zero && number > 0)
            {
                flowSec = flowGB * 1024 * 1024 / number / 62;//M*1024换算kb 62:62KB/S表示1M流量可提供62人每秒观看
            }
            return (int)flowSec;
        }

        /// <summary>
        /// 获取主播推流地址
        /// </summary>
        /// <param name="plugflowUrl"></param>
        /// <param name="pluflowMainKey"></param>
        /// <param name="liveId"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public string GetLivePlugFlowUrl(string plugflowUrl, string pluflowMainKey, long liveId, DateTime endTime)
        {
            // The push address is plugflowUrl, a slash, and the signed stream path from
            // GetLivePlugFlowUrlMD5Param.
            return string.Format("{0}/{1}", plugflowUrl, GetLivePlugFlowUrlMD5Param(pluflowMainKey, liveId, endTime));
        }

        /// <summary>
        /// Builds "{liveId}?txSecret={md5}&amp;txTime={hex}". hexTime is the integer from
        /// TimeHelper.ConvertDateTimeInt(endTime) in uppercase hexadecimal, so 255 becomes "FF".
        /// The same uppercase string is both hashed and sent.
        /// </summary>
        public string GetLivePlugFlowUrlMD5Param(string pluflowMainKey, long liveId, DateTime endTime)
        {
            //必要的MD5校正说明: 由推流防盗链 key + 流Id + 超时时间（hex）组成，其拼接格式为：txSecret=MD5（ Key + StreamName + hex（EndTime） ）
            string hexTime = Convert.ToString(TimeHelper.ConvertDateTimeInt(endTime), 16).ToUpper();
            string text = pluflowMainKey + liveId.ToString() + hexTime;
            //32位加密转大写 
            String txSecret = "";
            MD5 md5 = MD5.Create();//实例化一个md5对像               
            // Hashes key + liveId + hexTime as UTF-8 bytes. The 16 digest bytes become 32 hex
            // digits, which are lowercased, so txSecret is lowercase while txTime stays uppercase.
            byte[] tmpData = md5.ComputeHash((Encoding.UTF8.GetBytes(text)));
            for (int i = 0; i < tmpData.Length; i++)
                txSecret += tmpData[i].ToString("X2");
            return string.Format("{0}?txSecret={1}&txTime={2}", liveId, txSecret.ToLower(), hexTime);
        }

        /// <summary>
        /// The play address is playUrl + "/" + liveId and carries no signature.
        /// </summary>
        public string GetLivePlayUrl(string playUrl, long liveId)
        {
            return string.Format("{0}/{1}", playUrl, liveId);
        }

        /// <summary>
        /// 更新直播订阅推送
        /// </summary>
        /// <returns></returns>
        public ReturnData SendSubscribeMessage(System.Guid manufacturersId, System.Guid quarazoDataId, long liveId, Guid customerId)
        {
            // The preset failure result is replaced by the template send's own result. Its outcome
            // is saved on the subscription row: IsSubMsgSendSuccess becomes 1 or 0, and SendResult
            // holds the message with single quotes doubled to fit the SQL string literal.
            ReturnData result = new ReturnData() { Result = false, Message = "操作失败" };
            WXTemplateBll bll = new WXTemplateBll(this._dbName);
            result = bll.LiveBroadcastStartWaringSendTemplateMsg(manufacturersId, quarazoDataId, customerId, liveId);
            LiveSubscribe subbll = new LiveSubscribe(this._dbName);
            string where = string.Format("LiveId = '{0}' and CustomerId = '{1}'", liveId, customerId);
            string set = string.Format("IsSubMsgSendSuccess = {0}, SendResult = '{1}'", result.Result ? 1 : 0, (result.Message ?? string.Empty).Replace("'", "''"));
            subbll.Update(set, where);
            return result;
        }

        /// <summary>
        /// 获取直播订阅模版ID（设计的方法是把不同的直播订阅状态消息通知的模版集中记录到Config表方便记录）
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="appId"></param>
        /// <returns></returns>
        public List<string> GetLiveTmplIds(System.Guid manufacturersId, System.Guid quarazoDataId, string appId)
        {
            // Holds at most one template id, the start-reminder subscribe template, and only when
            // the lookup succeeds. Otherwise the list is empty.
            List<string> TmplIds = new List<string>();
            WXTemplateBll bll = new WXTemplateBll(this._dbName);
            ReturnData data = bll.GetSubscribeTemplate(manufacturersId, quarazoDataId, WXTemplateMsgType.直播间开始提醒, appId);
            if (data.Result)
            {
                TmplIds.Add((string)data.ReturnObj);
            }
            return TmplIds;
        }

        /// <summary>
        /// 更新直播订阅状态
        /// </summary>
        /// <returns></returns>
        public ReturnData UpdateSubscribeMsgState(System.Guid manufacturersId, System.Guid quarazoDataId, long liveId, Guid customerId, string openid, bool IsSubscribe, string appId = "")
        {
            // Message reflects what was asked, not what happened. Result carries whether the
            // update or insert succeeded.
            ReturnData result = new ReturnData();
            result.Message = IsSubscribe ? "订阅成功" : "取消订阅成功";
            LiveSubscribe subbll = new LiveSubscribe(this._dbName);
            //判断该直播是否存在订阅信息
            string where = string.Format("LiveId = '{0}' and CustomerId = '{1}'", liveId, customerId);
            // For an existing row, subscribing sets the flag, stores OpenId with quotes doubled,
            // and resets the send flag and text so a new reminder can be recorded. Unsubscribing
            // only clears IsSubscribe.
            if (subbll.Exists(where))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("IsSubscribe = {0}", IsSubscribe ? 1 : 0);
                if (IsSubscribe)
                {
                    sb.AppendFormat(", OpenId = '{0}'", (openid ?? string.Empty).Replace("'", "''"));
                    sb.Append(", IsSubMsgSendSuccess = 0, SendResult = '' ");
                }
                result.Result = subbll.Update(sb.ToString(), where);
            }
            else
            {
                // A new row gets a fresh id, the current time, an unsent state and the given
                // appId. The update path above never writes AppId.
                BraveRel.Model.LiveSubscribe model = new BraveRel.Model.LiveSubscribe()
                {
                    Id = GetRandomId.CreateModelId(),
                    LiveId = liveId,
                    CustomerId = customerId,
                    OpenId = openid,
                    IsSubscribe = IsSubscribe,
                    CreateTime = DateTime.Now,
                    IsSubMsgSendSuccess = false,
                    SendResult = string.Empty,
                    AppId = appId
                };
                result.Result = subbll.Add(model);
            }
            return result;
        }
    }
}
