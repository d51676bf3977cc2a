/*
 * Renders a web page into an A4 portrait PDF with no margins and saves it under the site's Pdf
 * folder. Page_Load reads urlToConvert and fileName, with the form field taking priority over the
 * query string. It rejects a path outside the folder and a URL whose host IsLocalNetworkHost
 * flags, then builds the document and writes its bytes to disk. A missing parameter throws, and
 * any later failure is written to the response.
 */
namespace EasyBridezaUtilityWebApplication
{
    using System;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Web.UI;

    public class GeneratePDF : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string urlToConvert = string.Empty;
            if (Request.Form["urlToConvert"] != null)
            {
                urlToConvert = Request.Form["urlToConvert"].ToString();
            }
            if (string.IsNullOrEmpty(urlToConvert) && Request.QueryString["urlToConvert"] != null)
            {
                urlToConvert = Request.QueryString["urlToConvert"].ToString();
            }

            string fileName = string.Empty;
            if (Request.Form["fileName"] != null)
            {
                fileName = Request.Form["fileName"].ToString();
            }
            if (string.IsNullOrEmpty(fileName) && Request.QueryString["fileName"] != null)
            {
                fileName = Request.QueryString["fileName"].ToString();
            }

            string result = string.Empty;

            // These checks sit outside the try block, so a missing parameter raises an exception
            // instead of being reported in the response.
            if (string.IsNullOrEmpty(urlToConvert))
            {
                throw new ArgumentNullException("urlToConvert");
            }

            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            try
            {
                string pdfFolder = Path.GetFullPath(System.Web.HttpContext.Current.Server.MapPath("~/Pdf/"));
                // The trailing separator makes the prefix test match whole folder names, so a
                // sibling folder such as Pdf2 cannot pass it.
                if (!pdfFolder.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
                {
                    pdfFolder += Path.DirectorySeparatorChar;
                }

                string pdfPath = Path.GetFullPath(Path.Combine(pdfFolder, fileName));
                // GetFullPath collapses .. segments first, so a fileName that climbs out of the
                // folder or is rooted fails StartsWith, and an equal length means the name
                // resolved to the folder itself.
                if (!pdfPath.StartsWith(pdfFolder, StringComparison.OrdinalIgnoreCase) || pdfPath.Length == pdfFolder.Length)
                {
                    throw new ArgumentException("The file name must refer to a file inside the Pdf folder.", "fileName");
                }

                Uri url;
                // DnsSafeHost drops IPv6 brackets, so the host can be resolved.
                if (!Uri.TryCreate(urlToConvert, UriKind.Absolute, out url) || (url.Scheme != Uri.UriSchemeHttp && url.Scheme != Uri.UriSchemeHttps) || IsLocalNetworkHost(url.DnsSafeHost))
                {
                    throw new ArgumentException("The URL must be an http or https address outside the local network.", "urlToConvert");
                }

                Winnovative.Document document = null;

                // create a new document
                document = new Winnovative.Document();

                // set the license key
                document.LicenseKey = "YOUR_LICENSE_KEY";

                // set the page size
                Winnovative.PdfPageSize pageSize = Winnovative.PdfPageSize.A4;

                // set the page orientation
                Winnovative.PdfPageOrientation pageOrientation = Winnovative.PdfPageOrientation.Portrait;

                // set the page margins
                Winnovative.Margins margins = new Winnovative.Margins(0, 0, 0, 0);

                // add a PDF page to document
                Winnovative.PdfPage page = document.AddPage(pageSize, margins, pageOrientation);

                try
                {
                    // create an HTML to PDF element for the given URL
                    Winnovative.HtmlToPdfElement htmlToPdfElement = new Winnovative.HtmlToPdfElement(url.AbsoluteUri);
                    htmlToPdfElement.ConversionDelay = 2;

                    // add the HTML element to the PDF page
                    page.AddElement(htmlToPdfElement);

                    // save the PDF document to a memory buffer and write it to disk
                    byte[] outPdfBuffer = document.Save();

                    // The file is written only after Save returns the complete buffer, and an
                    // existing file of the same name is overwritten.
                    File.WriteAllBytes(pdfPath, outPdfBuffer);
                }
                finally
                {

                    // Close runs whether or not conversion succeeds, before the outer catch
                    // reports any error.
                    document.Close();
                }

                Response.Write(result);
            }
            catch (Exception ex)
            {
                Response.Write(string.Format("{0} {1}", ex.Message, ex.StackTrace));
            }
        }

        // True when the host names this machine or a private, link-local or unspecified address. A name that does
        // not resolve here cannot be fetched by the renderer either.
        private static bool IsLocalNetworkHost(string host)
        {
            IPAddress[] addresses;
            try
            {
                // Every address the name maps to is checked, so a public-looking name that points
                // inward is still caught.
                addresses = Dns.GetHostAddresses(host);
            }
            catch (SocketException)
            {
                return false;
            }

            foreach (IPAddress address in addresses)
            {
                // Unwrapping ::ffff:a.b.c.d lets the IPv4 ranges apply to mapped addresses.
                IPAddress ip = address.IsIPv4MappedToIPv6 ? address.MapToIPv4() : address;
                byte[] b = ip.GetAddressBytes();
                // The byte tests cover fc00::/7 and IPv4 0/8, 10/8, 172.16/12, 192.168/16 and
                // 169.254/16. For example, 31 & 0xF0 is 16, so 172.31.x.x matches, while 172.32
                // gives 32 and does not.
                if (IPAddress.IsLoopback(ip) || ip.IsIPv6LinkLocal || ip.IsIPv6SiteLocal || ip.Equals(IPAddress.IPv6Any) || (b.Length == 16 && (b[0] & 0xFE) == 0xFC)
                    || (b.Length == 4 && (b[0] == 0 || b[0] == 10 || (b[0] == 172 && (b[1] & 0xF0) == 16) || (b[0] == 192 && b[1] == 168) || (b[0] == 169 && b[1] == 254))))
                {
                    return true;
                }
            }

            // This is reached when no resolved address matched any range.
            return false;
        }
    }
}
