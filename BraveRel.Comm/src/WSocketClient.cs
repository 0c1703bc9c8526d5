/*
 * Wraps a WebSocket4Net client used for push messages. The constructor wires the socket's events
 * once. Opened, Error and Closed all set one ManualResetEvent, so Start's wait ends on success and
 * failure alike. Incoming text is forwarded to MessageReceived.
 */
using System;
using System.Security.Authentication;
using System.Threading;
using WebSocket4Net;

namespace BraveRel.Comm
{
    /// <summary>
    /// WebSocket客户端（WebSocketHelper 推送用）
    /// Start connects and waits for the handshake; SendMessage sends only while the connection is
    /// open, otherwise the message is dropped and logged.
    /// </summary>
    public class WSocketClient
    {
        private WebSocket _webSocket;
        /// <summary>
        /// The event starts unset, and Start resets it before each Open so a signal left from an
        /// earlier attempt cannot end the wait early.
        /// </summary>
        private readonly ManualResetEvent _openEvent = new ManualResetEvent(false);

        /// <summary>
        /// 收到消息
        /// </summary>
        public event Action<string> MessageReceived;

        public string ServerPath { get; private set; }

        public WSocketClient(string url, SslProtocols sslProtocols)
        {
            ServerPath = url;
            _webSocket = new WebSocket(url, sslProtocols: sslProtocols);
            _webSocket.Opened += (s, e) => _openEvent.Set();
            _webSocket.Error += (s, e) =>
            {
                ExceptionHandler.HandleExceptionWebSocket("WSocketClient错误【IP:{0}】{1}".FormatWith(ServerPath, e.Exception == null ? "" : e.Exception.Message));
                // Setting the event on error lets a failed handshake return from Start at once
                // instead of after the full 10 seconds.
                _openEvent.Set();
            };
            _webSocket.Closed += (s, e) => _openEvent.Set();
            _webSocket.MessageReceived += (s, e) =>
            {
                // With no subscriber the message is discarded.
                MessageReceived?.Invoke(e.Message);
            };
        }

        /// <summary>
        /// 启动连接，等待握手完成（最多10秒）
        /// </summary>
        public bool Start()
        {
            try
            {
                _openEvent.Reset();
                _webSocket.Open();
                // The result of the wait is ignored and the connection state decides. A timeout
                // and an error both give false unless the socket did open.
                _openEvent.WaitOne(10000);
                return _webSocket.State == WebSocketState.Open;
            }
            catch (Exception ex)
            {
                // Exceptions from Open are logged and reported as false rather than thrown to the
                // caller.
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 发送消息
        /// </summary>
        public void SendMessage(string message)
        {
            if (_webSocket.State == WebSocketState.Open)
            {
                _webSocket.Send(message);
            }
            else
            {
                ExceptionHandler.HandleExceptionWebSocket("WSocketClient未连接,消息未发送【IP:{0}】".FormatWith(ServerPath));
            }
        }
    }
}
