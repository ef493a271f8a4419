// Stand-in for the servers behind the libraries (user service, event-stream and crash collectors,
// messaging node, e-payments, reward server) and for the lobby and game server (GameServer.cs): one small
// HTTP/WebSocket server on this machine that answers from what it is sent and keeps it. It listens where the
// setting LANTAVEX_SERVER_URL points (this machine, http://127.0.0.1:18080/ by default); the game's settings
// point the libraries and the APIs at the same address. `dotnet run --project stubs/Servers/Host` starts it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Servers
{
    public class RecordedRequest
    {
        public string Method { get; set; }
        public string Path { get; set; }
        public string Query { get; set; }
        public string Body { get; set; }
        public JToken Answer { get; set; }
    }

    public partial class StandInServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly CancellationTokenSource _stop = new CancellationTokenSource();
        private readonly ConcurrentDictionary<string, JObject> _sessions = new ConcurrentDictionary<string, JObject>();
        private readonly ConcurrentDictionary<string, (WebSocket Socket, string Destination)> _subscribers = new ConcurrentDictionary<string, (WebSocket, string)>();
        private readonly ConcurrentQueue<RecordedRequest> _requests = new ConcurrentQueue<RecordedRequest>();
        private readonly ConcurrentQueue<JToken> _events = new ConcurrentQueue<JToken>();
        private readonly ConcurrentQueue<string> _crashReports = new ConcurrentQueue<string>();
        private readonly ConcurrentQueue<string> _acks = new ConcurrentQueue<string>();
        private readonly ConcurrentDictionary<long, string> _transactions = new ConcurrentDictionary<long, string>();
        private JObject _lastSession;
        private long _nextTicket;
        private long _nextMessage;

        // The setting that names where the servers answer: a URL on this machine.
        public const string UrlSetting = "LANTAVEX_SERVER_URL";
        public const string DefaultUrl = "http://127.0.0.1:18080/";

        public StandInServer(int port = 18080) : this($"http://127.0.0.1:{port}/")
        {
        }

        public StandInServer(string baseUrl)
        {
            var uri = new Uri(baseUrl.EndsWith("/") ? baseUrl : baseUrl + "/");
            Host = uri.Host;
            Port = uri.Port;
            _listener.Prefixes.Add(BaseUrl);
        }

        // The address that the setting names (LANTAVEX_SERVER_URL), else this machine's loopback.
        public static string SettingUrl
        {
            get
            {
                var url = Environment.GetEnvironmentVariable(UrlSetting);
                return string.IsNullOrWhiteSpace(url) ? DefaultUrl : url;
            }
        }

        // Starts the servers where the setting points.
        public static StandInServer StartFromSettings() => new StandInServer(SettingUrl).Start();

        public string Host { get; }
        public int Port { get; }
        public string BaseUrl => $"http://{Host}:{Port}/";
        public IReadOnlyList<RecordedRequest> Requests => _requests.ToList();
        public IReadOnlyList<JToken> CollectedEvents => _events.ToList();
        public IReadOnlyList<string> CrashReports => _crashReports.ToList();
        public IReadOnlyList<string> AcknowledgedMessages => _acks.ToList();

        public StandInServer Start()
        {
            _listener.Start();
            Task.Run(AcceptLoop);
            return this;
        }

        // Sends a message envelope {id, type, payload} to every subscriber of the destination.
        public async Task<int> PublishAsync(string destination, string type, object payload)
        {
            var id = "m" + Interlocked.Increment(ref _nextMessage);
            var body = JsonConvert.SerializeObject(new { id, type, payload });
            // Every MESSAGE frame carries subscription:sub-0 whatever id the client gave in its
            // SUBSCRIBE, unlike STOMP 1.2, where a MESSAGE's subscription header carries the id of
            // the SUBSCRIBE it answers.
            var frame = $"MESSAGE\ndestination:{destination}\nmessage-id:{id}\nack:{id}\nsubscription:sub-0\n\n{body}\0";
            var sent = 0;
            foreach (var subscriber in _subscribers.Values.Where(s => s.Destination == destination && s.Socket.State == WebSocketState.Open))
            {
                await SendText(subscriber.Socket, frame).ConfigureAwait(false);
                sent++;
            }

            return sent;
        }

        private async Task AcceptLoop()
        {
            while (!_stop.IsCancellationRequested)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync().ConfigureAwait(false);
                }
                catch (Exception)
                {
                    return;
                }

                _ = Task.Run(() => Handle(context));
            }
        }

        private async Task Handle(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath.TrimEnd('/');
            try
            {
                if (context.Request.IsWebSocketRequest)
                {
                    await HandleStomp(context).ConfigureAwait(false);
                    return;
                }

                string body;
                // A body sent gzip-compressed (the native crash sender's) is read unpacked.
                var input = string.Equals(context.Request.Headers["Content-Encoding"], "gzip", StringComparison.OrdinalIgnoreCase)
                    ? new System.IO.Compression.GZipStream(context.Request.InputStream, System.IO.Compression.CompressionMode.Decompress)
                    : context.Request.InputStream;
                using (var reader = new StreamReader(input, Encoding.UTF8))
                {
                    body = await reader.ReadToEndAsync().ConfigureAwait(false);
                }

                var recorded = new RecordedRequest { Method = context.Request.HttpMethod, Path = path, Query = context.Request.Url.Query, Body = body };
                _requests.Enqueue(recorded);
                var (status, answer) = Answer(path, context.Request, body);
                recorded.Answer = answer;
                var bytes = Encoding.UTF8.GetBytes(answer?.ToString(Formatting.None) ?? string.Empty);
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                await context.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length).ConfigureAwait(false);
                context.Response.Close();
            }
            catch (Exception e)
            {
                try
                {
                    context.Response.StatusCode = 500;
                    var bytes = Encoding.UTF8.GetBytes(new JObject { ["errorCode"] = "500", ["errorDescription"] = e.Message }.ToString());
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        private (int, JToken) Answer(string path, HttpListenerRequest request, string body)
        {
            var json = ParseJson(body);
            var sessionToken = request.Headers["sessionToken"];
            if (path.EndsWith("/user-service/login"))
            {
                var userId = UserIdOf((string)json["credentialType"], (string)json["token"]);
                var session = new JObject { ["sessionToken"] = Guid.NewGuid().ToString("N"), ["sessionId"] = Guid.NewGuid().ToString("N"), ["userId"] = userId, ["credentialType"] = json["credentialType"] };
                _sessions[(string)session["sessionToken"]] = session;
                _lastSession = session;
                return (200, new JObject { ["result"] = session });
            }

            // The user service's token for the billing (getSessionToken.do): the signed-in session's ids, base64 JSON
            // and a signature, as the store's SDK reads it.
            if (path.EndsWith("/getSessionToken.do"))
            {
                var signedIn = _lastSession;
                if (signedIn == null)
                {
                    return (200, new JObject { ["service"] = new JObject { ["statusCode"] = 10114 } });
                }

                var ids = new JObject { ["sessionId"] = signedIn["sessionId"], ["userId"] = signedIn["userId"] }.ToString(Formatting.None);
                var authToken = Convert.ToBase64String(Encoding.UTF8.GetBytes(ids)) + "_" + signedIn["sessionToken"];
                return (200, new JObject { ["result"] = new JObject { ["authToken"] = authToken }, ["service"] = new JObject { ["statusCode"] = 0 } });
            }

            if (path.Contains("/user-service/"))
            {
                if (sessionToken == null || !_sessions.TryGetValue(sessionToken, out var session))
                {
                    return (200, new JObject { ["errorCode"] = "10114", ["errorDescription"] = "Session is not valid" });
                }

                if (path.EndsWith("/user/info"))
                {
                    return (200, new JObject
                    {
                        ["result"] = new JObject { ["userId"] = session["userId"], ["sessionId"] = session["sessionId"], ["activeCredentialTypes"] = new JArray(session["credentialType"]) }
                    });
                }

                if (path.EndsWith("/connect/evaluate"))
                {
                    var other = UserIdOf((string)json["credentialType"], (string)json["token"]);
                    return (200, new JObject { ["result"] = new JObject { ["ConnectAvailable"] = other != (string)session["userId"], ["ConnectedUserId"] = other } });
                }

                if (path.EndsWith("/connect"))
                {
                    return (200, new JObject { ["result"] = new JObject() });
                }
            }

            if (path.EndsWith("/events"))
            {
                foreach (var item in json is JArray array ? (IEnumerable<JToken>)array : new[] { json })
                {
                    _events.Enqueue(item);
                }

                return (200, new JObject { ["received"] = json is JArray a ? a.Count : 1 });
            }

            // Crash reports: the crash collector's, and AppCenter's log upload (POST /logs).
            if (path.Contains("/crash") || path.EndsWith("/logs"))
            {
                _crashReports.Enqueue(body);
                return (200, new JObject { ["id"] = Guid.NewGuid().ToString("N") });
            }

            if (path.EndsWith("/messaging/match"))
            {
                var user = request.Headers["userId"] ?? request.Headers["sessionId"] ?? "anonymous";
                return (200, new JObject { ["address"] = $"ws://{Host}:{Port}/messaging/node", ["token"] = Guid.NewGuid().ToString("N"), ["destination"] = "/user/" + user });
            }

            if (path.EndsWith("/messaging/node/auth"))
            {
                return (200, new JObject { ["token"] = (string)json["token"] });
            }

            if (path.EndsWith("/epayments/auth"))
            {
                return (200, new JObject { ["token"] = (string)json["sessionToken"] });
            }

            if (path.EndsWith("/epayments/transaction/create"))
            {
                var ticket = Interlocked.Increment(ref _nextTicket);
                _transactions[ticket] = "CREATED";
                return (200, new JObject { ["TransactionTicket"] = ticket, ["Status"] = "CREATED" });
            }

            if (path.EndsWith("/epayments/transaction/update"))
            {
                var ticket = (long?)json["transactionTicket"] ?? 0;
                // A purchase is only completed for a store receipt that the store verifies; there is no store here.
                var status = (string)json["status"] == "CANCELED" ? "CANCELED" : "FAILED";
                if (_transactions.ContainsKey(ticket)) _transactions[ticket] = status;
                return (200, new JObject { ["TransactionTicket"] = ticket, ["Status"] = status });
            }

            // The reward server's status (OneReward asks with its appKey); a lobby RPC named status is the lobby's.
            if (path.EndsWith("/status") && request.QueryString["appKey"] != null)
            {
                var userId = request.QueryString["userId"];
                return (200, new JObject
                {
                    ["status"] = new JObject { ["StatusId"] = 0, ["StatusPoints"] = 0, ["TrAccountId"] = userId, ["TrEnabled"] = !string.IsNullOrEmpty(userId) },
                    ["appRewards"] = new JObject { ["LevelUpStatusPoints"] = 1000 },
                    ["exchangeRate"] = new JObject { ["StatusPointsPerUnit"] = 1, ["RewardCreditsPerUnit"] = 1 }
                });
            }

            // The segmentation server's evaluation (public/evaluation/v3): of the features asked, those on for the player (FeaturesOn,
            // which a test sets, or the host from the setting LANTAVEX_FEATURES_ON; none by default), and the segments sent.
            if (path.EndsWith("/public/evaluation/v3"))
            {
                var asked = (json["featureIds"] as JArray)?.Select(id => (string)id) ?? Enumerable.Empty<string>();
                return (200, new JObject
                {
                    ["FeatureIds"] = new JArray(asked.Where(FeaturesOn.Contains)),
                    ["SegmentIds"] = json["segmentIds"] ?? new JArray(),
                    ["service"] = new JObject { ["errorCode"] = 0, ["code"] = 0, ["statusCode"] = 0 }
                });
            }

            return AnswerGame(path, request, body);
        }

        // The ids of the features that the segmentation server tells on for the player.
        public HashSet<string> FeaturesOn { get; } = new HashSet<string>();

        // STOMP over WebSocket: CONNECT -> CONNECTED, SUBSCRIBE is kept, ACK is recorded, DISCONNECT closes.
        private async Task HandleStomp(HttpListenerContext context)
        {
            var socket = (await context.AcceptWebSocketAsync(null).ConfigureAwait(false)).WebSocket;
            var key = Guid.NewGuid().ToString("N");
            var buffer = new byte[8192];
            try
            {
                while (socket.State == WebSocketState.Open && !_stop.IsCancellationRequested)
                {
                    var text = new StringBuilder();
                    WebSocketReceiveResult result;
                    do
                    {
                        result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), _stop.Token).ConfigureAwait(false);
                        if (result.MessageType == WebSocketMessageType.Close) return;
                        text.Append(Encoding.UTF8.GetString(buffer, 0, result.Count));
                    }
                    while (!result.EndOfMessage);

                    var lines = text.ToString().TrimStart('\n', '\r').Split('\n');
                    // Header values are kept as sent, without the STOMP 1.2 unescaping of \c, \n,
                    // \r and \\ in frame headers; as in STOMP 1.2, the first of repeated headers
                    // is the one used.
                    var headers = lines.Skip(1).TakeWhile(l => l.Length > 0).Select(l => l.Split(new[] { ':' }, 2)).Where(p => p.Length == 2)
                        .GroupBy(p => p[0]).ToDictionary(g => g.Key, g => g.First()[1].TrimEnd('\0', '\r'));
                    switch (lines[0].Trim())
                    {
                        case "CONNECT":
                        case "STOMP":
                            // Any CONNECT or STOMP frame is answered at once with version 1.2,
                            // with no check of the accept-version, host or login headers;
                            // heart-beat 0,0 means, under STOMP 1.2, that neither side sends
                            // heart-beats.
                            await SendText(socket, "CONNECTED\nversion:1.2\nheart-beat:0,0\n\n\0").ConfigureAwait(false);
                            break;
                        case "SUBSCRIBE":
                            // Each connection holds a single subscription under its own key, so a
                            // later SUBSCRIBE on the same socket replaces the earlier destination,
                            // where STOMP lets one connection hold several; UNSUBSCRIBE, SEND,
                            // NACK, BEGIN, COMMIT and ABORT match no case and are ignored, where a
                            // STOMP server acts on them.
                            _subscribers[key] = (socket, headers.TryGetValue("destination", out var d) ? d : null);
                            break;
                        case "ACK":
                            // An ACK is only recorded by its id and is not matched to a message
                            // sent; no frame here gets a RECEIPT, though STOMP 1.2 has the server
                            // answer a receipt header on any client frame with a RECEIPT frame.
                            _acks.Enqueue(headers.TryGetValue("id", out var id) ? id : null);
                            break;
                        case "DISCONNECT":
                            // DISCONNECT closes the socket at once, whereas a STOMP 1.2 server
                            // first answers a DISCONNECT that carries a receipt header with a
                            // RECEIPT frame.
                            await socket.CloseAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None).ConfigureAwait(false);
                            return;
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                _subscribers.TryRemove(key, out _);
            }
        }

        private static Task SendText(WebSocket socket, string text) =>
            socket.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(text)), WebSocketMessageType.Text, true, CancellationToken.None);

        private static JToken ParseJson(string body)
        {
            try
            {
                return string.IsNullOrWhiteSpace(body) ? new JObject() : JToken.Parse(body);
            }
            catch (JsonException)
            {
                return new JObject { ["raw"] = body };
            }
        }

        // The same credential always gives the same user id.
        private static string UserIdOf(string credentialType, string token)
        {
            using (var sha = SHA256.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(credentialType + ":" + token));
                return (BitConverter.ToUInt32(hash, 0) % 900000000 + 100000000).ToString();
            }
        }

        public void Dispose()
        {
            _stop.Cancel();
            _listener.Close();
        }
    }
}
