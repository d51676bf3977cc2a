namespace EasyBridezaUtilityWebApplication
{
    using System;
    using System.IO;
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
                if (!pdfFolder.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
                {
                    pdfFolder += Path.DirectorySeparatorChar;
                }

                string pdfPath = Path.GetFullPath(Path.Combine(pdfFolder, fileName));
                if (!pdfPath.StartsWith(pdfFolder, StringComparison.OrdinalIgnoreCase) || pdfPath.Length == pdfFolder.Length)
                {
                    throw new ArgumentException("The file name must refer to a file inside the Pdf folder.", "fileName");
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
                    Winnovative.HtmlToPdfElement htmlToPdfElement = new Winnovative.HtmlToPdfElement(urlToConvert);
                    htmlToPdfElement.ConversionDelay = 2;

                    // add the HTML element to the PDF page
                    page.AddElement(htmlToPdfElement);

                    // save the PDF document to a memory buffer and write it to disk
                    byte[] outPdfBuffer = document.Save();

                    File.WriteAllBytes(pdfPath, outPdfBuffer);
                }
                finally
                {

                    document.Close();
                }

                Response.Write(result);
            }
            catch (Exception ex)
            {
                Response.Write(string.Format("{0} {1}", ex.Message, ex.StackTrace));
            }
        }
    }
}
