/*
 * Builds live-room push messages and sends them through WebSocketHelper. Most methods wrap a
 * payload in ReturnDataT_Live with the live id and an operation name taken from
 * LiveServerOperateTypeEnum via ToString. They then either serialize it for SendMessage or hand
 * the object to a dedicated helper method. Every method with a body catches any exception and
 * passes it to ExceptionHandler, so callers never see a failed push. The database name supplied at
 * construction is used only by SendLiveNumber for its RedisBll lookups.
 */
using System;
using System.Collections.Generic;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum.WebSocket;
using BraveRel.Model.WebSocket;

namespace BraveRel.BLL.WebSocket
{
    public class LiveWebSocketBll
    {
        /// <summary>
        /// Passed as the first argument to every RedisBll call in SendLiveNumber; the parameterless
        /// constructor leaves it empty, and no other method reads it.
        /// </summary>
        private string _dbName;

        public LiveWebSocketBll()
        {
            _dbName = "";
        }

        public LiveWebSocketBll(string dbName)
        {
            _dbName = dbName;
        }

        /// <summary>
        /// 推送直播间加入
        /// </summary>
        /// <param name="liveId"></param>
        /// <param name="customer"></param>
        public void SendAddLiveRoom(long liveId, Model.LiveCustomer customer)
        {
            // A null customer produces no message and no error; the call simply does nothing.
            if (customer != null)
            {
                try
                {
                    // The message text is set on the object returned by Utility.ObjectToObject,
                    // not on the customer argument itself.
                    Model.LiveCustomer newCustomer = Utility.ObjectToObject<Model.LiveCustomer>(customer);
                    // The WeChat name goes through GetSubStringMid with these fixed arguments
                    // before being placed in the "entered the live room" text.
                    newCustomer.Messages = string.Format("{0}进入直播间", newCustomer.CusWXName.GetSubStringMid(1, 1, "*", 3));
                    var obj = new ReturnDataT_Live<object>()
                    {
                        LiveId = liveId,
                        OperateType = LiveServerOperateTypeEnum.AddRoom.ToString(),
                        Data = newCustomer
                    };
                    // Room joins travel as a serialized string through SendMessage, whereas the
                    // shop and buy events below pass the unserialized object to
                    // SendLiveCustomerAPB.
                    WebSocketHelper.SendMessage(obj.SerializeToString());
                }
                catch (System.Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                }
            }
        }

        /// <summary>
        /// 直播间去买
        /// </summary>
        /// <param name="liveId"></param>
        /// <param name="customer"></param>
        public void SendCustomerProductShop(long liveId, Model.LiveCustomer customer)
        {
            if (customer != null)
            {
                try
                {
                    Model.LiveCustomer newCustomer = Utility.ObjectToObject<Model.LiveCustomer>(customer);
                    // Same name handling as the join message, with the "is going to buy" text and
                    // the CustomerAPB operation type.
                    newCustomer.Messages = string.Format("{0}正在去买", newCustomer.CusWXName.GetSubStringMid(1, 1, "*", 3));
                    var obj = new ReturnDataT_Live<object>()
                    {
                        LiveId = liveId,
                        OperateType = LiveServerOperateTypeEnum.CustomerAPB.ToString(),
                        Data = newCustomer
                    };
                    // The object goes to SendLiveCustomerAPB rather than SendMessage, so
                    // serialization and routing of this event are up to that helper.
                    WebSocketHelper.SendLiveCustomerAPB(obj);
                }
                catch (System.Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                }
            }
        }

        /// <summary>
        /// 直播间产生购买订单
        /// </summary>
        /// <param name="liveId"></param>
        /// <param name="customer"></param>
        /// <param name="productName"></param>
        public void SendCustomerProductBuy(long liveId, Model.LiveCustomer customer,string productName)
        {
            if (customer != null)
            {
                try
                {
                    Model.LiveCustomer newCustomer = Utility.ObjectToObject<Model.LiveCustomer>(customer);
                    // productName is inserted unchanged after the processed customer name; a null
                    // productName simply leaves that slot empty in string.Format.
                    newCustomer.Messages = string.Format("{0}购买了{1}", newCustomer.CusWXName.GetSubStringMid(1, 1, "*", 3),productName);
                    var obj = new ReturnDataT_Live<object>()
                    {
                        LiveId = liveId,
                        OperateType = LiveServerOperateTypeEnum.CusOrderPro.ToString(),
                        Data = newCustomer
                    };
                    // Order events share the SendLiveCustomerAPB path with the shop event and
                    // differ only in OperateType and message text.
                    WebSocketHelper.SendLiveCustomerAPB(obj);
                }
                catch (System.Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                }
            }
        }

