/*
 * Data access for live broadcasts. It validates a broadcast and saves it together with its coupon
 * and product rows inside one SQL transaction. It moves a broadcast through start, pause, resume,
 * end and hiding when expired, and it changes per-product wall, shelf and top flags. It also
 * records viewer sessions and likes, and reads lists, counts and stored-procedure statistics.
 * Writes go through the inherited Add, Update and Delete helpers with WHERE text built by
 * string.Format, and most state changes put the expected current State in that WHERE, so a call
 * only matches a row in the right state. Failures are mostly reported through ExceptionHandler as
 * a false ReturnData.Result, a null or empty table, or zero, not as thrown exceptions.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using System.Security.Cryptography;
using Newtonsoft.Json;

namespace BraveRel.DAL
{
    /// <summary>
    /// 直播资料。
    /// </summary>
    public class LiveBroadcastDal : LiveBroadcast
    {
        /// <summary>
        /// 数据库连接字符串Key
        /// </summary>
        string _dbName = "";        

        /// <summary>
        /// Helpers for the product and coupon rows of a broadcast. Every method that uses them
        /// first assigns a new instance built with _dbName, so a value left over from an earlier
        /// call is not reused.
        /// </summary>
        LiveProduct liveproductDal = null;
        LiveCoupon livecouponDal = null;

        /// <summary>
        /// Attachment helper, assigned and used only by DeleteInfo to remove attachments whose
        /// ItemId is the live ID.
        /// </summary>
        AttachmentDataDal attachmentDal = null;

        /// <summary>
        /// Viewer-row helper, rebuilt with _dbName in SetLiveEnd, UpdateFabulousNumber,
        /// BeginWatchLive and EndWatchLive before each use.
        /// </summary>
        LiveCustomer liveCustomerDal = null;

        //多级商品未上架
        MultiLevelProductNoPutawayDal mulproputawayDal = null;

        /// <summary>
        /// 初始化
        /// </summary>
        public LiveBroadcastDal() { 
            // With the parameterless form the key stays empty, and every helper DAL created later
            // from this instance receives that empty key.
            _dbName = "";
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="dbkey">数据库连接字符串Key</param>
        public LiveBroadcastDal(string dbkey): 
            base(dbkey)
        {
            // The key goes to the base and is also kept here, so the helper DALs built inside the
            // methods target the same database as the inherited queries.
            _dbName = dbkey;
        }

        /// <summary>
        /// 新增直播
        /// </summary>
        /// <param name="item">直播资料表Model</param>
        /// <returns>True:成功,成功后，item.Id会更新成功后的ID</returns>
        public ReturnData AddOrUpdate(Model.LiveBroadcast item)
        {
            // result carries the transaction outcome into rm at the end, while the rollback paths
            // inside the transaction return rm directly with Result false and no message.
            bool result = true;
            ReturnData rm = new ReturnData()
            {
                Result = result,
            };
            // All checks up to the helper creation run before any database access, and each
            // failure returns a new ReturnData carrying only a message.
            if (item == null)
            {
                return new ReturnData() { Result = false, Message = "信息不能为空" };
            }

            // Products are required unless LivingStyle is 1. For LivingStyle 1 a null list is
            // replaced by an empty one on the next line, so the loops below can run over it
            // safely.
            if (item.LivingStyle != 1)
            {
                if (item.LiveProductList == null || item.LiveProductList.Count <= 0)
                {
                    return new ReturnData() { Result = false, Message = "商品信息不能为空" };
                }
            }
            item.LiveProductList = item.LiveProductList ?? new List<Model.LiveProduct>();
            // At most one product may carry IsUpperWall. Two flagged products fail here before
            // anything is saved, and SetLiveProductUpperWall keeps the same limit for single
            // changes.
            if (item.LiveProductList.Where(lp => lp.IsUpperWall == true).Count() > 1)
            {
                return new ReturnData() { Result = false, Message = "上墙商品只能设置一个" };
            }

            // Coupons are required only when IsCoupon is on for a non-diversion live. For
            // diversion lives IsCoupon is switched off inside the transaction anyway.
            if (!item.IsDiversionLive && item.IsCoupon)
            {
                if (item.LiveCouponList == null || item.LiveCouponList.Count <= 0)
                {
                    return new ReturnData() { Result = false, Message = "优惠券信息不能为空" };
                }
            }

            // The check looks at the State sent by the caller, not the stored one, and LivingStyle
            // 1 is exempt.
            if (item.State == (int)LiveBroadcastState.已过期 && item.LivingStyle != 1)
            {
                return new ReturnData() { Result = false, Message = "过期直播不能修改" };
            }

            // The helpers share _dbName but open their own connections for the reads below. Only
            // the calls that receive sqlTran join the transaction.
            liveproductDal = new LiveProduct(_dbName);
            livecouponDal = new LiveCoupon(_dbName);
            mulproputawayDal = new MultiLevelProductNoPutawayDal(_dbName);
            // A non-positive Id means a new broadcast: a fresh ID is assigned first, so GetModel
            // and the stored coupon and product queries run against that new ID.
            item.Id = item.Id <= 0 ? GetRandomId.CreateModelId() : item.Id;
            // The stored live and its coupon and product lists are read before the transaction
            // begins. The rest of the method compares the request against these snapshots.
            Model.LiveBroadcast oldlive = GetModel(item.Id);
            //已保存优惠券
            IList<Model.LiveCoupon> oldcouponlist = DataTableHelper.DataTableToList<Model.LiveCoupon>(livecouponDal.GetList(string.Format("LiveId={0}", item.Id)));
            oldcouponlist = oldcouponlist ?? new List<Model.LiveCoupon>();
            //已保存商品
            IList<Model.LiveProduct> oldproulist = DataTableHelper.DataTableToList<Model.LiveProduct>(liveproductDal.GetList(string.Format("LiveId={0}", item.Id)));
            oldproulist = oldproulist ?? new List<Model.LiveProduct>();
            using (var conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction sqlTran = conn.BeginTransaction())
                {
                    try
                    {
                        // isrelive is true for a new live (oldlive null) and for any stored live
                        // not in 直播中; only a live currently in progress gives false. It decides
                        // whether settings are fully replaced and whether coupon and product rows
                        // are wiped and rewritten.
                        bool isrelive = oldlive?.State == (int)LiveBroadcastState.直播中 ? false : true;

                        // A diversion live is open to everyone: customer filtering and coupons are
                        // turned off, and the coupon list is emptied so the coupon loop inserts
                        // nothing. Otherwise agency opening is cleared, and levels and areas
                        // become "All" when IsCusOpen is off.
                        if (item.IsDiversionLive)
                        {
                            item.IsCusOpen = false;
                            item.LevelIds = item.AttributionAreaIds = "All";
                            item.IsCoupon = false;
                            item.LiveCouponList = new List<Model.LiveCoupon>();
                        }
                        else
                        {
                            if (!item.IsCusOpen)
                            {
                                item.LevelIds = item.AttributionAreaIds = "All";
                            }
                            item.IsAgencyOpen = (int)IsAgencyOpenState.不可用;
                            item.LiveAgencyIds = "";
                        }
                        // New broadcast: it is marked released, the last start and stop dates get
                        // TimeHelper.SqlMinTime as their 'not yet' value, and the push-flow time
                        // starts now.
                        if (oldlive == null || oldlive.Id <= 0)
                        {
                            item.Release = true; item.CreateTime = DateTime.Now;
                            item.LastStopDate = item.LastStartDate = TimeHelper.SqlMinTime;
                            item.LastPushFlowDate = DateTime.Now;
                            //设置主播为本人
                            if (item.LivingType == (int)LivingTypeState.人员主播)
                            {
                                // For a 人员主播 live the main account becomes the anchor and any
                                // StaffId from the request is cleared.
                                item.IsMainAccountLive = true;
                                item.StaffId = Guid.Empty;
                            }
                            // Add joins the transaction. If it reports failure, the transaction
                            // rolls back and rm returns with Result false.
                            if (!Add(item, sqlTran)) { sqlTran.Rollback(); rm.Result = false; return rm; }
                        }
                        else
                        {
                            // A stored live that is not in progress gets its schedule, password,
                            // view mode, coupon switch and audience settings from the request.
                            // Fields not copied here or below keep their stored values, because
                            // the stored record is what gets updated.
                            if (isrelive)
                            {
                                oldlive.ViewMode = item.ViewMode;
                                oldlive.Password = item.Password;
                                oldlive.BeginDate = item.BeginDate;
                                oldlive.EndDate = item.EndDate;
                                oldlive.IsCoupon = item.IsCoupon;
                                oldlive.IsCusOpen = item.IsCusOpen;
                                oldlive.LevelIds = item.LevelIds;
                                oldlive.AttributionAreaIds = item.AttributionAreaIds;
                                //设置主播为本人
                                if (oldlive.LivingType == (int)LivingTypeState.人员主播)
                                {
                                    // The anchor rule uses the stored LivingType, not the
                                    // requested one. A staff live takes IsMainAccountLive and
                                    // StaffId from the request.
                                    oldlive.IsMainAccountLive = true;
                                    oldlive.StaffId = Guid.Empty;
                                }
                                else
                                {
                                    oldlive.IsMainAccountLive = item.IsMainAccountLive;
                                    oldlive.StaffId = item.StaffId;
                                }
                                //修改SqlMinTime
                                if (oldlive.LastStopDate == DateTime.MinValue) oldlive.LastStopDate = TimeHelper.SqlMinTime;
                                // Stored dates that read back as DateTime.MinValue are replaced by
                                // TimeHelper.SqlMinTime before Update writes the record back.
                                // LastStopDate is handled the same way on the line above.
                                if (oldlive.LastStartDate == DateTime.MinValue) oldlive.LastStartDate = TimeHelper.SqlMinTime;

                            }
                            //二级主播（分享直播），优惠码状态
                            else
                            {
                                // While the live is in progress the coupon switch can only be
                                // turned on. A stored off takes the requested value; a stored on
                                // forces the request back to on, which also makes the coupon loop
                                // below run.
                                if (!oldlive.IsCoupon) oldlive.IsCoupon = item.IsCoupon;
                                else
                                    item.IsCoupon = oldlive.IsCoupon;
                            }
                            // Only picture lives (图片直播) take State from the request. Other styles
                            // keep the stored State, which the Set* state methods control.
                            if (oldlive.LivingStyle == (int)LivingStyleState.图片直播)
                            {
                                oldlive.State = item.State;
                            }

                            // These display fields are copied in both branches, so title, images,
                            // comment switch, fictitious count and guest restriction can change
                            // even during a live.
                            oldlive.Title = item.Title;
                            oldlive.ShortTile = item.ShortTile;
                            oldlive.CoverImg = item.CoverImg;
                            oldlive.SharePosterImg = item.SharePosterImg;
                            oldlive.BackGroupImg = item.BackGroupImg;
                            oldlive.IsComment = item.IsComment;
                            oldlive.FictitiousNumber = item.FictitiousNumber;
                            oldlive.IsNoGuestCustomer = item.IsNoGuestCustomer;//是否限制游客访问
                            //直播由发布者提交
                            if (!Update(oldlive, sqlTran))
                            { sqlTran.Rollback(); rm.Result = false; return rm; }
                        }
                        //优惠券设置
                        if (isrelive) livecouponDal.DeleteByWhere(string.Format("LiveId={0}", item.Id), sqlTran);
                        // When isrelive, every stored coupon row was deleted just above and the
                        // snapshot is emptied, so each requested coupon is inserted fresh. During
                        // a live, existing rows stay, and coupons missing from the request are not
                        // removed.
                        oldcouponlist = isrelive ? new List<Model.LiveCoupon>() : oldcouponlist;

                        if (item.IsCoupon)
                        {
                            foreach (var livecoup in item.LiveCouponList)
                            {
                                // Coupons are matched by CouponId. For example, stored {A, B} and
                                // requested {B, C} during a live inserts only C, with a new Id and
                                // this live's Id.
                                if (oldcouponlist.Where(olc => olc.CouponId == livecoup.CouponId).Count() <= 0)
                                {
                                    livecoup.Id = GetRandomId.CreateModelId();
                                    livecoup.LiveId = item.Id;
                                    if (!livecouponDal.Add(livecoup, sqlTran))
                                    { sqlTran.Rollback(); rm.Result = false; return rm; }
                                }
                            }
                        }
                        //导流直播进行中时，商品直播数量不能减少
                        if (oldlive != null && oldlive.IsDiversionLive && oldlive.State == (int)LiveBroadcastState.直播中)
                        {
                            // For a diversion live in progress, any product whose stored LiveCount
                            // exceeds the requested one aborts the whole save. Stored 50 and
                            // requested 40 rolls back; 50 to 60 passes. Products left out of the
                            // request are not checked.
                            foreach (var livepro in item.LiveProductList)
                            {
                                //数量减少
                                if (oldproulist.Where(olp => olp.ProductId == livepro.ProductId && olp.LiveCount > livepro.LiveCount).Count() > 0)
                                {
                                    sqlTran.Rollback();
                                    return new ReturnData() { Result = false, Message = "商品直播数量必须大于当前设置量" };
                                }
                            }
                        }

                        //上架时间点
                        if (oldproulist != null && oldproulist.Count > 0)
                        {
                            // A product switched from off-shelf to on-shelf gets PutawayTime set
                            // to now. Products already on the shelf keep whatever PutawayTime the
                            // caller sent.
                            foreach (var livepro in item.LiveProductList)
                            {
                                if (livepro.IsPutaway && oldproulist.Where(olp => olp.ProductId == livepro.ProductId && olp.IsPutaway == false).Count() > 0)
                                {
                                    livepro.PutawayTime = DateTime.Now;
                                }
                            }
                        }
                        //并且清空
                        if (isrelive || oldlive.IsDiversionLive)
                        {
                            // Product rows are wiped and rewritten when isrelive is true or the
                            // stored live is a diversion live. oldlive cannot be null when
                            // isrelive is false, because a null oldlive makes isrelive true.
                            liveproductDal.DeleteByWhere(string.Format("LiveId={0}", item.Id), sqlTran);
                            oldproulist = new List<Model.LiveProduct>();
                        }

                        // Each requested product without a stored row is inserted; after a wipe
                        // that is every product. A product that already has a row only gets
                        // IsUpperWall, IsPutaway and PutawayTime updated, matched on ProductId and
                        // LiveId. Without a wipe, stored products missing from the request stay.
                        foreach (var livepro in item.LiveProductList)
                        {
                            if (oldproulist.Where(olp => olp.ProductId == livepro.ProductId).Count() <= 0)
                            {
                                livepro.Id = GetRandomId.CreateModelId();
                                livepro.LiveId = item.Id;
                                // A product inserted without a PutawayTime is stamped with the
                                // current time.
                                if (livepro.PutawayTime == DateTime.MinValue)
                                {
                                    livepro.PutawayTime = DateTime.Now;
                                }

                                if (!liveproductDal.Add(livepro, sqlTran))
                                {
                                    sqlTran.Rollback();
                                    rm.Result = false;
                                    return rm;
                                }
                            }
                            else
                            {
                                //update状态  
                                if (!liveproductDal.Update(string.Format(
                                    "IsUpperWall={0} , [IsPutaway] = {1} ,[PutawayTime] = '{2}' "
                                    , livepro.IsUpperWall == true ? 1 : 0, livepro.IsPutaway == true ? 1 : 0
                                    , livepro.PutawayTime), string.Format("ProductId={0} AND LiveId={1}", livepro.ProductId, item.Id), sqlTran))
                                {
                                    // A failed flag update rolls back the live, the coupons and
                                    // every earlier product written in this call.
                                    sqlTran.Rollback();
                                    rm.Result = false;
                                    return rm;

                                }
                            }
                        }
                        // Both branches commit in the same way. They are reached only when every
                        // write above succeeded.
                        if (item.IsDiversionLive)
                        {
                            sqlTran.Commit();
                            result = true;
                        }
                        else
                        {

                            sqlTran.Commit();
                            result = true;
                        }

                    }
                    catch (Exception e)
                    {
                        // Any exception, including one from a helper DAL, is logged and rolls back
                        // every row written so far. The false result is copied into rm below.
                        ExceptionHandler.HandleException(e);
                        sqlTran.Rollback();
                        result = false;
                    }
                }
                conn.Close();
            }
            rm.Result = result;
            return rm;
        }

        /// <summary>
        /// 删除直播资料
        /// </summary>
        /// <param name="liveId">直播ID</param>
        /// <returns></returns>
        public ReturnData DeleteInfo(long liveId)
        {
            // Message holds the failure text returned by the rollback paths. Result is overwritten
            // from result at the end.
            bool result = true;
            ReturnData rm = new ReturnData()
            {
                Result = result,
                Message = "删除失败"
            };
            Model.LiveBroadcast live = GetModel(liveId);
            if (live == null || live.Id <= 0)
            {
                return new ReturnData() { Result = false, Message = "直播不存在" };
            }
            // Only lives in 待开播, 已结束 or 已过期 can be deleted. Lives in progress or paused are
            // refused before a connection is opened.
            if (live.State != (int)LiveBroadcastState.待开播 && live.State != (int)LiveBroadcastState.已结束
                && live.State != (int)LiveBroadcastState.已过期)
            {
                return new ReturnData() { Result = false, Message = "只能删除待开播、已结束和过期的直播" };
            }

            liveproductDal = new LiveProduct(_dbName);
            livecouponDal = new LiveCoupon(_dbName);
            attachmentDal = new AttachmentDataDal(_dbName);
            using (var conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction sqlTran = conn.BeginTransaction())
                {
                    try
                    {
                        // The live row is deleted first. Its coupons, products and attachments
                        // follow in the same transaction.
                        if (!Delete(liveId, sqlTran))
                        {
                            sqlTran.Rollback();
                            rm.Result = false;
                            return rm;
                        }
                        // When IsCoupon is set, deleting zero coupon rows counts as failure and
                        // undoes the live delete too. When IsCoupon is off, coupon rows are not
                        // touched.
                        if (live.IsCoupon && livecouponDal.DeleteByWhere(string.Format("LiveId={0}", liveId), sqlTran) <= 0)
                        {
                            sqlTran.Rollback();
                            rm.Result = false;
                            return rm;
                        }
                        // Product deletion fails only on a negative count, so a live with no
                        // products still deletes.
                        if (liveproductDal.DeleteByWhere(string.Format("LiveId={0}", liveId), sqlTran) < 0)
                        {
                            sqlTran.Rollback();
                            rm.Result = false;
                            return rm;
                        }
                        // Attachments are matched by ItemId against the live ID as quoted text.
                        // The number removed is not checked.
                        attachmentDal.DeleteByWhere(string.Format("ItemId='{0}'", liveId), sqlTran);
                        sqlTran.Commit();
                        result = true;
                    }
                    catch (Exception e)
                    {
                        ExceptionHandler.HandleException(e);
                        sqlTran.Rollback();
                        result = false;
                    }
                }
                conn.Close();
            }
            rm.Result = result;
            return rm;
        }

        /// <summary>
        /// 开始直播
        /// </summary>
        /// <param name="manufacturersId">生厂商流量账号ID</param>
        /// <param name="quarazoDataId">经销商流量账号ID</param>
        /// <param name="accountId">当前账号ID</param>
        /// <param name="liveId">直播ID</param>
        /// <returns></returns>
        public ReturnData SetLiveStart(Guid manufacturersId, Guid quarazoDataId, Guid accountId, long liveId)
        {
            // Result starts false, so every early return below reports failure, with ReturnObj
            // carrying a ResponseCode where one is set.
            ReturnData rm = new ReturnData() { Result = false, Message = "开始直播失败" };
            Model.LiveBroadcast live = GetModel(liveId);
            if (live == null)
                return rm;
            //流量余量不足时强制终止
            decimal flowsurplus = GetLiveSurplusFlow(manufacturersId, quarazoDataId);
            // Non-picture lives need a surplus of at least 10 as computed by GetLiveSurplusFlow. A
            // surplus of 9.5 returns 流量余量不足 without touching the row, while picture lives (图片直播)
            // skip the check.
            if (live.LivingStyle != (int)LivingStyleState.图片直播 && flowsurplus < (decimal)10f)
            {
                rm.ReturnObj = (int)ResponseCode.流量余量不足;
                rm.Message = "当前流量余量不足，请充值后开播";
                return rm;
            }
            
            // Owner check: a main-account live may be started only by the account equal to
            // ManufacturersId. A staff live may be started by any other account but not that one.
            // Both failures return 登陆失效.
            if (live.IsMainAccountLive == true)
            {
                if (live.ManufacturersId != accountId)
                {
                    rm.ReturnObj = (int)ResponseCode.登陆失效;
                    rm.Message = "该直播不属于当前帐号开播";
                    return rm;
                }
            }
            else
            {
                if (live.ManufacturersId == accountId)
                {
                    rm.ReturnObj = (int)ResponseCode.登陆失效;
                    rm.Message = "该直播不属于当前帐号开播";
                    return rm;
                }
            }
            // The WHERE excludes rows already 直播中, so a second start matches no row and leaves
            // BeginDate unchanged. BeginDate and LastPushFlowDate come from the database clock.
            rm.Result = Update(string.Format("State={0},BeginDate=getdate(),LastPushFlowDate=getdate()", (int)LiveBroadcastState.直播中),
                string.Format("Id={0} and State!={1}", liveId, (int)LiveBroadcastState.直播中));
            // After a successful start of a staff live, StaffId is rewritten to the starting
            // account when it differs. This update runs outside any transaction.
            if (rm.Result && live != null && live.IsMainAccountLive == false && live.StaffId != accountId)
            {
                Update(string.Format("StaffId='{0}'", accountId), string.Format("Id={0}", liveId, (int)LiveBroadcastState.直播中));
            }
            return rm;
        }

        /// <summary>
        /// 停止直播
        /// </summary>
        ///<param name="liveId">直播ID</param>
        /// <returns></returns>
        public ReturnData SetLiveStop(long liveId)
        {
            ReturnData rm = new ReturnData() { Result = false, Message = "暂停直播失败" };
            // Pausing adds the seconds of the current running stretch to LiveLengthTime. The
            // stretch starts at LastStartDate if the live was ever resumed (LastStartDate differs
            // from the minimum datetime literal) and at BeginDate otherwise. A live resumed 900
            // seconds ago adds 900.
            string viewsql = string.Format("State={0},LastStopDate=getdate(),LiveLengthTime=LiveLengthTime+(CASE WHEN LastStartDate != CONVERT(DATETIME, '1753-01-01', 121) THEN DATEDIFF(s,LastStartDate,getdate()) ELSE DATEDIFF(s,BeginDate,getdate()) END)", (int)LiveBroadcastState.直播暂停);
            // Only a 直播中 row matches, so pausing an already paused live changes nothing and adds
            // no time.
            rm.Result = Update(viewsql, string.Format("Id={0} AND State={1}", liveId, (int)LiveBroadcastState.直播中));
            return rm;
        }

        /// <summary>
        /// 开始直播2
        /// </summary>
        /// <param name="manufacturersId">生厂商流量账号ID</param>
        /// <param name="quarazoDataId">经销商流量账号ID</param>
        /// <param name="liveId">直播ID</param>
        /// <returns></returns>
        public ReturnData SetLiveStopToStart(Guid manufacturersId, Guid quarazoDataId, Guid accountId, long liveId)
        {
            // The flow and owner checks match SetLiveStart. Only the message differs, and it
            // points to the automatic end after 30 minutes.
            ReturnData rm = new ReturnData() { Result = false, Message = "恢复直播失败" };
            //流量余量不足时强制终止
            Model.LiveBroadcast live = GetModel(liveId);
            if (live == null)
                return rm;
            decimal flowsurplus = GetLiveSurplusFlow(manufacturersId, quarazoDataId);
            // Same threshold of 10 as SetLiveStart, skipped for picture lives.
            if (live.LivingStyle != (int)LivingStyleState.图片直播 && flowsurplus < (decimal)10f)
            {
                rm.ReturnObj = (int)ResponseCode.流量余量不足;
                rm.Message = "当前流量余量不足，请在关播后30分钟内充值，超时将会自动结束直播";
                return rm;
            }
            // The owner rule is the same as in SetLiveStart, so an account that may start a live
            // may also resume it.
            if (live.IsMainAccountLive == true)
            {
                if (live.ManufacturersId != accountId)
                {
                    rm.ReturnObj = (int)ResponseCode.登陆失效;
                    rm.Message = "该直播不属于当前帐号开播";
                    return rm;
                }
            }
            else
            {
                if (live.ManufacturersId == accountId)
                {
                    rm.ReturnObj = (int)ResponseCode.登陆失效;
                    rm.Message = "该直播不属于当前帐号开播";
                    return rm;
                }
            }
            // Resuming matches only a 直播暂停 row. It sets LastStartDate, which SetLiveStop and
            // SetLiveEnd use as the start of the next stretch, and leaves BeginDate alone, so
            // running time builds up piece by piece.
            if (live != null && live.Id > 0)
            {
                rm.Result = Update(string.Format("State={0},LastStartDate=getdate()", (int)LiveBroadcastState.直播中),
                    string.Format("Id={0} and State={1}", liveId, (int)LiveBroadcastState.直播暂停));
            }
            // On success the loaded model goes back in ReturnObj. Its State is the value read
            // before the update.
            if (rm.Result) rm.ReturnObj = live;
            return rm;
        }

        /// <summary>
        /// 结束直播
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="liveId">直播ID</param>
        /// <returns></returns>
        public ReturnData SetLiveEnd(Guid manufacturersId, Guid affidataId, long liveId, decimal liveFlow)
        {
            ReturnData rm = new ReturnData() { Result = false, Message = "结束直播失败" };
            //直播时长（结束时(暂停的直播结束时不算暂停时间),不能解决没有恢复直播的直播结束被强制终止时（暂停时间） 已在重新定说明及解决）
            string viewsql = string.Format("State={0},EndDate=getdate(),LiveLengthTime=LiveLengthTime+(CASE WHEN LastStartDate != CONVERT(DATETIME, '1753-01-01', 121) THEN DATEDIFF(s,LastStartDate,getdate()) ELSE DATEDIFF(s,BeginDate,getdate()) END)", (int)LiveBroadcastState.已结束);
            // liveFlow is written only when positive; zero or a negative value keeps the stored
            // LiveFlow.
            if (liveFlow > 0) viewsql += string.Format(",LiveFlow={0}", liveFlow);
            // Unlike the other state changes, this WHERE filters only on Id, so the end also
            // applies to paused or already ended rows.
            rm.Result = Update(viewsql, string.Format("Id={0}", liveId));

            //观看时长
            liveCustomerDal = new LiveCustomer(_dbName);
            // Every viewer still online gets the seconds since LastBeginTime added to
            // WatchLengthTime and is marked offline. The subquery takes this live's EndDate once
            // it is 已结束, which the update above just set, so watch time stops at the recorded end;
            // otherwise getdate() is used. This runs whatever rm.Result is.
            liveCustomerDal.Update(string.Format(@"WatchLengthTime=WatchLengthTime+DATEDIFF(s,LastBeginTime,ISNULL((select EndDate from LiveBroadcast where Id={0} and State={1}),getdate())),IsOnLine=0", liveId, (int)LiveBroadcastState.已结束),
                                string.Format("LiveId={0}  and IsOnLine=1", liveId));

            // Flow booking and releasing cart rows (LiveId reset to 0) happen only when the live
            // update reported success. They run outside any transaction, and the flow DAL is built
            // with its parameterless constructor, not _dbName.
            if (rm.Result)
            {
                LiveFlowUseBalanceDal flowdal = new LiveFlowUseBalanceDal();
                flowdal.AddAndUpdateBalance(manufacturersId, affidataId, liveId, liveFlow);
                ShoppingCartDataDal cartdal = new ShoppingCartDataDal(_dbName);
                cartdal.Update("LiveId=0", string.Format("LiveId={0}", liveId));//将直播购物车修改为非直播
            }
            return rm;
        }
        /// <summary>
        /// 商品上下墙
        /// </summary>
        /// <param name="liveId">直播ID</param>
        /// <param name="isUpperWall">上下墙标志</param>
        /// <param name="productId">产品ID</param>
        /// <returns></returns>
        public ReturnData SetLiveProductUpperWall(long liveId, long productId, bool isUpperWall, bool isForceUpperWall)
        {
            // The message names the direction (上墙 or 下墙) so the caller can show it unchanged on
            // failure.
            ReturnData rm = new ReturnData()
            {
                Result = false,
                Message = string.Format("{0}操作失败", isUpperWall ? "上墙" : "下墙")
            };
            liveproductDal = new LiveProduct(_dbName);
            if (isUpperWall)
            {
                // Forced mode first clears the flag on every product of this live and then sets it
                // on the target, which keeps at most one on the wall. Without force, any product
                // already up, including the target itself, blocks the call with State 2. Taking a
                // product down skips both checks.
                if (isForceUpperWall)
                {
                    liveproductDal.Update(string.Format("IsUpperWall={0}", 0), string.Format("LiveId={0} and IsUpperWall=1", liveId));
                }
                else
                {
                    //一个直播上墙数量不能大于1
                    IList<Model.LiveProduct> plist = DataTableHelper.DataTableToList<Model.LiveProduct>(liveproductDal.GetList(string.Format("LiveId={0} and IsUpperWall=1", liveId)));
                    if (plist != null && plist.Count >= 1)
                    {
                        rm.State = 2;
                        rm.Message = "最多只能上墙1个商品哦";

                        return rm;
                    }
                }
            }
            // The target is matched by LiveId and ProductId; a product not in this live matches no
            // row.
            rm.Result = liveproductDal.Update(string.Format("IsUpperWall={0}", isUpperWall ? 1 : 0), string.Format("LiveId={0} and ProductId={1}", liveId, productId));
            return rm;
        }
        /// <summary>
        /// 商品上下架
        /// </summary>
        /// <param name="liveId">直播ID</param>
        /// <param name="isPutaway">上下架标志</param>
        /// <param name="productId">产品ID</param>
        /// <returns></returns>
        public ReturnData SetLiveProductPutaway(long liveId, long productId, bool isPutaway)
        {
            ReturnData rm = new ReturnData()
            {
                Result = false,
                Message = "操作失败"
            };
            liveproductDal = new LiveProduct(_dbName);
            // Only the shelf flag changes here. PutawayTime is not stamped, unlike in AddOrUpdate,
            // which stamps it when a product comes onto the shelf.
            rm.Result = liveproductDal.Update(string.Format("IsPutaway={0}", isPutaway ? 1 : 0), string.Format("LiveId={0} and ProductId={1}", liveId, productId));
            return rm;
        }
        /// <summary>
        /// 更新直播流量信息
        /// </summary>
        /// <param name="liveId">直播ID</param>
        /// <param name="liveFlow">直播流量</param>
        /// <returns></returns>
        public ReturnData SetLastPushFlowDate(long liveId, int liveFlow)
        {
            ReturnData rm = new ReturnData()
            {
                Result = false,
                Message = "操作失败"
            };
            if (liveFlow > 0)
            {
                // Only a 直播中 live whose stored LiveFlow is below the new value matches, so the
                // counter only grows. Stored 500 with a report of 400 matches nothing, and
                // LastPushFlowDate is not refreshed either.
                rm.Result = Update(string.Format("LastPushFlowDate=getdate(),LiveFlow={0}", liveFlow), string.Format("Id={0} and State={1} and LiveFlow<{2}", liveId, (int)LiveBroadcastState.直播中, liveFlow));
            }
            else
            {
                rm.Message = "直播流量必须大于零";
            }
            return rm;
        }
        /// <summary>
        /// 商品置顶
        /// </summary>
        /// <param name="liveId">直播ID</param>
        /// <param name="productId">产品ID</param>
        /// <param name="isTop">置顶标志</param>
        /// <returns></returns>
        public ReturnData SetLiveProductTop(long liveId, long productId, bool isTop)
        {
            ReturnData rm = new ReturnData()
            {
                Result = false,
                Message = "操作失败"
            };
            liveproductDal = new LiveProduct(_dbName);
            // Another topped product in the same live blocks topping. The target may already be
            // topped, and un-topping skips the check.
            if (isTop && liveproductDal.Exists(string.Format("LiveId={0} and ProductId<>{1} and IsTop=1", liveId, productId)))
            {
                rm.Result = false;
                rm.Message = "已存在置顶商品";
                return rm;
            }
            rm.Result = liveproductDal.Update(string.Format("IsTop={0}", isTop ? 1 : 0), string.Format("LiveId={0} and ProductId={1}", liveId, productId));
            return rm;
        }

        /// <summary>
        /// 移除过期直播
        /// </summary>
        /// <param name="liveId"></param>
        /// <returns></returns>
        public ReturnData RemoveExpiredLive(long liveId)
        {
            ReturnData rm = new ReturnData()
            {
                Result = false,
                Message = "移除过期直播失败"
            };
            // Clearing IsExpiredShow hides the live rather than deleting it, and only rows in 已过期
            // match.
            rm.Result = Update("IsExpiredShow=0", string.Format("Id={0} and State={1}", liveId, (int)LiveBroadcastState.已过期));
            return rm;
        }

        /// <summary>
        /// 得到直播列表(默认无分页)
        /// </summary>
        public DataTable GetLiveBroadcastList(string strWhere)
        {
            try
            {
                // The caller's filter passes through SQLHelper.whereSQLFilterKeyWord and is then
                // appended as it is. A blank result selects every row of View_LiveBroadcastList.
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM View_LiveBroadcastList ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first table of the query result is returned.
                return Query(strSql.ToString()).Tables[0];
            }
            catch (System.Exception ex)
            {
                // Callers get null, not an empty table, when the query throws.
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 得到直播列表(分页)
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetLiveBroadcastList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                // Paging, ordering and the total count are delegated to GetListByPager over
                // View_LiveBroadcastList. orderBy is passed on without the keyword filter.
                return GetListByPager("View_LiveBroadcastList", "*", strWhere, orderBy, pageSize, pageIndex,out Counts);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // On exception Counts is zeroed so the out value is always assigned.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 得到直播评论列表(分页)
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetLiveCommentList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                // Same paging path as the broadcast list, over View_LiveCommentList.
                return GetListByPager("View_LiveCommentList", "*", strWhere, orderBy, pageSize, pageIndex,out Counts);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 得到直播评论列表(默认无分页)
        /// </summary>
        public DataTable GetLiveCommentList(string strWhere, string orderBy)
        {
            try
            {
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                // Both the filter and the ordering text are filtered before being appended.
                orderBy = SQLHelper.whereSQLFilterKeyWord(orderBy);
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM View_LiveCommentList ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                if (orderBy.Trim() != "")
                {
                    strSql.Append(" order by  " + orderBy);
                }
                else
                {
                    // With no ordering given, comments come back sorted by CreateTime.
                    strSql.Append(" order by CreateTime ");
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 得到直播观看列表(分页)
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetLiveCustomerList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                // Same paging path, over View_LiveCustomerList.
                return GetListByPager("View_LiveCustomerList", "*", strWhere, orderBy, pageSize, pageIndex,out Counts);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 得到直播数据列表
        /// </summary>
        public DataTable GetLiveData(Guid quarazoDataId, long liveId)
        {
            try
            {
                // Both IDs are passed to Proc_Live_Data as strings.
                SqlParameter[] parameters = {
				        new SqlParameter("@QuarazoDataId", SqlDbType.VarChar,100),
                        new SqlParameter("@liveId", SqlDbType.VarChar,50)};
                parameters[0].Value = quarazoDataId.ToString();
                parameters[1].Value = liveId.ToString();

                DataSet ds = null;
                ds = base.RunProcedureOutDataSet("Proc_Live_Data", parameters);

                // The first result table is returned. An empty DataTable is returned on exception
                // or when that table is null, so callers do not get null.
                if (ds.Tables[0] != null)
                {
                    return ds.Tables[0];
                }
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            // Reached on exception or when the first table is null.
            return new DataTable();
        }

        /// <summary>
        /// 得到导流直播数据(分页)
        /// </summary>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public Tuple<DataTable,DataTable> GetDiversionLiveData(Guid quarazoDataId, long liveId,string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            Tuple<DataTable, DataTable> rtable = Tuple.Create<DataTable ,DataTable>(null,null);
            DataTable diversionDataTable = null;
            DataTable agencyndDataTable = null;
            try
            {
                // Counts is assigned before the call so the out parameter has a value on every
                // path.
                Counts = 0;
                SqlParameter[] parameters = {
				        new SqlParameter("@QuarazoDataId", SqlDbType.VarChar,100),
                        new SqlParameter("@liveId", SqlDbType.VarChar,100),
                        new SqlParameter("@OrderByFld", SqlDbType.VarChar,500),
                        new SqlParameter("@pageSize", SqlDbType.Int),
                        new SqlParameter("@pageIndex", SqlDbType.Int),
				        new SqlParameter("@Counts", SqlDbType.Int)};
                parameters[0].Value = quarazoDataId.ToString();
                parameters[1].Value = liveId.ToString();
                parameters[2].Value = orderBy;
                parameters[3].Value = pageSize;
                parameters[4].Value = pageIndex;

                // @Counts is the procedure's output parameter, and RunProcedure hands its value
                // back through Counts.
                parameters[5].Direction = ParameterDirection.Output;

                DataSet ds = null;
                ds = base.RunProcedure("Proc_DiversionLive_Data", parameters,"ds", out Counts);

                // The procedure may return one or two tables: the first is taken as diversion data
                // and the second as agency data.
                if (ds.Tables.Count > 0)
                {
                    diversionDataTable = ds.Tables[0];
                }
                if (ds.Tables.Count > 1)
                {
                    agencyndDataTable = ds.Tables[1];
                }
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
            }
            // Either item may be null, and both are null on exception.
            return Tuple.Create<DataTable, DataTable>(diversionDataTable, agencyndDataTable);
        }

        /// <summary>
        /// 获取直播商品数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetLiveProductData(Guid quarazoDataId, long liveId)
        {
            try
            {
                SqlParameter[] parameters = {
				        new SqlParameter("@QuarazoDataId", SqlDbType.VarChar,100),
                        new SqlParameter("@liveId", SqlDbType.VarChar,50)};
                parameters[0].Value = quarazoDataId.ToString();
                parameters[1].Value = liveId.ToString();

                DataSet ds = null;
                // Same pattern as GetLiveData, against Proc_LiveProduct_Data: first table or an
                // empty DataTable.
                ds = base.RunProcedureOutDataSet("Proc_LiveProduct_Data", parameters);
                if (ds.Tables[0] != null)
                {
                    return ds.Tables[0];
                }
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return new DataTable();
        }

        /// <summary>
        /// 获取直播商品 公开数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetDiversionLiveCheckProductPublic(int IsAgencyOpen, string LiveAgencyIds, string ProductIds)
        {
            try
            {
                // The agency and product ID lists are each sent to the procedure as a single
                // string.
                SqlParameter[] parameters = {
				        new SqlParameter("@IsAgencyOpen", SqlDbType.Int,3),
                        new SqlParameter("@LiveAgencyIds", SqlDbType.VarChar,1000000),
                        new SqlParameter("@ProductIds", SqlDbType.VarChar,1000000)};
                parameters[0].Value = IsAgencyOpen;
                parameters[1].Value = LiveAgencyIds;
                parameters[2].Value = ProductIds;

                DataSet ds = null;
                ds = base.RunProcedureOutDataSet("Proc_DiversionLive_CheckProductPublic", parameters);
                if (ds.Tables[0] != null)
                {
                    return ds.Tables[0];
                }
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            // Reached on exception or when the first table is null.
            return new DataTable();
        }

        #region 直播统计
        /// <summary>
        /// 获取直播后台人气(观众人数)
        /// </summary>
        /// <param name="liveId"></param>
        /// <returns></returns>
        public int GetLiveCustomerQty(long liveId)
        {
            try
            {
                // Counts every viewer row of the live, online or not. BeginWatchLive adds a row
                // only when none exists for that customer, so this counts customers rather than
                // visits.
                string sqlstr = string.Format(@"select COUNT(Id) CustomerCount from LiveCustomer
                                                where 1=1
                                                and LiveId={0}", liveId);
                return Transform.TransInt32(this.GetSingle(sqlstr));
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Zero doubles as the error value, so a failed count looks like an empty audience.
                return 0;
            }
        }
        /// <summary>
        /// 获取直播后台人气(在线人数)
        /// </summary>
        /// <param name="liveId"></param>
        /// <returns></returns>
        public int GetLiveCustomerOnlineQty(long liveId)
        {
            try
            {
                // Counts only rows with IsOnLine=1, which BeginWatchLive sets and EndWatchLive and
                // SetLiveEnd clear.
                string sqlstr = string.Format(@"select COUNT(Id) CustomerCount from LiveCustomer
                                                where 1=1 and IsOnLine=1
                                                and LiveId={0}", liveId);
                return Transform.TransInt32(this.GetSingle(sqlstr));
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }
        /// <summary>
        /// 获取直播后台评论数量
        /// </summary>
        /// <param name="liveId"></param>
        /// <returns></returns>
        public int GetLiveCommentQty(long liveId)
        {
            try
            {
                string sqlstr = string.Format(@"select COUNT(Id) CommentCount from LiveComment
                                                where 1=1
                                                and LiveId={0}", liveId);
                // Every comment row of the live is counted, with no filter on status.
                return Transform.TransInt32(GetSingle(sqlstr));
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }
        #endregion

        /// <summary>
        /// 直播剩余流量
        /// </summary>
        /// <param name="manufacturersId"></param>
        public decimal GetLiveSurplusFlow(Guid manufacturersId, Guid quarazoDataId)
        {
            try
            {
                // Sums LiveFlow over lives of the quarazoDataId account that are 直播中 or 直播暂停. The
                // ManufacturersId column is compared with quarazoDataId, not manufacturersId.
                string sqlstr = string.Format(@"select SUM(LiveFlow) TotalLiveFlow from LiveBroadcast
                                                where ManufacturersId='{0}' and State in({1},{2})"
                                     , quarazoDataId, (int)LiveBroadcastState.直播中, (int)LiveBroadcastState.直播暂停);
                // The sum is converted to Int32, divided by 1024 twice and rounded to four places
                // away from zero. 15728640 gives 15, and 1572864 gives 1.5.
                decimal liveflow = Math.Round((decimal)Transform.TransInt32(GetSingle(sqlstr)) / 1024m / 1024m, 4, MidpointRounding.AwayFromZero);
                LiveFlowBalanceDal flowdal = new LiveFlowBalanceDal();
                // The balance record is found by both IDs. Without one, a new LiveFlowBalance with
                // its default SurplusFlow is used.
                var flowmode = flowdal.GetModelByWhere(manufacturersId, quarazoDataId) ?? new Model.LiveFlowBalance();
                decimal result = flowmode.SurplusFlow - liveflow;
                // The remainder is clamped at zero. A balance of 12 minus 15 in use gives 0, which
                // fails the threshold of 10 in SetLiveStart.
                return result <= 0 ? 0 : result;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

        /// <summary>
        /// 观众点赞
        /// </summary>
        /// <returns></returns>
        public bool UpdateFabulousNumber(long liveId, Guid customerId, int count)
        {
            bool result = false;
            liveCustomerDal = new LiveCustomer(_dbName);
            count = count <= 0 ? count : count;
            using (var conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction sqlTran = conn.BeginTransaction())
                {
                    try
                    {
                        // The viewer's like count is raised inside a transaction. If Update
                        // reports failure, nothing is committed and false is returned before the
                        // live total is touched.
                        if (!liveCustomerDal.Update(string.Format("FabulousNumber = FabulousNumber + {0}", count), string.Format("LiveId = {0} and CustomerId = '{1}'", liveId, customerId), sqlTran))
                        {
                            sqlTran.Rollback();
                            return false;

                        }
                        sqlTran.Commit();
                        result = true;
                    }
                    catch (Exception e)
                    {
                        ExceptionHandler.HandleException(e);
                        sqlTran.Rollback();
                        return false;
                    }
                }
                conn.Close();
            }
            // The live's total FabulousNumber is raised afterwards in a separate statement outside
            // the transaction. A failure there is only logged, and the method still returns true.
            try
            {
                if (!Update(string.Format("FabulousNumber = FabulousNumber + {0}", count), string.Format("id = {0}", liveId)))
                {
                    ExceptionHandler.HandleException(string.Format("更新LiveCustomer点赞人数后，更新LiveBroadcast{0}失败", liveId));
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
            }
            return result;
        }

        /// <summary>
        /// 开始观看直播
        /// </summary>
        /// <param name="liveId"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public ReturnData BeginWatchLive(long liveId, Guid customerId)
        {
            ReturnData rm = new ReturnData()
            {
                Result = false,
                Message = "操作失败"
            };
            liveCustomerDal = new LiveCustomer(_dbName);
            Model.LiveBroadcast live = GetModel(liveId);
            // Only 直播中 or 直播暂停 lives record viewers. For any other state or a missing live, rm
            // keeps Result false.
            if (live != null && live.Id > 0)
            {
                if (live.State == (int)LiveBroadcastState.直播中 || live.State == (int)LiveBroadcastState.直播暂停)
                {
                    // Existence is checked before the transaction opens. A returning viewer gets
                    // LastBeginTime reset to now and IsOnLine set, which starts a new watch
                    // stretch. A first-time viewer gets a new row with zero likes and zero watch
                    // time.
                    bool has = liveCustomerDal.Exists(string.Format("LiveId={0} and CustomerId='{1}'", liveId, customerId));
                    using (var conn = new SqlConnection(ConnectionString))
                    {
                        conn.Open();
                        using (SqlTransaction sqlTran = conn.BeginTransaction())
                        {
                            try
                            {
                                if (has)
                                {
                                    if (!liveCustomerDal.Update("LastBeginTime=getdate(),IsOnLine=1", string.Format("LiveId={0} and CustomerId='{1}'", liveId, customerId), sqlTran))
                                    {
                                        sqlTran.Rollback();
                                        rm.Result = false;
                                        return rm;
                                    }
                                }
                                else
                                {
                                    Model.LiveCustomer entity = new Model.LiveCustomer()
                                    {
                                        Id = GetRandomId.CreateModelId(),
                                        LiveId = liveId,
                                        CustomerId = customerId,
                                        IsOnLine = true,
                                        FabulousNumber = 0,
                                        LastBeginTime = DateTime.Now,
                                        WatchLengthTime = 0,
                                        CreateTime = DateTime.Now
                                    };
                                    // The insert joins the transaction, and a failure rolls it
                                    // back and returns Result false.
                                    if (!liveCustomerDal.Add(entity, sqlTran))
                                    {
                                        sqlTran.Rollback();
                                        rm.Result = false;
                                        return rm;
                                    }
                                }
                                sqlTran.Commit();
                                rm.Result = true;
                            }
                            catch (Exception e)
                            {
                                // An exception is logged and rolled back. The early return skips
                                // the explicit Close, and the using block disposes the connection.
                                ExceptionHandler.HandleException(e);
                                sqlTran.Rollback();
                                rm.Result = false;
                                return rm;
                            }
                        }
                        conn.Close();
                    }
                }
            }
            return rm;
        }

        /// <summary>
        /// 结束观看直播
        /// </summary>
        /// <param name="liveId"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public ReturnData EndWatchLive(long liveId, Guid customerId)
        {
            ReturnData rm = new ReturnData()
            {
                Result = false,
                Message = "操作失败"
            };
            liveCustomerDal = new LiveCustomer(_dbName);
            // Adds the seconds since LastBeginTime to WatchLengthTime and marks the viewer
            // offline. An ended live's EndDate caps the stretch; otherwise the current time is
            // used. The IsOnLine=1 condition keeps a repeated call, or a viewer already closed by
            // SetLiveEnd, from being counted twice.
            rm.Result = liveCustomerDal.Update(string.Format(@"WatchLengthTime=WatchLengthTime+DATEDIFF(s,LastBeginTime,ISNULL((select EndDate from LiveBroadcast where Id={0} and State={1}),getdate())),IsOnLine=0", liveId, (int)LiveBroadcastState.已结束)
                , string.Format("LiveId={0} and CustomerId='{1}' and IsOnLine=1", liveId, customerId));
            return rm;
        }
    }
}
