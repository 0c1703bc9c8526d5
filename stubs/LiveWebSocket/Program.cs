// Live-stream WebSocket server stand-in. Stands in for the live-stream WebSocket server that BraveRel.Comm.WebSocketHelper
// connects to when the web program starts (Global.asax: WSocketClientInit with the LiveWebSocket group of utility.config)
// and pushes the live rooms' notices to (JSON of ReturnDataT_Live: LiveId, OperateType, Data). It accepts the client's
// WebSocket connection and writes each text message it receives, one a line, to standard output (scripts/start.sh sends it
// to $BRAVEREL_RUN/livewebsocket.log); connections are noted on lines that start with '#'. It sends nothing back.
//   LiveWebSocket [port]     listen on ws://127.0.0.1:port/ (default 8181)
using System;
using System.IO;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

static class Program
{
    static void Main(string[] args)
    {
        Console.OutputEncoding = new UTF8Encoding(false);
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + (args.Length > 0 ? args[0] : "8181") + "/");
        listener.Start();
        Console.WriteLine("# listening on " + string.Join(" ", listener.Prefixes));
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            Task.Run(() => Serve(context));
        }
    }

    static async Task Serve(HttpListenerContext context)
    {
        if (!context.Request.IsWebSocketRequest)
        {
            context.Response.StatusCode = 400;
            context.Response.Close();
            return;
        }
        string peer = context.Request.RemoteEndPoint.ToString();
        try
        {
            WebSocket socket = (await context.AcceptWebSocketAsync(null)).WebSocket;
            Console.WriteLine("# connected " + peer);
            var buffer = new byte[65536];
            var message = new MemoryStream();
            while (socket.State == WebSocketState.Open)
            {
                WebSocketReceiveResult result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                if (result.MessageType == WebSocketMessageType.Close)
                {
                    await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
                    break;
                }
                message.Write(buffer, 0, result.Count);
                if (result.EndOfMessage)
                {
                    Console.WriteLine(Encoding.UTF8.GetString(message.ToArray()));
                    message.SetLength(0);
                }
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine("# " + peer + ": " + ex.Message);
        }
        Console.WriteLine("# closed " + peer);
    }
}
