/*
 * Turns a posted or query-string "text" value into a Data Matrix barcode image. Page_Load reads
 * the text, SerializeAndCompressString UTF-8 encodes it and passes the bytes through
 * ZipUtils.ZipArray, and EncodeDataMatrix draws the result as a bitmap. The bitmap is saved as a
 * BMP file in the application root under a new GUID name, and only that file name is written to
 * the response, so the caller fetches the image in a later request.
 */
using System;
using System.IO;
using System.Drawing;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;
using System.Drawing.Imaging;
using DataMatrix.net;

namespace EasyBridezaUtilityWebApplication
{
    public class GenerateBmp : System.Web.UI.Page
    {       
         protected void Page_Load(object sender, EventArgs e)
        {           
            string code = string.Empty;                                  
            // The form value takes priority; the query string is read only when the form value is
            // missing or empty.
            if (Request.Form["text"] != null)
            {
                code = Request.Form["text"].ToString();
            }

            if (string.IsNullOrEmpty(code) && Request.QueryString["text"] != null)
            {
                code = Request.QueryString["text"].ToString(); 
            }


            string newFileName = string.Empty;     
            if (string.IsNullOrEmpty(code))
            {
                // Missing or empty text ends the request with an exception, so no image file is
                // created.
                throw new ArgumentNullException("text");
            }      
           
            try
            {
                
                // A new GUID for each request keeps concurrent calls from writing to the same
                // file.
                Guid g = Guid.NewGuid();
                string fileName = Convert.ToString(g) + ".bmp";
                string path = (System.Web.HttpContext.Current.Server.MapPath("~/")) + fileName;

                byte[] bytes = SerializeAndCompressString(code);
                using (Bitmap dataMatrix = EncodeDataMatrix(bytes))
                using (FileStream fsImage = new FileStream(path, FileMode.Create))
                {
                    dataMatrix.Save(fsImage, ImageFormat.Bmp);
                }
                newFileName = fileName;
                Response.Write(newFileName);
            }
            catch (Exception)
            {
                throw;
            }            
        }

        private static Bitmap EncodeDataMatrix(byte[] code)
        {
            DmtxImageEncoderOptions encoderOptions = null;           
            // The Base256 scheme lets the encoder take arbitrary bytes, which the zipped output
            // is.
            encoderOptions = new DmtxImageEncoderOptions()
            {
                ModuleSize = 2,
                MarginSize = 5,                             
                BackColor = Color.White,
                ForeColor = Color.Black,
                Scheme = DmtxScheme.DmtxSchemeBase256
            };

            DmtxImageEncoder encoder = new DmtxImageEncoder();
            return encoder.EncodeImageBase256(code, encoderOptions);
        }

        private static byte[] SerializeAndCompressString(string code)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // UTF-8 turns the text into bytes, including any non-ASCII characters, before they
                // are zipped.
                byte[] buffer = System.Text.Encoding.UTF8.GetBytes(code);
                return ZipUtils.ZipArray(buffer, ZipUtils.ZipMethod.JavaZip);
            }

        }
    }
}
