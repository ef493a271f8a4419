/*
 * Copies a screenshot stream from the provider into a byte array. GetRawScreenshotAsync disposes
 * of the stream it received once it is copied; GetScreenshotAsync does the copying and leaves
 * disposal to its caller.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Slots.Common.Scene.Components
{
    public class ScreenshotCollector
    {
        private readonly IScreenshotProvider _screenshotProvider;

        public ScreenshotCollector(IScreenshotProvider screenshotProvider)
        {
            _screenshotProvider = screenshotProvider;
        }

        public async Task<byte[]> GetRawScreenshotAsync(CancellationToken token = default(CancellationToken))
        {
            var interfaceScreenshot = await _screenshotProvider.GetScreenshotStreamAsync(token);
            // A using block accepts a null resource, so the null check can sit inside it; a null
            // stream gives null, not an empty array.
            using (interfaceScreenshot)
            {
                if (interfaceScreenshot == null)
                {
                    return null;
                }
                var bytes = await GetScreenshotAsync(interfaceScreenshot);
                return bytes;
            }
        }

        private async Task<byte[]> GetScreenshotAsync(Stream screenshotStream)
        {
            // Rewinding lets a stream that was already read be copied in full; a stream that
            // cannot seek is copied from its current position.
            if (screenshotStream.CanSeek)
            {
                screenshotStream.Seek(0, SeekOrigin.Begin);
            }

            var buffer = new byte[4096];
            using (var outputStream = new MemoryStream())
            {
                int numRead;
                // Reads 4096 bytes at a time until ReadAsync reports zero bytes, the end of the
                // stream.
                while ((numRead = await screenshotStream.ReadAsync(buffer, 0, 4096)) > 0)
                {
                    outputStream.Write(buffer, 0, numRead);
                }

                return outputStream.ToArray();
            }
        }
    }
}
