/*
 * Downloads image bytes over HTTP and caches them per exact url string. It hands each result out
 * as a read-only stream, as an image sized from its PNG header, or as a one-frame sprite sheet.
 * Every variant goes through LoadBytes, which serves the cache unless forceReload is set. Only
 * LoadInQueue serializes calls, so the other variants may download the same url concurrently.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Graphics;
using Monosyne.Images;
using Monosyne.Sprite;

namespace Slots.Common.Models
{
    /// <summary>
    /// Loads images from the web (in-app messages, banners): keeps what it loaded by url, unless asked to reload;
    /// the loads in queue go one at a time.
    /// </summary>
    public class WebImageLoader : IWebImageLoader
    {
        /// <summary>
        /// Static, so one client and its connections are shared by every loader instance.
        /// </summary>
        private static readonly HttpClient HttpClient = new HttpClient();
        private readonly ConcurrentDictionary<string, byte[]> _loaded = new ConcurrentDictionary<string, byte[]>();
        /// <summary>
        /// Initial and maximum count of 1: only one LoadInQueue load runs at a time, and the others
        /// wait their turn.
        /// </summary>
        private readonly SemaphoreSlim _queue = new SemaphoreSlim(1, 1);

        public async Task<Stream> LoadInQueue(string url, CancellationToken cancellationToken = default(CancellationToken), bool forceReload = false, TimeSpan httpTimeOut = default(TimeSpan))
        {
            // If cancelled while waiting, this throws before the try block, so Release is never
            // called for a slot that was not taken.
            await _queue.WaitAsync(cancellationToken);
            try
            {
                return await Load(url, cancellationToken, forceReload, httpTimeOut);
            }
            finally
            {
                _queue.Release();
            }
        }

        public async Task<Stream> Load(string url, CancellationToken cancellationToken = default(CancellationToken), bool forceReload = false, TimeSpan httpTimeOut = default(TimeSpan))
        {
            // The stream wraps the cached array without copying it. Making it non-writable stops
            // callers from changing the cached bytes.
            return new MemoryStream(await LoadBytes(url, cancellationToken, forceReload, httpTimeOut), false);
        }

        public async Task<Image> LoadAsImage(string url, ImageOption options = default(ImageOption), CancellationToken cancellationToken = default(CancellationToken), bool forceReload = false, TimeSpan httpTimeOut = default(TimeSpan))
        {
            var data = await LoadBytes(url, cancellationToken, forceReload, httpTimeOut);
            var (width, height) = ReadPngSize(data);
            return new Image(width, height, data);
        }

        public async Task<SpriteFrameSheet> LoadAsSpriteFrameSheet(string url, CancellationToken cancellationToken = default(CancellationToken), bool forceReload = false, TimeSpan httpTimeOut = default(TimeSpan))
        {
            var data = await LoadBytes(url, cancellationToken, forceReload, httpTimeOut);
            var (width, height) = ReadPngSize(data);
            var sheet = new SpriteFrameSheet { Name = url, Texture = new Texture2D(width, height) };
            sheet.Frames.Add(url);
            return sheet;
        }

        private async Task<byte[]> LoadBytes(string url, CancellationToken cancellationToken, bool forceReload, TimeSpan httpTimeOut)
        {
            if (!forceReload && _loaded.TryGetValue(url, out var kept))
            {
                return kept;
            }

            // The linked source lets either the caller's token or the optional timeout cancel the
            // download. The default TimeSpan of zero adds no timeout.
            using (var timeout = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
            {
                if (httpTimeOut > TimeSpan.Zero)
                {
                    timeout.CancelAfter(httpTimeOut);
                }

                var data = await HttpClient.GetByteArrayAsync(url, timeout.Token);
                // Stored only after a successful download. forceReload overwrites the entry, while
                // a failed or cancelled request throws and keeps any older bytes.
                _loaded[url] = data;
                return data;
            }
        }

        /// <summary>The width and height in a PNG's header (0 for other formats).</summary>
        private static (int width, int height) ReadPngSize(byte[] data)
        {
            // Data too short to hold the signature and the IHDR size fields, or without "PNG" at
            // bytes 1 to 3, yields a size of 0 by 0.
            if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G')
            {
                return (0, 0);
            }

            // PNG stores width and height as big-endian 32-bit integers at offsets 16 and 20. For
            // example, the bytes 00 00 01 00 give 256.
            return ((data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19],
                (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23]);
        }
    }
}
