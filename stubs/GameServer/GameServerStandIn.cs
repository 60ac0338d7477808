// Stands in for the game's server (the gateway BuildInfo points the services at): an HttpListener on
// http://127.0.0.1:<port>/ answering each path the game's services call, from one in-memory player. The
// requests and answers are the game's own Thrift classes, binary-encoded with its ThriftSerializer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Lorrorio.GameServer
{
    public class GameServerStandIn : IDisposable
    {
        private readonly ServerContext _context;
        private readonly Router _router = new Router();
        private readonly List<string> _requestLog = new List<string>();
        private HttpListener _listener;
        private Task _listening;

        /// <summary>
        /// A server reading the game data from its default place (GameDataCatalog.DefaultPath), its
        /// draws seeded with 0.
        /// </summary>
        public GameServerStandIn()
            : this((string)null, 0)
        {
        }

        /// <summary>
        /// gameDataPath: the GameData.bytes to read (null: its default place); seed: the seed of the loot
        /// draws and the ids handed out, so a run repeats.
        /// </summary>
        public GameServerStandIn(string gameDataPath, int seed)
            : this(GameDataCatalog.Load(gameDataPath), seed)
        {
        }

        public GameServerStandIn(GameDataCatalog data, int seed)
        {
            var billing = new BillingLedger();
            billing.Listen();
            _context = new ServerContext(data, new PlayerState(), new ServerClock(), new ServerSettings(data.FirstCrewIds), billing, new Random(seed));

            new AccountEndpoints(_context).Register(_router);
            new StoreEndpoints(_context).Register(_router);
            new UpgradeEndpoints(_context).Register(_router);
            new RewardEndpoints(_context).Register(_router);
            new PurchaseEndpoints(_context).Register(_router);
            new SocialEndpoints(_context).Register(_router);
            new EncounterEndpoints(_context).Register(_router);
        }

        /// <summary>
        /// The player. Take State.SyncRoot to read it while the server runs.
        /// </summary>
        public PlayerState State
        {
            get { return _context.State; }
        }

        public ServerClock Clock
        {
            get { return _context.Clock; }
        }

        public ServerSettings Settings
        {
            get { return _context.Settings; }
        }

        /// <summary>
        /// One line per request answered so far: "METHOD /path status".
        /// </summary>
        public IList<string> RequestLog
        {
            get
            {
                lock (_requestLog)
                {
                    return _requestLog.ToList();
                }
            }
        }

        public int Port { get; private set; }

        /// <summary>
        /// Starts answering on http://127.0.0.1:port/; port 0 takes a free one (read it from Port).
        /// </summary>
        public void Start(int port)
        {
            if (_listener != null)
            {
                throw new InvalidOperationException("The server stand-in is running already.");
            }

            Port = port == 0 ? FreePort() : port;
            var listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", Port));
            listener.Start();
            _listener = listener;
            _listening = Task.Run(() => Listen(listener));
        }

        /// <summary>
        /// Stops answering; the player stays as it is, for a later Start.
        /// </summary>
        public void Stop()
        {
            HttpListener listener = _listener;
            if (listener == null)
            {
                return;
            }

            _listener = null;
            listener.Close();
            try
            {
                _listening.Wait(TimeSpan.FromSeconds(5));
            }
            catch (AggregateException)
            {
                // The loop ends on the listener's closing; how it ends does not matter.
            }
            _listening = null;
        }

        public void Dispose()
        {
            Stop();
            _context.Billing.Dispose();
        }

        /// <summary>
        /// Answers a request without the network, as the listener would; for tests.
        /// </summary>
        public ServerResponse Handle(ServerRequest request)
        {
            ServerResponse response;
            lock (_context.State.SyncRoot)
            {
                string token = _context.State.Account == null ? null : _context.State.Account.Token;
                try
                {
                    _context.UpdateEnergy();
                    response = _router.Dispatch(request, token);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(string.Format("[GameServerStandIn] {0} {1} failed: {2}", request.Method, request.Path, e));
                    response = ServerResponse.Status(ServerResponse.StatusServerError);
                }
            }

            lock (_requestLog)
            {
                _requestLog.Add(string.Format("{0} {1} {2}", request.Method, request.Path, response.StatusCode));
            }

            return response;
        }

        private async Task Listen(HttpListener listener)
        {
            while (listener.IsListening)
            {
                HttpListenerContext exchange;
                try
                {
                    exchange = await listener.GetContextAsync().ConfigureAwait(false);
                }
                catch (Exception)
                {
                    // Closed by Stop.
                    return;
                }

                _ = Task.Run(() => Answer(exchange));
            }
        }

        private void Answer(HttpListenerContext exchange)
        {
            try
            {
                HttpListenerRequest httpRequest = exchange.Request;
                byte[] body;
                using (var buffer = new MemoryStream())
                {
                    httpRequest.InputStream.CopyTo(buffer);
                    body = buffer.ToArray();
                }

                var query = new Dictionary<string, string>();
                foreach (string key in httpRequest.QueryString.AllKeys.Where(key => key != null))
                {
                    query[key] = httpRequest.QueryString[key];
                }

                var request = new ServerRequest(httpRequest.HttpMethod, httpRequest.Url.AbsolutePath, query,
                    httpRequest.Headers["Authorization"], body);
                ServerResponse response = Handle(request);

                exchange.Response.StatusCode = response.StatusCode;
                exchange.Response.ContentType = "application/x-thrift";
                exchange.Response.ContentLength64 = response.Body.Length;
                exchange.Response.OutputStream.Write(response.Body, 0, response.Body.Length);
                exchange.Response.Close();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("[GameServerStandIn] A request could not be answered: " + e.Message);
                try
                {
                    exchange.Response.Abort();
                }
                catch (Exception)
                {
                    // Already gone.
                }
            }
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
