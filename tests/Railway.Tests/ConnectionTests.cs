/*
 * Starts an HttpListener on a free loopback port for each test instance and answers every request
 * on its own task with the text "method path body". Paths beginning with /missing get status 404,
 * and /slow is answered after three seconds. The tests call HttpConnection, the
 * SYMEDOR.Connection.Obsolete classes and Common.DataAccess against this listener, so each
 * expected content is the echo of what that client sent. Dispose closes the listener, and that
 * ends the accept loop.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using SYMEDOR.Connection;
using SYMEDOR.Connection.Obsolete;
using Xunit;

namespace Railway.Tests
{
    /// <summary>
    /// The HTTP clients against an HttpListener on loopback that echoes method, path and body;
    /// Common.DataAccess calls that get a failed reply that is not JSON.
    /// </summary>
    [Collection("Network")]
    public class ConnectionTests : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly string url;

        public ConnectionTests()
        {
            // The trailing slash lets a test append a bare name such as "a" and get the path /a.
            url = "http://127.0.0.1:" + FreePort() + "/";
            listener.Prefixes.Add(url);
            listener.Start();
            // Serve is not awaited, so the constructor returns at once while requests keep being
            // accepted until Dispose closes the listener.
            Task.Run(Serve);
        }

        async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                // GetContextAsync throws once the listener is closed, and that ends the loop.
                try { ctx = await listener.GetContextAsync(); } catch { return; }
                // Each request runs on its own task, so a /slow request does not hold up the next
                // accept.
                _ = Task.Run(async () =>
                {
                    try
                    {
                        var req = ctx.Request;
                        // The body is read in full before the reply is written. A GET sends no
                        // body, so its echo ends in a bare space, as in "GET /a ".
                        string body = new StreamReader(req.InputStream).ReadToEnd();
                        // Three seconds outlasts the 300 ms timeout used in
                        // RequestOutlivingItsTimeoutThrowsTimeout.
                        if (req.Url.AbsolutePath == "/slow") await Task.Delay(3000);
                        // StartsWith also matches the /missing/api/... paths that the DataAccess
                        // test produces.
                        ctx.Response.StatusCode = req.Url.AbsolutePath.StartsWith("/missing") ? 404 : 200;
                        byte[] bytes = Encoding.UTF8.GetBytes(req.HttpMethod + " " + req.Url.AbsolutePath + " " + body);
                        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        ctx.Response.Close();
                    }
                    catch { }
                });
            }
        }

        public void Dispose() => listener.Close();

        internal static int FreePort()
        {
            // Port 0 asks the system for any free port. The listener is stopped right after, so
            // that HttpListener can bind the number it reported.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public async Task GetAndPostWithBodySucceed()
        {
            var get = await HttpConnection.GetDataAsync(url + "a", TimeSpan.FromSeconds(5));
            Assert.True(get.Success);
            Assert.Equal("GET /a ", get.Content);

            var post = await HttpConnection.PostDataAsync(url + "b", "{\"x\":1}", TimeSpan.FromSeconds(5), CancellationToken.None);
            Assert.True(post.Success);
            Assert.Equal("POST /b {\"x\":1}", post.Content);
        }

        [Fact]
        public async Task NonSuccessStatusKeepsServerBody()
        {
            // A 404 still carries the echoed body in Content, while Success is false.
            var r = await HttpConnection.GetDataAsync(url + "missing", TimeSpan.FromSeconds(5));
            Assert.False(r.Success);
            Assert.Equal(HttpStatusCode.NotFound, r.StatusCode);
            Assert.Equal("GET /missing ", r.Content);
        }

        [Fact]
        public async Task DataAccessTakesAPlainTextErrorAsItsMessage()
        {
            // The data access classes append their API path to the host, so every request lands
            // under /missing and gets a 404 with a plain-text body.
            string host = url + "missing";
            var stations = await Common.DataAccess.StationApiDataAccess.GetAllAsync(Common.Enums.StationGetType.All, host, CancellationToken.None);
            Assert.Equal("GET /missing/api/Stations/GetAll ", stations.Message);
            Assert.Equal("GET /missing/api/User/GetAll ", (await Common.DataAccess.UserApiDataAccess.GetAllAsync(host, CancellationToken.None)).Message);
            // DeleteAsync returns a string rather than a result object, here the echoed body.
            Assert.Equal("GET /missing/api/Stations/Delete ", await Common.DataAccess.StationApiDataAccess.DeleteAsync(5, host, CancellationToken.None));
        }

        [Fact]
        public async Task RequestOutlivingItsTimeoutThrowsTimeout()
        {
            await Assert.ThrowsAsync<TimeoutException>(
                () => HttpConnection.GetDataAsync(url + "slow", TimeSpan.FromMilliseconds(300)));
        }

        [Fact]
        public async Task ObsoleteConnections()
        {
            // This is a fresh port with nothing listening on it: RequestAndResponse gives an empty
            // string instead of throwing.
            Assert.Equal("", Connection.RequestAndResponse("http://127.0.0.1:" + FreePort() + "/"));
            Assert.Equal("GET /c ", await Connection2.GetDataAsync(url + "c", CancellationToken.None));
        }
    }
}
