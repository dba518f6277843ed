// Stand-in for the game's servers: one small HTTP server on 127.0.0.1 answering the routes the game
// calls, from what it was sent and from its own data file of games (moregames.json).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public class Server : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly JArray games = JArray.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "moregames.json")));

        public int Port { get; private set; }

        /// <summary>Starts serving at once; port 0 takes a free one.</summary>
        public Server(int port)
        {
            Port = port == 0 ? FreePort() : port;
            listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            listener.Start();
            Task.Run(Serve);
        }

        static int FreePort()
        {
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                string answer;
                lock (this) answer = Answer(context.Request.Url.AbsolutePath.Trim('/'), context.Request.QueryString, body);
                byte[] bytes = Encoding.UTF8.GetBytes(answer ?? "");
                context.Response.StatusCode = answer == null ? 404 : 200;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        /// <summary>The answer to a route, or null when the server has no such route.</summary>
        string Answer(string route, System.Collections.Specialized.NameValueCollection query, string body)
        {
            switch (route)
            {
                case "ads/moregames":
                    return MoreGames(Number(query["offset"], 0), Number(query["limit"], games.Count));
                default:
                    return null;
            }
        }

        static int Number(string text, int otherwise) { return int.TryParse(text, out int n) ? n : otherwise; }

        /// <summary>The page of games asked for, as the SDK's ServerResponse of a MoreGameResponse.</summary>
        string MoreGames(int offset, int limit)
        {
            var page = new JArray(games.Skip(offset).Take(limit));
            return new JObject { ["code"] = 0, ["data"] = new JObject { ["1"] = "moregames", ["2"] = page } }.ToString(Formatting.None);
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
