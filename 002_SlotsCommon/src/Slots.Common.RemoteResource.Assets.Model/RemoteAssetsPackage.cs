/*
 * Holds the state of one package download in a form that survives a JSON round trip. Newtonsoft
 * passes the file name, the only property without a setter, to the JsonConstructor and fills the
 * settable properties after it. Download progress is Offset measured against Size. Clone gives a
 * copy with the same values.
 */
using Newtonsoft.Json;
using RemoteResources;

namespace Slots.Common.RemoteResource.Assets.Model
{
    /// <summary>
    /// A downloadable remote assets package: one file of a bundle (group), at one version of the package.
    /// </summary>
    public class RemoteAssetsPackage : IDownloadable<string>, ICanClone<RemoteAssetsPackage>
    {
        [JsonConstructor]
        public RemoteAssetsPackage(string fileName)
        {
            FileName = fileName;
        }

        public string BundleId { get; set; }
        public string PackageId { get; set; }
        public PackageFlags Flags { get; set; }
        public string Localization { get; set; }
        public string Version { get; set; }
        public string FileName { get; }
        public string Url { get; set; }
        public int Size { get; set; }
        public int Offset { get; set; }

        /// <summary>
        /// Derived from Size and Offset, so it is not serialized. Size 1000 with Offset 1000 gives
        /// true, and a zero Size gives false whatever Offset is.
        /// </summary>
        [JsonIgnore]
        public bool IsDownloaded => Size > 0 && Offset >= Size;

        public void SetUrl(string url)
        {
            Url = url;
        }

        public RemoteAssetsPackage Clone()
        {
            // MemberwiseClone copies every property, so setting the copy's properties leaves this
            // package unchanged.
            return (RemoteAssetsPackage)MemberwiseClone();
        }

        public override string ToString()
        {
            return string.Format("Package: {0}, Bundle: {1}, Version: {2}, File: {3}", PackageId, BundleId, Version, FileName);
        }
    }
}
