/*
 * Checks whether a remote assets package already in storage is intact. It first asks the provider
 * for the version record matching the package's version string, then inspects the stored file.
 * Binary packages get a header check through PackageFile, and zip packages get a full archive test
 * through VerifyZip. A thorough run also computes a CRC-32 over the whole file and compares it
 * with the version's published value. Unsupported resource types, unknown versions and failed
 * checks all return false.
 */
using Monosyne.Resource.Package;
using Monosyne.Utils;
using Monosyne.Zip;
using Slots.Common.RemoteResource.Assets.Model;
using Core.Utils;
using XLog;
using RemoteResources;
using System;

namespace Slots.Common.RemoteResource.Assets.Logic
{
    public class RemoteAssetsPackageVerifier : IRemoteResourceVerifier 
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("RemoteAssetsPackageVerifier");

        /// <summary>
        /// Chunk size passed to CalculateCrc32 on both the binary and the zip path.
        /// </summary>
        private const  int BufferSize = 4096;

        private readonly IRemoteAssetsProvider _provider;
        private readonly IRemoteResourceStorage _storage;

        public RemoteAssetsPackageVerifier(IRemoteResourceStorage storage, IRemoteAssetsProvider provider)
        {
            _provider = provider;
            _storage = storage;
        }

        public bool Verify<TBundleId>(IDownloadable<TBundleId> resource, bool thorough)
        {
            // A null resource also fails this pattern match, so the null test sits inside this
            // branch; any other IDownloadable type is rejected with false.
            if (!(resource is RemoteAssetsPackage remoteResource))
            {
                if (resource == null)
                {
                    Log.Fatal("Resource is null");
                    throw new ArgumentNullException(nameof(resource));
                }
                Log.Error($"Not supported resource [{resource.BundleId}] type [{resource.GetType()}]");
                return false;
            }
            var id = remoteResource.PackageId;
            // Null when the version string isn't among the package's known versions; an id the
            // provider never loaded makes its dictionary indexer throw KeyNotFoundException
            // instead.
            var version = _provider.GetVersion(id, remoteResource.Version);
            if (version == null)
            {
                Log.Warn($"Incompatible Package[{id}] version[{remoteResource.Version}]");
                return false;
            }
            var fileName = remoteResource.FileName;
            using (StopwatchHelper.Profile($"Verifying {fileName} zip. Thorough is {thorough}"))
            {
                // Crc32 is read as a hexadecimal string, e.g. "1A" parses to 26, and compared
                // against the computed uint.
                var crc = Convert.ToUInt32(version.Crc32, 16);
                if ((remoteResource.Flags & PackageFlags.Binary) == PackageFlags.Binary)
                {
                    using (var stream = _storage.OpenRead(fileName))
                    {
                        // A default PackageCheckResult marks a failed header check.
                        if (PackageFile.CheckFile(stream) == default(PackageCheckResult))
                            return false;

                        if (!thorough)
                            return true;

                        // CheckFile may have moved the stream position, so it is rewound and the
                        // CRC covers the file from byte zero.
                        stream.Position = 0;
                        var fileCrc = stream.CalculateCrc32(BufferSize);
                        return fileCrc == crc;
                    }
                }

                // Zip packages are always tested as archives; a second stream for the CRC is
                // opened only if that test passed and thorough is set.
                var ok = VerifyZip(fileName);
                if (ok && thorough)
                {
                    using (var stream = _storage.OpenRead(fileName))
                        return stream.CalculateCrc32(BufferSize) == crc;
                }
                return ok;
            }
        }

        private bool VerifyZip(string fileName)
        {
            var valid = false;
            try
            {
                // Any exception while opening or testing the archive is logged below and counted
                // as invalid rather than thrown.
                using (var zip = new ZipArchive<FullZipStrategy>(new StorageStreamSourceRemoteAssets(_storage, fileName), true))
                    valid = zip.TestArchive();
            }
            catch (Exception ex)
            {
                Log.Error($"Failed to validate zip for remote resource [{fileName}]", ex);
            }
            if(valid == false)
                Log.Info($"Zip validation failed for remote resource [{fileName}]");
            return valid;
        }

    }
}
