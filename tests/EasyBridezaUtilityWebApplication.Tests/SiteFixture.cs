/*
 * Starts the site for xUnit tests as a child bash process on a loopback port, polls until a page
 * answers OK, and offers blocking GET and form POST helpers. The derived fixture first copies the
 * site and start script to a temporary folder and rewrites one Web.config value, then deletes that
 * folder after shutdown. SiteCollection shares one SiteFixture across tests in the "site"
 * collection.
 */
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
    public class SiteFixture : IDisposable
    {
        /// <summary>
        /// Climbs five folders up from the test assembly's folder, then down into the site's src
        /// folder.
        /// </summary>
        public static readonly string SiteRoot = Path.GetFullPath(Path.Combine(
            Path.GetDirectoryName(typeof(SiteFixture).Assembly.Location), "..", "..", "..", "..", "..", "001_EasyBridezaUtilityWebApplication", "src"));

        private readonly Process start;
        private readonly HttpClient http = new HttpClient();
        private readonly string baseUrl;
        protected readonly string Root;

        public SiteFixture()
            : this(SiteRoot)
        {
        }

        // Starts the site of another root, a copy of src/ beside a copy of start.sh.
        protected SiteFixture(string root)
        {
            Root = root;
            // Port 0 makes the OS choose a free port; the listener is stopped so the start script
            // can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            baseUrl = "http://127.0.0.1:" + port + "/";
            // start.sh is taken from the folder above root and gets the port as its only argument.
            start = Process.Start(new ProcessStartInfo("bash", "\"" + Path.Combine(root, "..", "start.sh") + "\" " + port) { UseShellExecute = false });
            // Up to 120 tries, 500 ms apart: at least a minute of sleeping before giving up.
            for (int i = 0; i < 120; i++)
            {
                try
                {
                    // Failed connections surface from .Result as AggregateException and are
                    // ignored; a non-OK status also retries.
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
            // Stops the script before throwing, since the caller gets no instance to dispose.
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
            // nameValues alternates names and values, so ("a", "1", "b", "2") posts a=1&b=2; an
            // odd count throws on the last name.
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                form.Add(new KeyValuePair<string, string>(nameValues[i], nameValues[i + 1]));
            }
            return http.PostAsync(baseUrl + page, new FormUrlEncodedContent(form)).Result;
        }

        public virtual void Dispose()
        {
            // Sends SIGTERM to the bash process, then waits up to 10 seconds for it to exit.
            Process.Start("kill", "-TERM " + start.Id).WaitForExit();
            start.WaitForExit(10000);
            http.Dispose();
        }
    }

    // The site copied to a temporary folder, its Web.config setting CidKey to another secret.
    public sealed class OtherCidKeySiteFixture : SiteFixture
    {
        public OtherCidKeySiteFixture()
            : base(CopySite())
        {
        }

        private static string CopySite()
        {
            string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            foreach (string file in Directory.GetFiles(SiteRoot, "*", SearchOption.AllDirectories))
            {
                // Removes SiteRoot and its separator to get the relative path, then places it
                // under copy/src.
                string target = Path.Combine(copy, "src", file.Substring(SiteRoot.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            File.Copy(Path.Combine(SiteRoot, "..", "start.sh"), Path.Combine(copy, "start.sh"));
            string config = Path.Combine(copy, "src", "Web.config");
            File.WriteAllText(config, File.ReadAllText(config).Replace("value=\"CID\"", "value=\"another secret\""));
            return Path.Combine(copy, "src");
        }

        public override void Dispose()
        {
            base.Dispose();
            // Root's parent is the temporary folder from CopySite, deleted only after the site has
            // been stopped.
            Directory.Delete(Path.Combine(Root, ".."), true);
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<SiteFixture>
    {
    }
}
