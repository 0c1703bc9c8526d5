/*
 * Sends live-room notifications over one shared WebSocket client, which WSocketClientInit creates
 * and SendMessage uses; messages are dropped while the client is null. Each of three streams pairs
 * a public method, which records data under a lock on its dictionary, with a polling thread that
 * the first such call starts. Cart-status and visitor-activity items are queued per live id and
 * sent one per live id per cycle. When a queue runs dry, a single null-data message follows.
 * Expression notices go out at once with a running count, and after an idle spell the thread sends
 * a zero-count message and resets the count.
 */
using System;
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.Model.Enum.WebSocket;
using BraveRel.Model.WebSocket;

namespace BraveRel.Comm
{
    public class WebSocketHelper
    {

        /// <summary>
        /// Set by the first WSocketClientInit call that has a host and port, and kept even when
        /// Start fails; nothing here resets it. Every send and enqueue method checks it for null.
        /// </summary>
        public static WSocketClient WSocketClient = null;//服务端连接

        /// <summary>
        /// WEB程序启动
        /// </summary>
        public static void WSocketClientInit(string url, string port, bool isWss)
        {
            // Once a client exists, later calls do nothing, even with a different url or port, so
            // a failed start is not retried here.
            if (WebSocketHelper.WSocketClient == null)
            {
                if (!string.IsNullOrEmpty(url) && !string.IsNullOrEmpty(port))
                {
                    // TLS 1.2 is requested only for wss; plain ws passes SslProtocols.None to the
                    // client.
                    System.Security.Authentication.SslProtocols sp = System.Security.Authentication.SslProtocols.None;
                    if (isWss)
                    {
                        sp = System.Security.Authentication.SslProtocols.Tls12;
                    }
                    string wsUrlT = (isWss == true ? "wss" : "ws") + "://" + url + ":" + port;
                    WebSocketHelper.WSocketClient = new WSocketClient(wsUrlT, sp);
                    // The empty handler means incoming messages are accepted but ignored; this
                    // class uses the client only for sending.
                    WebSocketHelper.WSocketClient.MessageReceived += (data) =>
                    {
                    };
                    // The result of Start is only logged, and the client stays assigned either
                    // way.
                    if (WebSocketHelper.WSocketClient.Start())
                    {
                        ExceptionHandler.HandleExceptionWebSocket("WSocketClient已启动【IP:{0}】".FormatWith(wsUrlT));
                    }
                    else
                    {
                        ExceptionHandler.HandleExceptionWebSocket("WSocketClient启动失败【IP:{0}】".FormatWith(wsUrlT));
                    }
                }
                else
                {
                    // Reached when url or port is null or empty. No client is created, so a later
                    // call can still try again.
                    ExceptionHandler.HandleExceptionWebSocket("WSocketClient启动失败,服务器地址或端口不能为空");
                }
            }
        }

        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="Message"></param>
        public static void SendMessage(string Message)
        {
            // With no client the message is silently dropped, so anything sent before
            // initialisation is lost.
            if (WebSocketHelper.WSocketClient != null)
            {
                WebSocketHelper.WSocketClient.SendMessage(Message);
            }
        }


        #region 直播专有方法


        /// <summary>
        /// 直播购物车状态
        /// </summary>
        private static System.Threading.Thread ThreadLiveCusOrderPro = null; //定时器
        /// <summary>
        /// Set true when the cart-status thread starts. That thread's do-while loop runs while the
        /// flag stays true, and nothing in this class sets it back to false.
        /// </summary>
        private static bool IsRunningLCOPThread = false; //运行
        /// <summary>
        /// Seconds between cart-status cycles; each cycle sends at most one item per live id.
        /// </summary>
        private static int LiveCusOrderProTimesRate = 3;//扫描周期3秒
        /// <summary>
        /// Per live id, a first-in-first-out list of pending cart-status items, guarded by locking
        /// this dictionary itself.
        /// </summary>
        private static Dictionary<Int64, List<LiveCusOrderPro>> DicLiveCusOrderPro = new Dictionary<Int64, List<LiveCusOrderPro>>();
        /// <summary>
        /// Per live id, this is true once the null-data closing message has been sent for the
        /// current empty spell. It becomes false again after any item is sent.
        /// </summary>
        private static Dictionary<Int64, bool> DicLiveCusOrderProClear = new Dictionary<Int64, bool>();//最后一条数据推送

