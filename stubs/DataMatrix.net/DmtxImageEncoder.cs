// Replacement for the DataMatrix.net library (not served by any registry): the called members only, handing the
// encoding to ZXing.Net (Base256, square symbol) and drawing each module ModuleSize pixels wide inside a
// MarginSize-pixel margin, in ForeColor on BackColor.
namespace DataMatrix.net
{
    using System.Drawing;
    using System.Text;
    using ZXing;
    using ZXing.Common;
    using ZXing.Datamatrix;
    using ZXing.Datamatrix.Encoder;

    public enum DmtxScheme
    {
        DmtxSchemeBase256
    }

    public class DmtxImageEncoderOptions
    {
        public int ModuleSize { get; set; }

        public int MarginSize { get; set; }

        public Color BackColor { get; set; }

        public Color ForeColor { get; set; }

        public DmtxScheme Scheme { get; set; }
    }

    public class DmtxImageEncoder
    {
        public Bitmap EncodeImageBase256(byte[] val, DmtxImageEncoderOptions options)
        {
            DatamatrixEncodingOptions encoding = new DatamatrixEncodingOptions
            {
                DefaultEncodation = Encodation.BASE256,
                SymbolShape = SymbolShapeHint.FORCE_SQUARE
            };
            BitMatrix matrix = new DataMatrixWriter().encode(Encoding.GetEncoding("ISO-8859-1").GetString(val), BarcodeFormat.DATA_MATRIX, 0, 0, encoding.Hints);

            int module = options.ModuleSize;
            int margin = options.MarginSize;
            Bitmap bitmap = new Bitmap(matrix.Width * module + 2 * margin, matrix.Height * module + 2 * margin);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (Brush fore = new SolidBrush(options.ForeColor))
            {
                graphics.Clear(options.BackColor);
                for (int y = 0; y < matrix.Height; y++)
                {
                    for (int x = 0; x < matrix.Width; x++)
                    {
                        if (matrix[x, y])
                        {
                            graphics.FillRectangle(fore, margin + x * module, margin + y * module, module, module);
                        }
                    }
                }
            }

            return bitmap;
        }
    }
}
