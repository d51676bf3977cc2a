using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace EasyBridezaUtilityWebApplication.Tests
{
    // Runs the site through its own start script (nginx + Mono's FastCGI server) on a free loopback port.
    public sealed class SiteFixture : IDisposable
    {
        public static readonly string SiteRoot = Path.GetFullPath(Path.Combine(
            Path.GetDirectoryName(typeof(SiteFixture).Assembly.Location), "..", "..", "..", "..", "..", "001_EasyBridezaUtilityWebApplication", "src"));

        private readonly Process start;
        private readonly HttpClient http = new HttpClient();
        private readonly string baseUrl;

        public SiteFixture()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            baseUrl = "http://127.0.0.1:" + port + "/";
            start = Process.Start(new ProcessStartInfo("bash", "\"" + Path.Combine(SiteRoot, "..", "start.sh") + "\" " + port) { UseShellExecute = false });
            for (int i = 0; i < 120; i++)
            {
                try
                {
                    if (http.GetAsync(baseUrl + "GenerateCID.aspx?cnp=1").Result.StatusCode == HttpStatusCode.OK)
                    {
                        return;
                    }
                }
                catch (AggregateException)
                {
                }
                Thread.Sleep(500);
            }
            Dispose();
            throw new InvalidOperationException("The site did not start.");
        }

        public HttpResponseMessage Get(string pathAndQuery)
        {
            return http.GetAsync(baseUrl + pathAndQuery).Result;
        }

        public HttpResponseMessage Post(string page, params string[] nameValues)
        {
            var form = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                form.Add(new KeyValuePair<string, string>(nameValues[i], nameValues[i + 1]));
            }
            return http.PostAsync(baseUrl + page, new FormUrlEncodedContent(form)).Result;
        }

        public void Dispose()
        {
            Process.Start("kill", "-TERM " + start.Id).WaitForExit();
            start.WaitForExit(10000);
            http.Dispose();
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<SiteFixture>
    {
    }
}