        /// <summary>
        /// 直播发送通知
        /// </summary>
        private static System.Threading.Thread ThreadLiveSendExpression = null; //定时器
        /// <summary>
        /// Set when the expression thread starts, and read as that thread's loop condition.
        /// </summary>
        private static bool IsRunningLSEThread = false; //运行
        /// <summary>
        /// Seconds an expression must go without a new send before its zero-count message is sent.
        /// </summary>
        private static int LiveSendExpressionShowTimes = 2;//通知2秒显示

        /// <summary>
        /// Maps live id, then expression Id, to the number of sends since the last reset. The lock
        /// on this dictionary also guards the two dictionaries below.
        /// </summary>
        private static Dictionary<Int64, Dictionary<Int64, int>> DicLiveSendExpression = new Dictionary<Int64, Dictionary<Int64, int>>();
        /// <summary>
        /// Per live id and expression Id, this is true once the zero-count message has gone out;
        /// each new send resets it to false.
        /// </summary>
        private static Dictionary<Int64, Dictionary<Int64, bool>> DicLiveSendExpressionClear = new Dictionary<Int64, Dictionary<Int64, bool>>();//最后一条数据推送
        /// <summary>
        /// Maps live id, then expression Id, to the local time of the latest send.
        /// </summary>
        private static Dictionary<Int64, Dictionary<Int64, DateTime>> DicLiveSendExpressionTime = new Dictionary<Int64, Dictionary<Int64, DateTime>>();

        /// <summary>
        /// 直播网民动态
        /// </summary>
        private static System.Threading.Thread ThreadLiveCustomerAPB = null; //定时器
        /// <summary>
        /// Running flag for the visitor-activity thread, read as that thread's loop condition.
        /// </summary>
        private static bool IsRunningLiveCustomerAPB = false; //运行
        /// <summary>
        /// Seconds between visitor-activity cycles; each cycle forwards at most one message per
        /// live id.
        /// </summary>
        private static int LiveCustomerAPBShowTimes = 2;//网民动态2秒显示

        /// <summary>
        /// Per live id, a first-in-first-out list of whole messages to forward unchanged.
        /// </summary>
        private static Dictionary<Int64, List<ReturnDataT_Live<object>>> DicLiveCustomerAPB = new Dictionary<Int64, List<ReturnDataT_Live<object>>>();
        /// <summary>
        /// Per live id, this is true once the pair of null-data closing messages has been sent.
        /// </summary>
        private static Dictionary<Int64, bool> DicLiveCustomerAPBClear = new Dictionary<Int64, bool>();//最后一条数据推送

        /// <summary>
        /// 直播购物车状态 - 添加到队列
        /// </summary>
        public static void SendLiveCusOrderPro(Int64 liveId, LiveCusOrderPro cusorderpro)
        {
            // Null items are ignored, and nothing is queued while the client is null, so items
            // offered before WSocketClientInit are discarded.
            if (cusorderpro != null)
            {
                if (WebSocketHelper.WSocketClient != null)
                {
                    // The thread starts on the first call that finds it not running. After that
                    // the flag stays true and later calls only enqueue.
                    if (!IsRunningLCOPThread || ThreadLiveCusOrderPro == null)
                    {
                        IsRunningLCOPThread = true;
                        ThreadLiveCusOrderPro = new System.Threading.Thread(new System.Threading.ThreadStart(ProcessLiveCusOrderPro));
                        ThreadLiveCusOrderPro.Start();
                    }
                    // ProcessLiveCusOrderPro holds the same lock for a whole cycle, so adding an
                    // item waits while a cycle is sending.
                    lock (DicLiveCusOrderPro)
                    {
                        if (!DicLiveCusOrderPro.ContainsKey(liveId))
                        {
                            DicLiveCusOrderPro[liveId] = new List<LiveCusOrderPro>();
                        }
                        DicLiveCusOrderPro[liveId].Add(cusorderpro);
                    }
                }
            }
        }

