/*
 * Keeps downloaded HTTP responses as files in one directory, each named after the MD5 string of
 * its URI, and serves them back as streams. Store writes the body followed by a 4-byte marker.
 * Open checks the file's age and the marker before it returns a stream, and CacheStream hides the
 * marker from readers. An in-memory entry per path records which files have already passed that
 * check, so later opens skip it. Requests reach the cache through the CachingHandler created here,
 * and Cleanup removes files that have not been read for a week.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Slots.Common.Helpers;
using Core.Utils;

namespace Slots.Common.Cache
{
    public class CacheManager : IDisposable
    {
        public const int HashStringLength = 47;

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(typeof(CacheManager).Name);

        /// <summary>
        /// A file more than one day past its creation time is stale and is deleted when opened. A
        /// file not accessed for seven days is deleted by Cleanup.
        /// </summary>
        private static readonly TimeSpan CacheExpirationTime = TimeSpan.FromDays(1.0);
        private static readonly TimeSpan CacheRemoveTime = TimeSpan.FromDays(7.0);

        /// <summary>
        /// Keyed by the full file path from CreateHash. Entries are created on first lookup and
        /// never removed, and access is guarded by locking the dictionary itself.
        /// </summary>
        private readonly Dictionary<string, CacheEntry> _entries = new Dictionary<string, CacheEntry>();

        private readonly string _cacheStoreDir;
        private readonly CachingHandler _cachingHandler;

        /// <summary>
        /// Written after each stored body, so an interrupted write leaves no marker. A file without
        /// it at its end is rejected.
        /// </summary>
        private const UInt32 Magic = 0xAABBCCDD;

        public CacheManager(string cacheStoreDir)
        {
            _cacheStoreDir = cacheStoreDir;
            // Requests go through the caching handler first and reach the network through an
            // HttpClientHandler that uses the system proxy.
            _cachingHandler = new CachingHandler(this)
            {
                InnerHandler = new HttpClientHandler()
                {
                    UseProxy = true,
                    Proxy = WebRequest.GetSystemWebProxy()
                }
            };

            Directory.CreateDirectory(_cacheStoreDir);
        }

        public void Cleanup()
        {
            using (StopwatchHelper.Profile("Cleaning cache...", m =>
            {
                Log.Info(m);
            }))
            {
                var now = DateTime.Now;

                foreach (var file in Directory.GetFiles(_cacheStoreDir))
                {
                    // An IOException, such as one for a file still held open, skips only that file
                    // and the loop continues.
                    try
                    {
                        if (now - File.GetLastAccessTime(file) > CacheRemoveTime)
                        {
                            File.Delete(file);
                        }
                    }
                    catch (IOException)
                    {
                    }
                }
            }
        }

        public HttpMessageHandler HttpMessageHandler
        {
            get { return _cachingHandler; }
        }

        public void Dispose()
        {
            _cachingHandler.Dispose();
        }

        /// <summary>
        /// Returns a full path under the cache directory, not a bare hash. Every other method takes
        /// this path as its "hash" argument.
        /// </summary>
        public string CreateHash(string uri)
        {
            var md5 = MD5Core.GetHashString(uri);
            return Path.Combine(_cacheStoreDir, md5);
        }

        private CacheEntry GetCacheEntry(string hash)
        {
            CacheEntry entry;
            lock (_entries)
            {
                if (!_entries.TryGetValue(hash, out entry))
                {
                    entry = new CacheEntry();
                    _entries[hash] = entry;
                }
            }
            return entry;
        }

        private class CacheEntry
        {
            public bool validated;
        }

        /// <summary>True when the cache holds a whole, not expired file for this hash.</summary>
        public bool IsValidFileExists(string hash)
        {
            // Opening the file, rather than only checking that it exists, runs the age and marker
            // checks. An expired or corrupt file is deleted here, a good one is marked validated,
            // and the stream is disposed at once.
            using (var stream = File.Exists(hash) ? Open(hash) : null)
            {
                return stream != null;
            }
        }

        public Stream Open(string hash)
        {
            // Once an entry is validated, the file is opened directly without rechecking age or
            // marker. Until then, Verify runs under the entry's lock so only one thread at a time
            // checks a given path, and a null result leaves the entry unvalidated.
            var entry = GetCacheEntry(hash);
            if (!entry.validated)
            {
                lock (entry)
                {
                    Stream stream = Verify(hash);
                    if (stream != null)
                    {
                        entry.validated = true;
                    }
                    return stream;
                }
            }

            return new CacheStream(new FileStream(hash, FileMode.Open, FileAccess.Read, FileShare.Read));
        }

		private Stream Verify(string hash)
		{
		    if (ShouldUpdate(hash))
            {
                RemoveFile(hash);
                return null;
            }

            FileStream stream = null;
            try
            {
                stream = new FileStream(hash, FileMode.Open, FileAccess.Read, FileShare.Read);
                // The last four bytes hold the marker. The reader's leaveOpen argument keeps the
                // stream usable so it can be rewound and wrapped for the caller.
                stream.Seek(-4, SeekOrigin.End);
                bool valid = true;
                using (var reader = new BinaryReader(stream, System.Text.Encoding.Unicode, true))
                {
                    if (reader.ReadUInt32() != Magic)
                    {
                        valid = false;
                    }
                }

                if (valid)
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    return new CacheStream(stream);
                }

                stream.Dispose();
                RemoveFile(hash);
            }
            catch (IOException)
            {
                // After an IOException the file stays on disk and null is returned, so the caller
                // treats it as a miss.
                if (stream != null)
                {
                    stream.Dispose();
                }
            }

            return null;
        }

		private bool ShouldUpdate(string hash)
		{
            var time = GetCreationTime(hash);
		    var now = DateTime.Now;
		    if (now - time > CacheExpirationTime)
		    {
                return true;
		    }

		    return false;
		}

		public async Task Store(HttpContent content, string hash)
        {
            try
            {
                using (var stream = CreateStream(hash))
                {
                    await content.CopyToAsync(stream);
                    // The marker is appended only after the whole body has been copied, and
                    // disposing the writer also closes the file stream. Any failure deletes the
                    // partial file and rethrows.
                    using (var writer = new BinaryWriter(stream))
                    {
                        writer.Write(Magic);
                    }
                }

                // Marks the new file as validated so that later opens skip the age and marker
                // check.
                GetCacheEntry(hash).validated = true;
            }
            catch (Exception ex)
            {
                Log.Error("Failed to cache file.", ex);
                RemoveFile(hash);
                throw;
            }
        }

        private Stream CreateStream(string hash)
        {
            try
            {
                var stream = new FileStream(hash, FileMode.Create, FileAccess.Write, FileShare.None);
                stream.SetLength(0);
                return stream;
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("Failed to open cached stream with hash '{0}'. Returning null.", hash), ex);
                return null;
            }
        }

        private DateTime GetCreationTime(string path)
        {
            try
            {
                return File.GetCreationTime(path);
            }
            catch (Exception)
            {
                // Any failure returns the earliest date, which makes ShouldUpdate treat the file
                // as expired.
                return DateTime.MinValue;
            }
        }

        private bool RemoveFile(string path)
        {
            try
            {
                File.Delete(path);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Read-only view of a cache file that hides its 4-byte trailing marker. Length is the file
    /// length minus Offset, reads stop at that point, and seeks from the end are shifted by Offset.
    /// For a 104-byte file Length is 100, and Seek(0, End) moves the inner stream to 100.
    /// </summary>
    class CacheStream : Stream
    {
        public const int Offset = 4;

        private readonly Stream _stream;

        public CacheStream(Stream stream)
        {
            _stream = stream;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                _stream.Dispose();
            }
        }

        public override void Flush()
        {
            throw new NotImplementedException();
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            switch (origin)
            {
                case SeekOrigin.Begin:
                case SeekOrigin.Current:
                    return _stream.Seek(offset, origin);
                case SeekOrigin.End:
                    return _stream.Seek(offset - Offset, origin);
                default:
                    throw new InvalidOperationException();
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            // Clamps each read to the body. At Position 98 of a 100-byte body, a request for 10
            // bytes reads 2; at 100 or beyond it returns 0.
            var remaining = Length - _stream.Position;
            if (remaining <= 0)
            {
                return 0;
            }
            if (count > remaining)
            {
                count = (int)remaining;
            }
            return _stream.Read(buffer, offset, count);
        }

        public override void SetLength(long value)
        {
            throw new NotImplementedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotImplementedException();
        }

        public override bool CanRead
        {
            get { return _stream.CanRead; }
        }

        public override bool CanSeek
        {
            get { return _stream.CanSeek; }
        }

        public override bool CanWrite
        {
            get { return false; }
        }

        public override long Length
        {
            get { return _stream.Length - Offset; }
        }

        public override long Position
        {
            get { return _stream.Position; }
            set { _stream.Position = value; }
        }
    }
}
