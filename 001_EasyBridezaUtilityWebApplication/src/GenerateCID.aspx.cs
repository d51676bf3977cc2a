/*
 * Turns a value named cnp into a 20-digit identifier written to the response. Page_Load hashes the
 * CidKey setting into an HMAC-SHA256 key, signs the input, reads the first 8 signature bytes as a
 * big-endian number with ConvertLittleIndian's help, then pads and prefixes it.
 */
namespace EasyBridezaUtilityWebApplication
{
    using System;
    using System.Text;
    using System.Security.Cryptography;
    using System.Web.Configuration;
    using System.Web.UI;

    public class GenerateCID : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The form field wins, and the query string is read only when the form value is
            // missing or empty.
            string cnp = string.Empty;
            if (Request.Form["cnp"] != null)
            {
                cnp = Request.Form["cnp"].ToString();
            }
            if (string.IsNullOrEmpty(cnp) && Request.QueryString["cnp"] != null)
            {
                cnp = Request.QueryString["cnp"].ToString();
            }

            string result = string.Empty;

            if (string.IsNullOrEmpty(cnp))
            {
                throw new ArgumentNullException("cnp");
            }

            try
            {
                byte[] secretKey;
                using (SHA256 hashObject = SHA256.Create())
                {
                    // Hashing the setting gives a 32-byte key whatever the setting's length.
                    secretKey = hashObject.ComputeHash(Encoding.ASCII.GetBytes(WebConfigurationManager.AppSettings["CidKey"]));
                }

                // Create a new HMACSHA256 MAC object utilizing the provided key.
                using (HMACSHA256 hmacObject = new HMACSHA256(secretKey))
                {
                    byte[] computedHash = hmacObject.ComputeHash(Encoding.ASCII.GetBytes(cnp));
                    // On little-endian machines the first 8 bytes are reversed in place, so either
                    // way byte 0 becomes the most significant byte of cid.
                    ulong cid = BitConverter.IsLittleEndian ? BitConverter.ToUInt64(ConvertLittleIndian(computedHash, 8), 0) : BitConverter.ToUInt64(computedHash, 0);
                    result = string.Format("{0}", cid);
                    result = result.PadLeft(18, '0');
                    // For example, cid 12345 pads to 000000000000012345 and becomes
                    // 40000000000000012345, while a 20-digit cid gives 22 characters and loses its
                    // last two.
                    result = ("40" + result).Substring(0, 20);
                }

                Response.Write(result);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// With count 8 it swaps bytes 0↔7, 1↔6, 2↔5 and 3↔4, and count 0 reverses the whole array.
        /// </summary>
        private static byte[] ConvertLittleIndian(byte[] input, int count)
        {
            if (count == 0)
            {
                count = input.Length;
            }

            int startPosition = count - 1;
            for (int i = 0; i < (count / 2); i++)
            {
                byte temporaryValue = input[i];
                input[i] = input[startPosition];
                input[startPosition] = temporaryValue;
                startPosition--;
            }

            return input;
        }
    }
}
