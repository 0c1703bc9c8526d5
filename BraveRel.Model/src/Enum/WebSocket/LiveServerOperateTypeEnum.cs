namespace BraveRel.Model.Enum.WebSocket
{
    /// <summary>
    /// Requests pushed to the server and the matching broadcasts come in odd and even pairs, from 5
    /// and 6 up to 19 and 20. The buy pair breaks this pattern with 191 and 201, and 21 is not part
    /// of any pair.
    /// </summary>
    public enum LiveServerOperateTypeEnum
    {
        /// <summary>
        /// Zero is the default for an unset operation type.
        /// </summary>
        None=0,
        /// <summary>
        /// 加入直播间
        /// </summary>
        [System.ComponentModel.Description("加入直播间")]
        AddLiveRoom = 1,
        /// <summary>
        /// 退出直播间
        /// </summary>
        [System.ComponentModel.Description("退出直播间")]
        RemoveLiveRoom = 2,
        /// <summary>
        /// 请求客户端重新加入直播间
        /// </summary>
        [System.ComponentModel.Description("请求客户端重新加入直播间")]
        CusAgainAddLiveRoom = 3,
        /// <summary>
        /// 直播结束后删除直播间客户信息
        /// </summary>
        [System.ComponentModel.Description("直播结束后删除直播间客户信息")]
        DeleteLiveRoom = 4,


        /// <summary>
        /// 推送评论到服务端
        /// </summary>
        [System.ComponentModel.Description("推送评论到服务端")]
        PushCommentAllCus = 5,
        /// <summary>
        /// 接收服务器推送的评论信息
        /// </summary>
        [System.ComponentModel.Description("接收服务器推送的评论信息")]
        ReceivedServerComment = 6,


        /// <summary>
        /// 推送点赞数到服务端
        /// </summary>
        [System.ComponentModel.Description("推送点赞数到服务端")]
        PushFabulousNumberAllCus = 7,
        /// <summary>
        /// 接收服务器推送的点赞数
        /// </summary>
        [System.ComponentModel.Description("接收服务器推送的点赞数")]
        ReceivedServerFabulousNumber = 8,


        /// <summary>
        /// 推送直播实时统计数到服务端
        /// </summary>
        [System.ComponentModel.Description("推送直播实时统计数到服务端")]
        PushLiveNumberAllCus = 9,
        /// <summary>
        /// 接收服务器推送的直播实时统计数
        /// </summary>
        [System.ComponentModel.Description("接收服务器推送的直播实时统计数")]
        ReceivedServerLiveNumber = 10,


        /// <summary>
        /// 推送直播客户下单信息到服务端
        /// </summary>
        [System.ComponentModel.Description("推送直播客户下单信息到服务端")]
        PushLiveCusOrderProAllCus = 11,
        /// <summary>
        /// 接收服务器推送的直播客户下单信息
        /// </summary>
        [System.ComponentModel.Description("接收服务器推送的直播客户下单信息")]
        ReceivedServerLiveCusOrderPro = 12,


        /// <summary>
        /// 推送直播商品上下墙信息到服务端
        /// </summary>
        [System.ComponentModel.Description("推送直播商品上下墙信息到服务端")]
        PushLiveProductUpperWallAllCus = 13,
        /// <summary>
        /// 接收服务器推送的直播商品上下墙信息
        /// </summary>
        [System.ComponentModel.Description("接收服务器推送的直播商品上下墙信息")]
        ReceivedServerLiveProductUpperWall = 14,


        /// <summary>
        /// 推送客户进入直播间信息到服务端
        /// </summary>
        [System.ComponentModel.Description("推送客户进入直播间信息到服务端")]
        PushCustomerAddAllCus = 15,
        /// <summary>
        /// 接收服务器推送的客户进入直播间信息
        /// </summary>
        [System.ComponentModel.Description("接收服务器推送的客户进入直播间信息")]
        ReceivedServerCustomerAdd = 16,


        /// <summary>
        /// 推送客户发送表情包到服务端
        /// </summary>
        [System.ComponentModel.Description("推送客户发送表情包到服务端")]
        PushCustomerSendExpressionAllCus = 17,
        /// <summary>
        /// 接收服务器推送的客户发送表情包
        /// </summary>
        [System.ComponentModel.Description("接收服务器推送的客户发送表情包")]
        ReceivedServerSendExpression = 18,


        /// <summary>
        /// 推送客户进入商品详情页/前往购物车信息到服务端
        /// </summary>
        [System.ComponentModel.Description("推送客户进入商品详情页/前往购物车信息到服务端")]
        PushCustomerProductShopAllCus = 19,
        /// <summary>
        /// 接收服务器推送的客户进入商品详情页/前往购物车信息
        /// </summary>
        [System.ComponentModel.Description("接收服务器推送的客户进入商品详情页/前往购物车信息")]
        ReceivedServerCustomerProductShop = 20,


        /// <summary>
        /// 推送客户加入购物车/立即购买信息到服务端
        /// </summary>
        [System.ComponentModel.Description("推送客户加入购物车/立即购买信息到服务端")]
        PushCustomerProductBuyAllCus = 191,
        /// <summary>
        /// 接收服务器推送的客户加入购物车/立即购买信息
        /// </summary>
        [System.ComponentModel.Description("接收服务器推送的客户加入购物车/立即购买信息")]
        ReceivedServerCustomerProductBuy = 201,


        /// <summary>
        /// 接收服务器推送的连接状态
        /// </summary>
        [System.ComponentModel.Description("接收服务器推送的连接状态")]
        ReceivedServerConnectionCheck = 21,

        /// <summary>
        /// 推送主播端发送优惠券到服务端
        /// </summary>
        [System.ComponentModel.Description("推送主播端发送优惠券到服务端")]
        PushLiveSendCouponAllCus = 22,
        /// <summary>
        /// 接收服务器推送的主播端发送优惠券
        /// </summary>
        [System.ComponentModel.Description("接收服务器推送的主播端发送优惠券")]
        ReceivedServerSendCoupon = 23,

        /// <summary>
        /// 接收服务器推送的直播结束
        /// </summary>
        [System.ComponentModel.Description("接收服务器推送的直播结束")]
        ReceivedServerLiveEnd = 24,

        // Names sent as text (OperateType = X.ToString()) by BLL LiveWebSocketBll and Comm
        // WebSocketHelper; own values so ToString gives back each name.
        AddRoom = 101,
        DeleteRoom = 102,
        LiveComment = 103,
        LiveFabulous = 104,
        LiveNumber = 105,
        CusOrderPro = 106,
        IsUpperWall = 107,
        CustomerAPB = 108,
        进入直播房间 = 109,
        通知_直播购物车状态 = 110,
        通知_直播送通知 = 111,
        通知_直播网民动态 = 112,
        通知_直播特等动态 = 113,
    }
}
