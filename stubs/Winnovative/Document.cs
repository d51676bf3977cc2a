// Plain stand-in for the Winnovative HTML-to-PDF renderer (commercial; not served by any registry): it fetches and
// renders nothing. Save writes a valid PDF with one page per AddPage, at its size, showing the URL of each element
// added as text. The licence key is kept and checks nothing.
namespace Winnovative
{
    using System.Collections.Generic;
    using System.Text;

    public enum PdfPageOrientation
    {
        Portrait
    }

    public class PdfPageSize
    {
        public static readonly PdfPageSize A4 = new PdfPageSize(595, 842);

        internal readonly int Width;
        internal readonly int Height;

        private PdfPageSize(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }

    public class Margins
    {
        /// <summary>
        /// The margins are dropped in this stub, unlike Winnovative, which keeps them and insets
        /// the page content by them.
        /// </summary>
        public Margins(float left, float right, float top, float bottom)
        {
        }
    }

    public class HtmlToPdfElement
    {
        internal readonly string Url;

        public HtmlToPdfElement(string url)
        {
            Url = url;
        }

        public int ConversionDelay { get; set; }
    }

    public class PdfPage
    {
        internal readonly List<HtmlToPdfElement> Elements = new List<HtmlToPdfElement>();
        internal PdfPageSize Size;

        public void AddElement(HtmlToPdfElement element)
        {
            Elements.Add(element);
        }
    }

    public class Document
    {
        private readonly List<PdfPage> pages = new List<PdfPage>();

        public string LicenseKey { get; set; }

        public PdfPage AddPage(PdfPageSize pageSize, Margins pageMargins, PdfPageOrientation pageOrientation)
        {
            PdfPage page = new PdfPage { Size = pageSize };
            pages.Add(page);
            return page;
        }

        public byte[] Save()
        {
            string kids = string.Empty;
            for (int i = 0; i < pages.Count; i++)
            {
                // Page i becomes object 4 + 2i and its content stream 5 + 2i, after the catalog
                // (1), page tree (2) and font (3); for two pages Kids reads "4 0 R 6 0 R ".
                kids += (4 + 2 * i) + " 0 R ";
            }

            List<string> objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count + " >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>"
            };
            foreach (PdfPage page in pages)
            {
                StringBuilder text = new StringBuilder();
                int y = page.Size.Height - 36;
                foreach (HtmlToPdfElement element in page.Elements)
                {
                    text.Append("BT /F1 12 Tf 36 " + y + " Td (" + element.Url.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") Tj ET\n");
                    y -= 16;
                }

                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + page.Size.Width + " " + page.Size.Height + "] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (objects.Count + 2) + " 0 R >>");
                objects.Add("<< /Length " + text.Length + " >>\nstream\n" + text + "endstream");
            }

            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
            }

            int xref = pdf.Length;
            pdf.Append("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
            foreach (int offset in offsets)
            {
                pdf.Append(offset.ToString("D10") + " 00000 n \n");
            }

            pdf.Append("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");

            // ISO-8859-1 writes one byte per character, so the character offsets above are the byte offsets.
            return Encoding.GetEncoding("ISO-8859-1").GetBytes(pdf.ToString());
        }

        public void Close()
        {
        }
    }
}
