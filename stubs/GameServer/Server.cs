// Stand-in for the game's servers: one small HTTP server on 127.0.0.1 answering the routes the game
// calls, from what it was sent (kept in memory while it runs) and from its own data file of games
// (moregames.json): the SDK server's more-games list, the level leaderboards' database, and the
// game server's online players, their ranks and the online plays.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public class Server : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly JArray games = JArray.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "moregames.json")));
        /// <summary>The level leaderboards: each level's best score of each player, and each player's data.</summary>
        readonly Dictionary<string, Dictionary<string, JObject>> levelScores = new Dictionary<string, Dictionary<string, JObject>>();
        readonly Dictionary<string, JObject> players = new Dictionary<string, JObject>();
        /// <summary>The online players as they last updated, and the online plays posted.</summary>
        readonly Dictionary<string, JObject> online = new Dictionary<string, JObject>();
        readonly JObject plays = new JObject();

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
        string Answer(string route, NameValueCollection query, string body)
        {
            NameValueCollection form = HttpUtility.ParseQueryString(body);
            switch (route)
            {
                case "ads/moregames":
                    return MoreGames(Number(query["offset"], 0), Number(query["limit"], games.Count));
                case "ndatabase/score":
                    if (!levelScores.TryGetValue(form["level"], out var level)) levelScores[form["level"]] = level = new Dictionary<string, JObject>();
                    if (!level.TryGetValue(form["id"], out JObject best) || (int)best["score"] < Number(form["score"], 0))
                        level[form["id"]] = Row(form);
                    return "{}";
                case "ndatabase/top":
                    return Best(levelScores.TryGetValue(query["level"] ?? "", out var scores) ? scores.Values : Enumerable.Empty<JObject>());
                case "ndatabase/player":
                    if (body.Length > 0) players[form["id"]] = Row(form);
                    return body.Length > 0 ? "{}" : players.TryGetValue(query["id"] ?? "", out JObject player) ? player.ToString(Formatting.None) : "null";
                case "ndatabase/players":
                    return Best(players.Values);
                case "galaxy/update":
                    online[query["username"]] = new JObject
                    {
                        ["username"] = query["username"], ["displayname"] = query["username"], ["lelvel"] = Number(query["level"], 1),
                        ["win"] = Number(query["win"], 0), ["lose"] = Number(query["lose"], 0), ["money"] = Number(query["coin"], 0),
                        ["crystal"] = Number(query["crystal"], 0), ["typeUser"] = 1, ["typelogin"] = 1,
                    };
                    return "{\"status\":1}";
                case "galaxy/rankevent":
                    return Ranks("win");
                case "galaxy/ranklevel":
                    return Ranks("lelvel");
                case "galaxy/rankrich":
                    return Ranks("money");
                case "galaxy/dataplay":
                    if (body.Length > 0) plays["play" + (plays.Count + 1)] = new JObject(form.AllKeys.Select(k => new JProperty(k, form[k])));
                    return plays.ToString(Formatting.None);
                default:
                    return null;
            }
        }

        static int Number(string text, int otherwise) { return int.TryParse(text, out int n) ? n : otherwise; }

        /// <summary>A leaderboard row from the fields a player posted.</summary>
        static JObject Row(NameValueCollection form)
        {
            return new JObject { ["facebookID"] = form["id"], ["name"] = form["name"], ["avatar"] = form["avatar"] ?? "", ["score"] = Number(form["score"], 0) };
        }

        /// <summary>The online players by a value, highest first, as the game's ListRankModel.</summary>
        string Ranks(string by)
        {
            var rows = new JArray(online.Values.OrderByDescending(p => (int)p[by]));
            return new JObject { ["arr"] = rows, ["count"] = rows.Count }.ToString(Formatting.None);
        }

        /// <summary>The rows, best score first, as a JSON list.</summary>
        static string Best(IEnumerable<JObject> rows)
        {
            return new JArray(rows.OrderByDescending(r => (int)r["score"])).ToString(Formatting.None);
        }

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
