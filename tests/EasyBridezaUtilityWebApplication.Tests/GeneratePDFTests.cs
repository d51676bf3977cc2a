/*
 * Checks that GeneratePDF.aspx writes the PDF of a URL into the site's Pdf folder under the posted
 * file name, and that it refuses file names outside that folder, a missing file name, and local or
 * relative URLs.
 */
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace EasyBridezaUtilityWebApplication.Tests
{
    [Collection("site")]
    public class GeneratePDFTests
    {
        private readonly SiteFixture site;

        public GeneratePDFTests(SiteFixture site)
        {
            this.site = site;
        }

        [Fact]
        public void WritesAOnePageA4PdfIntoThePdfFolder()
        {
            string path = Path.Combine(SiteFixture.SiteRoot, "Pdf", "a.pdf");
            try
            {
                // A successful conversion answers an empty body.
                Assert.Equal("", site.Post("GeneratePDF.aspx", "urlToConvert", "http://example.com/", "fileName", "a.pdf").Content.ReadAsStringAsync().Result);
                string pdf = File.ReadAllText(path);
                Assert.StartsWith("%PDF-", pdf);
                // \b keeps "/Type /Pages" from matching, so this counts page objects alone:
                // exactly one.
                Assert.Single(Regex.Matches(pdf, "/Type /Page\\b"));
                // 595 by 842 points is an A4 page.
                Assert.Contains("/MediaBox [0 0 595 842]", pdf);
            }
            finally
            {
                // Removes the file even when an assertion fails, so the next run starts without
                // it.
                File.Delete(path);
            }
        }

        [Fact]
        public void RefusesAFileNameOutsideThePdfFolderOrNoneAndALocalOrRelativeUrl()
        {
            string body = site.Post("GeneratePDF.aspx", "urlToConvert", "http://example.com/", "fileName", "../x.pdf").Content.ReadAsStringAsync().Result;
            // A refused file name answers the message as the start of the body, and nothing is
            // written one folder up.
            Assert.StartsWith("The file name must refer to a file inside the Pdf folder.", body);
            Assert.False(File.Exists(Path.Combine(SiteFixture.SiteRoot, "x.pdf")));
            // Without a fileName the page fails with status 500.
            Assert.Equal(HttpStatusCode.InternalServerError, site.Post("GeneratePDF.aspx", "urlToConvert", "http://example.com/").StatusCode);
            // A local host and a relative path are both refused with the same message, and no
            // y.pdf appears.
            foreach (string url in new[] { "http://localhost/", "Pdf/a.pdf" })
            {
                body = site.Post("GeneratePDF.aspx", "urlToConvert", url, "fileName", "y.pdf").Content.ReadAsStringAsync().Result;
                Assert.StartsWith("The URL must be an http or https address outside the local network.", body);
                Assert.False(File.Exists(Path.Combine(SiteFixture.SiteRoot, "Pdf", "y.pdf")));
            }
        }
    }
}
