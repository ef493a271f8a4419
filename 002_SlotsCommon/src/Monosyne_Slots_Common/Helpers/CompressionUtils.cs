/*
 * Gzip helpers that turn a string into compressed UTF-8 bytes and back, so text compressed by one
 * method is restored by the other.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Slots.Common.Helpers
{
    public static class CompressionUtils
    {
        public static byte[] GzipCompressString(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            using (MemoryStream ms = new MemoryStream())
            {
                // The gzip stream must be disposed before ToArray so its remaining data and footer
                // are written; ToArray still works on the closed MemoryStream.
                using (GZipStream zipStream = new GZipStream(ms, CompressionMode.Compress))
                {
                    zipStream.Write(bytes, 0, bytes.Length);
                }
                return ms.ToArray();
            }
        }

        public static string GzipDecompressToString(byte[] compressedData)
        {
            using (MemoryStream compressedStream = new MemoryStream(compressedData))
            {
                using (GZipStream zipStream = new GZipStream(compressedStream, CompressionMode.Decompress))
                {
                    using (MemoryStream decompressedStream = new MemoryStream())
                    {
                        // Input that is not valid gzip data makes decompression throw, and nothing
                        // here catches it.
                        zipStream.CopyTo(decompressedStream);
                        byte[] bytes = decompressedStream.ToArray();
                        return Encoding.UTF8.GetString(bytes);
                    }
                }
            }
        }
    }
}