        /// <summary>
        /// 直播购物车状态 - 推送
        /// </summary>
        public static void ProcessLiveCusOrderPro()
        {
            LiveCusOrderPro lcop = null;
            // One message object is reused. Its LiveId and Data are overwritten for each live id
            // before it is serialised and sent.
            ReturnDataT_Live<LiveCusOrderPro> returnMsg = new ReturnDataT_Live<LiveCusOrderPro>();
            returnMsg.OperateType = LiveServerOperateTypeEnum.通知_直播购物车状态.ToString();
            try
            {
                do
                {
                    try
                    {
                        // Holding the lock across the foreach stops enqueue calls from adding live
                        // ids while the dictionary is being enumerated.
                        lock (DicLiveCusOrderPro)
                        {
                        foreach (var item in DicLiveCusOrderPro)
                        {
                            returnMsg.LiveId = item.Key;
                            if (item.Value != null && item.Value.Count > 0)
                            {
                                // Only the head item per live id goes out each cycle. For example,
                                // five queued items for one live take five cycles, about 15
                                // seconds at the 3-second rate.
                                lcop = item.Value[0];
                                returnMsg.Data = lcop;
                                WebSocketHelper.SendMessage(SerializerHelper.SerializeToString(returnMsg));
                                // Remove matches the head entry first, so the item just sent is
                                // the one dropped.
                                item.Value.Remove(lcop);
                                if (!DicLiveCusOrderProClear.ContainsKey(returnMsg.LiveId))
                                {
                                    DicLiveCusOrderProClear[returnMsg.LiveId] = false;
                                }
                                // Sending data re-arms the closing message for when this queue
                                // next runs dry.
                                DicLiveCusOrderProClear[returnMsg.LiveId] = false;
                            }
                            else
                            {
                                if (!DicLiveCusOrderProClear.ContainsKey(returnMsg.LiveId))
                                {
                                    DicLiveCusOrderProClear[returnMsg.LiveId] = false;
                                }
                                // For an empty queue, a single message with null Data is sent, and
                                // the flag then stops it from repeating. For example, if the last
                                // item goes out in one cycle, the null message follows in the next
                                // cycle and later cycles send nothing.
                                if (!DicLiveCusOrderProClear[returnMsg.LiveId])
                                {
                                    returnMsg.Data = null;
                                    WebSocketHelper.SendMessage(SerializerHelper.SerializeToString(returnMsg));
                                    DicLiveCusOrderProClear[returnMsg.LiveId] = true;
                                }
                            }
                        }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors in a cycle are logged, and the loop goes on to its next sleep.
                        ExceptionHandler.HandleException(ex);
                    }
                    // The sleep happens outside the lock, so enqueue calls can proceed between
                    // cycles.
                    System.Threading.Thread.Sleep(LiveCusOrderProTimesRate * 1000);
                } while (IsRunningLCOPThread);
            }
            catch (Exception ex)
            {
                // Catches only what escapes the per-cycle try; after it, the thread method
                // returns.
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 直播发送通知 - 添加到队列
        /// </summary>
        /// <param name="liveId"></param>
        /// <param name="expression"></param>
        public static void SendLiveCustomerSendExpression(Int64 liveId, ExpressionData expression)
        {
            // Null expressions and those with Id zero or below are ignored, as is everything while
            // the client is null.
            if (expression != null && expression.Id > 0)
            {
                if (WebSocketHelper.WSocketClient != null)
                {
                    // Starts the expression thread on first use, in the same way as for cart
                    // status.
                    if (!IsRunningLSEThread || ThreadLiveSendExpression == null)
                    {
                        IsRunningLSEThread = true;
                        ThreadLiveSendExpression = new System.Threading.Thread(new System.Threading.ThreadStart(ProcessLiveSendExpression));
                        ThreadLiveSendExpression.Start();
                    }
                    // Counts, clear flags and times are all updated under this one lock, which is
                    // the lock ProcessLiveSendExpression takes.
                    lock (DicLiveSendExpression)
                    {
                    if (!DicLiveSendExpression.ContainsKey(liveId))
                    {
                        DicLiveSendExpression[liveId] = new Dictionary<Int64, int>();
                    }
                    if (!DicLiveSendExpression[liveId].ContainsKey(expression.Id))
                    {
                        DicLiveSendExpression[liveId][expression.Id] = 0;
                    }
                    // Each send bumps the count for this expression in this live. For example,
                    // three sends of Id 7 within the idle window give SendCount 1, 2 and 3.
                    DicLiveSendExpression[liveId][expression.Id] += 1;

                    //即时推送
                    expression.SendCount = DicLiveSendExpression[liveId][expression.Id];
                    // The caller's ExpressionData has its SendCount overwritten. It is sent at
                    // once rather than queued, while the lock is still held.
                    WebSocketHelper.SendMessage(SerializerHelper.SerializeToString(new ReturnDataT_Live<ExpressionData>()
                    {
                        LiveId = liveId,
                        OperateType = LiveServerOperateTypeEnum.通知_直播送通知.ToString(),
                        Data = expression,
                    }));
                    if (!DicLiveSendExpressionClear.ContainsKey(liveId))
                    {
                        DicLiveSendExpressionClear[liveId] = new Dictionary<Int64, bool>();
                    }
                    if (!DicLiveSendExpressionClear[liveId].ContainsKey(expression.Id))
                    {
                        DicLiveSendExpressionClear[liveId][expression.Id] = false;
                    }
                    // Clearing the flag schedules a zero-count message for when the expression
                    // goes idle.
                    DicLiveSendExpressionClear[liveId][expression.Id] = false;
                    if (!DicLiveSendExpressionTime.ContainsKey(liveId))
                    {
                        DicLiveSendExpressionTime[liveId] = new Dictionary<Int64, DateTime>();
                    }
                    if (!DicLiveSendExpressionTime[liveId].ContainsKey(expression.Id))
                    {
                        DicLiveSendExpressionTime[liveId][expression.Id] = DateTime.Now;
                    }
                    // The time is refreshed on every send, so each new send restarts the idle
                    // window.
                    DicLiveSendExpressionTime[liveId][expression.Id] = DateTime.Now;
                    }
                }
            }
        }

        /// <summary>
        /// 直播删除通知 - 推送
        /// </summary>
        public static void ProcessLiveSendExpression()
        {
            // A reused message whose LiveId and Data are replaced before each send.
            ReturnDataT_Live<ExpressionData> returnMsg = new ReturnDataT_Live<ExpressionData>();
            returnMsg.OperateType = LiveServerOperateTypeEnum.通知_直播送通知.ToString();
            // Keys to reset are gathered during the loop and applied only after it, so the
            // dictionaries are not changed while being enumerated.
            Dictionary<Int64, Dictionary<Int64, int>> DicLiveSendExpressionToReset = new Dictionary<long, Dictionary<long, int>>();
            try
            {
                do
                {
                    try
                    {
                        // Recreated each cycle, so only the expressions that went idle in this
                        // cycle are reset.
                        DicLiveSendExpressionToReset = new Dictionary<Int64, Dictionary<Int64, int>>();
                        lock (DicLiveSendExpression)
                        {
                        foreach (var item in DicLiveSendExpression)
                        {
                            foreach (var item2 in item.Value)
                            {
                                // An expression qualifies when its zero-count message is still
                                // owed and, as measured by TimeHelper.GetSpanTimeSeconds, its last
                                // send was at least LiveSendExpressionShowTimes seconds ago.
                                if (DicLiveSendExpressionClear.ContainsKey(item.Key)
                                    && DicLiveSendExpressionClear[item.Key].ContainsKey(item2.Key)
                                    && !DicLiveSendExpressionClear[item.Key][item2.Key]
                                    && DicLiveSendExpressionTime.ContainsKey(item.Key)
                                    && DicLiveSendExpressionTime[item.Key].ContainsKey(item2.Key)
                                    && TimeHelper.GetSpanTimeSeconds(DicLiveSendExpressionTime[item.Key][item2.Key], DateTime.Now) >= LiveSendExpressionShowTimes)
                                {
                                    returnMsg.LiveId = item.Key;
                                    // The closing message carries only the Id, with SendCount 0.
                                    returnMsg.Data = new ExpressionData() { Id = item2.Key, SendCount = 0 };
                                    WebSocketHelper.SendMessage(SerializerHelper.SerializeToString(returnMsg));
                                    // Marking it as sent stops a repeat until the next send for
                                    // this expression.
                                    DicLiveSendExpressionClear[item.Key][item2.Key] = true;
                                    //清除赠送时间
                                    if (!DicLiveSendExpressionToReset.ContainsKey(item.Key))
                                    {
                                        DicLiveSendExpressionToReset.Add(item.Key, new Dictionary<long, int>());
                                    }
                                    if (!DicLiveSendExpressionToReset[item.Key].ContainsKey(item2.Key))
                                    {
                                        DicLiveSendExpressionToReset[item.Key].Add(item2.Key, 0);
                                    }
                                }
                            }
                        }
                        // Counts go back to 0, so the next send for an expression starts again at
                        // 1. For example, a count of 3 followed by an idle spell yields a
                        // zero-count message, then SendCount 1 on the next send.
                        foreach (var item in DicLiveSendExpressionToReset)
                        {
                            foreach (var item2 in item.Value)
                            {
                                if (DicLiveSendExpression.ContainsKey(item.Key) && DicLiveSendExpression[item.Key].ContainsKey(item2.Key))
                                {
                                    DicLiveSendExpression[item.Key][item2.Key] = 0;
                                }
                            }
                        }
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                    }
                    // Checked once a second, so the zero-count message can lag the idle threshold
                    // by up to about a second.
                    System.Threading.Thread.Sleep(1000);
                } while (IsRunningLSEThread);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 直播网民动态 - 添加到队列
        /// </summary>
        /// <param name="returnMsg"></param>
        public static void SendLiveCustomerAPB(ReturnDataT_Live<object> returnMsg)
        {
            // Messages without a positive LiveId are ignored. Accepted ones are queued whole,
            // keeping whatever OperateType and Data the caller set.
            if (returnMsg != null && returnMsg.LiveId > 0)
            {
                if (WebSocketHelper.WSocketClient != null)
                {
                    // Starts the visitor-activity thread on first use, in the same way as the
                    // other streams.
                    if (!IsRunningLiveCustomerAPB || ThreadLiveCustomerAPB == null)
                    {
                        IsRunningLiveCustomerAPB = true;
                        ThreadLiveCustomerAPB = new System.Threading.Thread(new System.Threading.ThreadStart(ProcessLiveCustomerAPB));
                        ThreadLiveCustomerAPB.Start();
                    }

                    // Uses the same lock as ProcessLiveCustomerAPB, which holds it for a whole
                    // cycle.
                    lock (DicLiveCustomerAPB)
                    {
                        if (!DicLiveCustomerAPB.ContainsKey(returnMsg.LiveId))
                        {
                            DicLiveCustomerAPB[returnMsg.LiveId] = new List<ReturnDataT_Live<object>>();
                        }

                        DicLiveCustomerAPB[returnMsg.LiveId].Add(returnMsg);
                    }
                }
            }
        }

        /// <summary>
        /// 直播网民动态 - 推送
        /// </summary>
        public static void ProcessLiveCustomerAPB()
        {
            ReturnDataT_Live<object> returnMsg = null;
            try
            {
                do
                {
                    try
                    {
                        lock (DicLiveCustomerAPB)
                        {
                        foreach (var item in DicLiveCustomerAPB)
                        {
                            if (item.Value != null && item.Value.Count > 0)
                            {
                                // One queued message per live id is forwarded unchanged each
                                // cycle, and Remove drops that same head entry.
                                returnMsg = item.Value[0];
                                WebSocketHelper.SendMessage(SerializerHelper.SerializeToString(returnMsg));
                                item.Value.Remove(returnMsg);
                                if (!DicLiveCustomerAPBClear.ContainsKey(item.Key))
                                {
                                    DicLiveCustomerAPBClear[item.Key] = false;
                                }
                                // Sending re-arms the pair of closing messages for this live id.
                                DicLiveCustomerAPBClear[item.Key] = false;
                            }
                            else
                            {
                                if (!DicLiveCustomerAPBClear.ContainsKey(item.Key))
                                {
                                    DicLiveCustomerAPBClear[item.Key] = false;
                                }
                                // If the queue is empty and the closing messages are not yet sent,
                                // two null-data messages follow. One has OperateType 通知_直播网民动态 and
                                // the other 通知_直播特等动态, whatever types the queued messages had.
                                if (!DicLiveCustomerAPBClear[item.Key])
                                {
                                    returnMsg = new ReturnDataT_Live<object>()
                                    {
                                        LiveId = item.Key,
                                        OperateType = LiveServerOperateTypeEnum.通知_直播网民动态.ToString(),
                                        Data = null,
                                    };
                                    WebSocketHelper.SendMessage(SerializerHelper.SerializeToString(returnMsg));
                                    returnMsg = new ReturnDataT_Live<object>()
                                    {
                                        LiveId = item.Key,
                                        OperateType = LiveServerOperateTypeEnum.通知_直播特等动态.ToString(),
                                        Data = null,
                                    };
                                    WebSocketHelper.SendMessage(SerializerHelper.SerializeToString(returnMsg));
                                    // Set so the pair is sent only once per empty spell.
                                    DicLiveCustomerAPBClear[item.Key] = true;
                                }
                            }
                        }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors in a cycle are logged, and the loop continues.
                        ExceptionHandler.HandleException(ex);
                    }
                    // Sleeps outside the lock, so enqueue calls can proceed between cycles.
                    System.Threading.Thread.Sleep(LiveCustomerAPBShowTimes * 1000);
                } while (IsRunningLiveCustomerAPB);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 增加直播房间
        /// </summary>
        public static void AddLiveRoom(Int64 liveId, Guid customerId)
        {
            // Sent at once rather than queued, and dropped if the client is null. Of the messages
            // built in this class, it is the only one that sets CustomerId.
            WebSocketHelper.SendMessage(SerializerHelper.SerializeToString(new ReturnDataT_Live<object>()
            {
                LiveId = liveId,
                OperateType = LiveServerOperateTypeEnum.进入直播房间.ToString(),
                CustomerId = customerId,
            }));
        }




        #endregion
    }
}
