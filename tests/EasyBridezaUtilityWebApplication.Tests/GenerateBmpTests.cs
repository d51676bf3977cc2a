/*
 * Checks that GenerateBmp.aspx, given a text as a form field or in the query string, answers the
 * name of a .bmp file it wrote into the site root, and that the file holds a Data Matrix of the
 * zipped text. ReadBack decodes the code from the bitmap, maps its characters back to bytes,
 * inflates them as UTF-8 text and deletes the file. Each test class in the "site" collection uses
 * the same SiteFixture.
 */
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using Xunit;
using ZXing;

namespace EasyBridezaUtilityWebApplication.Tests
{
    [Collection("site")]
    public class GenerateBmpTests
    {
        private readonly SiteFixture site;

        public GenerateBmpTests(SiteFixture site)
        {
            this.site = site;
        }

        [Fact]
        public void WritesADataMatrixOfTheZippedTextAndAnswersItsName()
        {
            // The second text has letters outside ASCII, so it only comes back whole if the UTF-8
            // bytes survive zipping and the one-character-per-byte mapping.
            foreach (string text in new[] { "Hello, world", "Mireasă: Ștefan & Ioana" })
            {
                Assert.Equal(text, ReadBack(site.Post("GenerateBmp.aspx", "text", text).Content.ReadAsStringAsync().Result));
            }
        }

        [Fact]
        public void ReadsTheQueryStringAndRefusesAnEmptyText()
        {
            Assert.Equal("query", ReadBack(site.Get("GenerateBmp.aspx?text=query").Content.ReadAsStringAsync().Result));
            // An empty text makes the page fail with status 500 instead of writing a file.
            Assert.Equal(HttpStatusCode.InternalServerError, site.Post("GenerateBmp.aspx", "text", "").StatusCode);
        }

        private static string ReadBack(string fileName)
        {
            // 36 lowercase hex digits and hyphens is the form of a GUID, so each call writes a new
            // file.
            Assert.Matches("^[0-9a-f-]{36}\\.bmp$", fileName);
            string path = Path.Combine(SiteFixture.SiteRoot, fileName);
            try
            {
                Result result;
                using (var bitmap = new Bitmap(path))
                {
                    var reader = new BarcodeReader();
                    reader.Options.PureBarcode = true;
                    reader.Options.CharacterSet = "ISO-8859-1";
                    reader.Options.PossibleFormats = new[] { BarcodeFormat.DATA_MATRIX };
                    result = reader.Decode(bitmap);
                }
                using (var zip = new InflaterInputStream(new MemoryStream(Encoding.GetEncoding("ISO-8859-1").GetBytes(result.Text))))
                using (var text = new StreamReader(zip, Encoding.UTF8))
                {
                    return text.ReadToEnd();
                }
            }
            finally
            {
                // Runs even when decoding fails: Decode gives null when it finds no code, and
                // result.Text then throws, but the file is still removed.
                File.Delete(path);
            }
        }
    }
}
