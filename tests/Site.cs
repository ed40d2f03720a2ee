/*
 * Runs the program for the tests. Root is found by climbing from the test binaries to the folder
 * that holds start.sh; the constructor launches the program on a free port and waits until
 * test2.aspx answers; Dispose ends it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace DialogEditing.Tests
{
    // The program as the README starts it: start.sh on a free port, once for all tests.
    public sealed class Site : IDisposable
    {
        public static readonly string Root = FindRoot();
        readonly Process server;
        public readonly Uri Address;

        public Site()
        {
            // Port 0 lets the system pick a free port, and the listener is stopped at once so the
            // server can bind it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Address = new Uri("http://127.0.0.1:" + port + "/");
            var start = new ProcessStartInfo("bash", Path.Combine(Root, "start.sh")) { RedirectStandardOutput = true };
            start.Environment["PORT"] = port.ToString();
            server = Process.Start(start);
            using var client = new HttpClient();
            // 120 tries 500 ms apart give the server about a minute. Connection failures arrive as
            // AggregateException from Result and are retried.
            for (int i = 0; i < 120; i++)
            {
                try { if (client.GetAsync(Address + "test2.aspx").Result.IsSuccessStatusCode) return; }
                catch (AggregateException) { }
                Thread.Sleep(500);
            }
            throw new InvalidOperationException("start.sh did not answer on " + Address);
        }

        // A browser of its own: it keeps its session cookie.
        public HttpClient Browser()
        {
            return new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = Address };
        }

        static string FindRoot()
        {
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "start.sh")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        public void Dispose()
        {
            // Passing true kills the whole process tree, including what bash started.
            server.Kill(true);
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site> { }
}
