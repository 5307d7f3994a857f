// Stand-in for the game's own ranking and order server, which can't be had: a small HTTP server on
// 127.0.0.1 that answers the two POSTs NetworkManager sends, on their paths. It keeps each player's
// nickname and best score in memory, and it stands in for billing too, so every order is unpaid.
// Run: dotnet run --project stubs/Server -- PORT
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Web;

public class GameServer
{
    // uid -> nickname and best score, in the order first seen
    readonly List<KeyValuePair<string, (string nickname, int score)>> players = new List<KeyValuePair<string, (string, int)>>();
    readonly HttpListener listener = new HttpListener();

    public static void Main(string[] args)
    {
        int port = int.Parse(args[0]);
        Start(port);
        Console.WriteLine("listening on http://127.0.0.1:" + port + "/");
        Thread.Sleep(Timeout.Infinite);
    }

    // Serves on a thread of its own until the listener it returns is stopped.
    public static HttpListener Start(int port)
    {
        GameServer server = new GameServer();
        server.listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        server.listener.Start();
        new Thread(server.Serve) { IsBackground = true }.Start();
        return server.listener;
    }

    void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = listener.GetContext();
            }
            catch (HttpListenerException)
            {
                return;
            }
            NameValueCollection form = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
            object answer;
            switch (context.Request.Url.AbsolutePath)
            {
                case "/game/gate/pets/gate.php":
                    answer = Rank(form);
                    break;
                case "/game/anysdk/api/payment/check_order":
                    answer = CheckOrder(form);
                    break;
                default:
                    context.Response.StatusCode = 404;
                    answer = new { errno = "404", msg = "not found" };
                    break;
            }
            byte[] body = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(answer));
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    // Keeps the caller's nickname and best score; answers its rank and the top `rows`.
    object Rank(NameValueCollection form)
    {
        lock (players)
        {
            string uid = form["uid"];
            int score = int.Parse(form["score"] ?? "0");
            int index = players.FindIndex(p => p.Key == uid);
            if (index < 0)
            {
                players.Add(new KeyValuePair<string, (string, int)>(uid, (form["nickname"], score)));
            }
            else
            {
                players[index] = new KeyValuePair<string, (string, int)>(uid, (form["nickname"], Math.Max(score, players[index].Value.score)));
            }
            var ranked = players.OrderByDescending(p => p.Value.score).ToList();
            int rows = int.Parse(form["rows"] ?? "10");
            return new
            {
                rank = ranked.FindIndex(p => p.Key == uid) + 1,
                ranklist = ranked.Take(rows).Select((p, i) => new { rank = i + 1, nickname = p.Value.nickname, score = p.Value.score })
            };
        }
    }

    // The sign is the md5 of app_key + order_id + time. Billing here never takes money: unpaid.
    static object CheckOrder(NameValueCollection form)
    {
        string expected = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(form["app_key"] + form["order_id"] + form["time"])));
        if (!string.Equals(expected, form["sign"], StringComparison.OrdinalIgnoreCase))
        {
            return new { errno = "1", msg = "bad sign" };
        }
        return new { errno = "0", msg = "ok", data = new { order_id = form["order_id"], pay_status = "0" } };
    }
}
