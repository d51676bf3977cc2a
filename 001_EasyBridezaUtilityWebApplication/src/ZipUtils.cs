/*
 * Compresses a byte array in memory with SharpZipLib's deflater at default level and returns the
 * compressed bytes.
 */
namespace EasyBridezaUtilityWebApplication
{
    using System.IO;
    using ICSharpCode.SharpZipLib.Zip.Compression;
    using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

    public static class ZipUtils
    {
        public enum ZipMethod
        {
            JavaZip
        }

        // JavaZip: the zlib stream (with its header) that java.util.zip.Deflater writes.
        public static byte[] ZipArray(byte[] data, ZipMethod method)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (DeflaterOutputStream zip = new DeflaterOutputStream(ms, new Deflater(Deflater.DEFAULT_COMPRESSION, false)))
                {
                    zip.Write(data, 0, data.Length);
                }

                // Read only after the deflater is disposed, which flushes its last block and
                // trailer; ToArray works even on a closed MemoryStream.
                return ms.ToArray();
            }
        }
    }
}
