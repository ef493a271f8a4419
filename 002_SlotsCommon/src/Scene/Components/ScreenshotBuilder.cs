/*
 * Turns a captured screenshot into a string. Build asks the collector for the raw image bytes and
 * Base64-encodes them. It then runs each registered processor over the text in the order
 * ProcessWith added them, and each processor receives the previous one's output.
 */
namespace Slots.Common.Scene.Components
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Helpers;

    public class ScreenshotBuilder
    {
        private readonly ScreenshotCollector _screenshotCollector;

        private readonly IList<Func<string, string>> _processors = new List<Func<string, string>>();

        /// <summary>
        /// Gzips the text and Base64-encodes the compressed bytes; because it maps a string to a
        /// string, it can be passed to ProcessWith.
        /// </summary>
        public static string Compressed(string data)
        {
            return Convert.ToBase64String(CompressionUtils.GzipCompressString(data));
        }

        public ScreenshotBuilder(ScreenshotCollector screenshotCollector)
        {
            _screenshotCollector = screenshotCollector;
        }

        public ScreenshotBuilder ProcessWith(Func<string, string> processor)
        {
            _processors.Add(processor);
            return this;
        }

        public async Task<string> Build(CancellationToken token)
        {
            var raw = await _screenshotCollector.GetRawScreenshotAsync(token);
            // A missing capture skips every processor and returns null.
            if (raw == null)
            {
                return null;
            }
            var data = Convert.ToBase64String(raw);
            foreach (var processor in _processors)
            {
                data = processor(data);
            }
            return data;
        }
    }
}
