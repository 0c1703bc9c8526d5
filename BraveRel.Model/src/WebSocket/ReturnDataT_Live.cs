using System;

namespace BraveRel.Model.WebSocket
{
    /// <summary>
    /// Socket message envelope for a live room. T must be a class with a public parameterless
    /// constructor so Data can be created up front.
    /// </summary>
    public class ReturnDataT_Live<T> where T : class, new()
    {
        /// <summary>
        /// 直播间Id
        /// </summary>
        public long LiveId { set; get; }

        /// <summary>
        /// Read-only string form of LiveId, recomputed on every read.
        /// </summary>
        public string LiveIdStr { get { return LiveId.ToString(); } }
        /// <summary>
        /// 厂家Id
        /// </summary>
        public Guid CustomerId { set; get; }
        /// <summary>
        /// sessionId 用于判断房间
        /// </summary>
        public string SessionID { get; set; }

        /// <summary>
        /// 操作类型
        /// </summary>
        public string OperateType { get; set; }
        /// <summary>
        /// 状态,提示结果
        /// </summary>
        public bool Result { get; set; }
        /// <summary>
        /// 操作成功提示信息
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// 状态值 用于讲座状态
        /// </summary>
        public int State { get; set; }

        /// <summary>
        /// Defaults to success with the message "操作成功" and a fresh empty Data. Failure paths must
        /// set Result and Message themselves.
        /// </summary>
        public ReturnDataT_Live()
        {
            this.Result = true;
            this.Message = "操作成功";
            // Relies on the new() constraint. Data is therefore never null unless it is
            // reassigned.
            Data = new T();
        }

        /// <summary>
        /// 操作状态详情数据
        /// </summary>
        public T Data { set; get; }

    }
}