        /// <summary>
        /// 推送直播人数
        /// </summary>
        /// <param name="liveId"></param>
        public void SendLiveNumber(long liveId)
        {
            try
            {
                LiveNumberInfo info = null;
                // The live record is read first because its ManufacturersId is part of every
                // following Redis lookup. If it came back null, reading ManufacturersId would
                // throw, and the catch would leave the count unsent.
                var live = RedisBll.GetLive(_dbName, liveId);
                info = RedisBll.GetLiveNumber(_dbName, live.ManufacturersId, liveId, false);
                // When no count info exists, the message is still sent, with Data null.
                if (info != null)
                {
                    // The pushed count adds FictitiousNumber to the real count: 40 viewers with a
                    // FictitiousNumber of 60 are pushed as 100.
                    info.LiveCustomerQty += info.FictitiousNumber;
                    // The comment, started and ended flags are fetched fresh on each call and
                    // attached to the same payload, so clients get count and room state together.
                    info.IsComment = RedisBll.GetIsComment(_dbName, live.ManufacturersId, liveId);
                    info.IsStart = RedisBll.GetLiveIsStart(_dbName, live.ManufacturersId, liveId);
                    info.IsEnd = RedisBll.GetIsEnd(_dbName, live.ManufacturersId, liveId);
                }
                var obj = new ReturnDataT_Live<LiveNumberInfo>()
                {
                    LiveId = liveId,
                    OperateType = LiveServerOperateTypeEnum.LiveNumber.ToString(),
                    Data = info
                };
                WebSocketHelper.SendMessage(obj.SerializeToString());
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 推送直播间点赞数
        /// </summary>
        /// <param name="liveId"></param>
        /// <param name="fabulousNumber"></param>
        public void SendLiveFabulousNumber(long liveId, int fabulousNumber)
        {
            try
            {
                // Only the FabulousNumberText of a throwaway LiveNumberInfo is sent, not the whole
                // object, so the formatting of the like count comes from that property.
                var obj = new ReturnDataT_Live<object>()
                {
                    LiveId = Transform.TransInt64(liveId),
                    OperateType = LiveServerOperateTypeEnum.LiveFabulous.ToString(),
                    Data = new LiveNumberInfo() { FabulousNumber = fabulousNumber }.FabulousNumberText
                };
                WebSocketHelper.SendMessage(obj.SerializeToString());
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 推送直播评论
        /// </summary>
        /// <param name="liveId"></param>
        /// <param name="comment"></param>
        public void SendLiveComment(long liveId, Model.LiveComment comment)
        {
            try
            {
                // A single comment is wrapped in a one-element list, so the payload has the same
                // list shape clients receive for comments.
                var list = new List<Model.LiveComment>();
                list.Add(comment);
                var obj = new ReturnDataT_Live<List<Model.LiveComment>>()
                {
                    LiveId = liveId,
                    OperateType = LiveServerOperateTypeEnum.LiveComment.ToString(),
                    Data = list
                };
                WebSocketHelper.SendMessage(obj.SerializeToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 推送直播间删除
        /// </summary>
        /// <param name="liveId"></param>
        public void SendDeleteLiveRoom(long liveId)
        {
            try
            {
                // A delete message carries only the live id and operation type; Data is left
                // unset.
                var obj = new ReturnDataT_Live<object>()
                {
                    LiveId = liveId,
                    OperateType = LiveServerOperateTypeEnum.DeleteRoom.ToString()
                };
                WebSocketHelper.SendMessage(obj.SerializeToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 推送直播间购买
        /// </summary>
        /// <param name="liveId"></param>
        /// <param name="cusorderpro"></param>
        public void SendLiveCusOrderPro(long liveId, LiveCusOrderPro cusorderpro)
        {

        }
        /// <summary>
        /// 推送商品上墙改变状态
        /// </summary>
        /// <param name="liveId"></param>
        /// <param name="liveproductList"></param>
        public void SendLiveIsUpperWallProduct(long liveId, object liveproductList = null)
        {
            try
            {
                // liveproductList defaults to null, so callers can push the status change with no
                // product data at all.
                var obj = new ReturnDataT_Live<object>()
                {
                    LiveId = liveId,
                    OperateType = LiveServerOperateTypeEnum.IsUpperWall.ToString(),
                    Data = liveproductList
                };
                WebSocketHelper.SendMessage(obj.SerializeToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 推送直播间用户发送的表情
        /// </summary>
        /// <param name="liveId"></param>
        /// <param name="expression"></param>
        public void SendLiveCustomerSendExpression(long liveId,ExpressionData expression)
        {
            try
            {
                // Building and sending the expression message is left entirely to WebSocketHelper;
                // this method adds only the exception handling.
                WebSocketHelper.SendLiveCustomerSendExpression(liveId, expression);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }
    }
}
