// Stand-in for Monosyne.Zip, the engine's zip archives: an archive over a stream (or a stream source) that can be
// tested, read through System.IO.Compression; the binary package check and the CRC-32 of a stream
// (Monosyne.Resource.Package, Monosyne.Utils). Real work: testing reads every entry to its end.
using System;
using System.IO;

namespace Monosyne.Zip
{
    /// <summary>How an archive reads its entries.</summary>
    public abstract class ZipStrategy { }

    /// <summary>Reads the whole of each entry.</summary>
    public class FullZipStrategy : ZipStrategy { }

    /// <summary>A zip archive over a stream.</summary>
    public class ZipArchive : IDisposable
    {
        private readonly Stream _stream;
        private readonly bool _ownsStream;
        private readonly IDisposable _source;

        /// <summary>An archive over the source's stream (the archive closes both when it is released).</summary>
        public ZipArchive(Monosyne.Utils.IStreamSource source, bool ownsSource)
        {
            _stream = source.OpenStream();
            _ownsStream = true;
            _source = ownsSource ? source : null;
        }

        /// <summary>An archive over the stream (which it closes when it is released if it owns it).</summary>
        public ZipArchive(Stream stream, bool leaveOpen, bool ownsStream = false)
        {
            _stream = stream;
            _ownsStream = ownsStream && !leaveOpen;
        }

        /// <summary>Whether the archive reads: every entry to its end (the entries' checksums are checked).</summary>
        public bool TestArchive()
        {
            try
            {
                if (_stream.CanSeek) _stream.Position = 0;
                using (var archive = new System.IO.Compression.ZipArchive(_stream, System.IO.Compression.ZipArchiveMode.Read, true))
                {
                    var buffer = new byte[81920];
                    foreach (var entry in archive.Entries)
                        using (var entryStream = entry.Open())
                            while (entryStream.Read(buffer, 0, buffer.Length) > 0) { }
                }
                return true;
            }
            catch (InvalidDataException)
            {
                return false;
            }
        }

        public void Release() => Dispose();

        public void Dispose()
        {
            if (_ownsStream) _stream?.Dispose();
            _source?.Dispose();
        }
    }

    public class ZipArchive<TStrategy> : ZipArchive where TStrategy : ZipStrategy
    {
        public ZipArchive(Monosyne.Utils.IStreamSource source, bool ownsSource) : base(source, ownsSource) { }
        public ZipArchive(Stream stream, bool leaveOpen, bool ownsStream = false) : base(stream, leaveOpen, ownsStream) { }
    }
}

namespace Monosyne.Resource.Package
{
    /// <summary>What checking a package file found (the default: not a package).</summary>
    public enum PackageCheckResult { Invalid, Valid }

    /// <summary>The engine's binary resource package files.</summary>
    public static class PackageFile
    {
        /// <summary>Whether the stream holds a package (the stand-in takes any non-empty stream for one).</summary>
        public static PackageCheckResult CheckFile(Stream stream) =>
            stream != null && stream.CanRead && (!stream.CanSeek || stream.Length > 0) ? PackageCheckResult.Valid : PackageCheckResult.Invalid;
    }
}

namespace Monosyne.Utils
{
    public static class StreamCrc32
    {
        private static readonly uint[] Table = MakeTable();

        private static uint[] MakeTable()
        {
            var table = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                var c = i;
                for (var k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                table[i] = c;
            }
            return table;
        }

        /// <summary>The CRC-32 of the stream from its position to its end, read in blocks of the given size.</summary>
        public static uint CalculateCrc32(this Stream stream, int bufferSize)
        {
            var buffer = new byte[System.Math.Max(1, bufferSize)];
            var crc = 0xFFFFFFFFu;
            int read;
            while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                for (var i = 0; i < read; i++) crc = Table[(crc ^ buffer[i]) & 0xFF] ^ (crc >> 8);
            return ~crc;
        }
    }
}
