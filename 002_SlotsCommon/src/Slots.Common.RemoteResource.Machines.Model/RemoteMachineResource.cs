/*
 * Records one machine bundle's download state and, when the server has a newer version, that
 * version in Update. JSON rebuilds it through the constructor for Url and FileName and through the
 * setters for the rest. CopyTo lets a newer version replace the current one in place on an
 * existing object, and Clone copies the whole chain of updates.
 */
using Newtonsoft.Json;
using RemoteResources;

namespace Slots.Common.RemoteResource.Machines.Model
{
    /// <summary>
    /// A downloadable package of a machine (bundle = machine id). Update holds the newer version found on the
    /// server; the bundle updater copies it over this one.
    /// </summary>
    public class RemoteMachineResource : IDownloadable<int>, ICanClone<RemoteMachineResource>
    {
        [JsonConstructor]
        public RemoteMachineResource(string url, string fileName)
        {
            Url = url;
            FileName = fileName;
        }

        public int BundleId { get; set; }
        public string Url { get; set; }
        public string FileName { get; set; }
        public string Cache { get; set; }
        public string ResourceVersion { get; set; }
        public int Size { get; set; }
        public int Offset { get; set; }
        public RemoteMachineResource Update { get; set; }

        /// <summary>
        /// Derived and not serialized: Size 500 with Offset 500 gives true, and a zero Size gives
        /// false.
        /// </summary>
        [JsonIgnore]
        public bool IsDownloaded => Size > 0 && Offset >= Size;

        /// <summary>
        /// Overwrites every property of the target with this one's values, so the target object
        /// keeps its identity but takes on this version.
        /// </summary>
        public void CopyTo(RemoteMachineResource resource)
        {
            resource.BundleId = BundleId;
            resource.Url = Url;
            resource.FileName = FileName;
            resource.Cache = Cache;
            resource.ResourceVersion = ResourceVersion;
            resource.Size = Size;
            resource.Offset = Offset;
            // The target now holds this version, so its pending update is cleared rather than
            // copied over.
            resource.Update = null;
        }

        public RemoteMachineResource Clone()
        {
            var clone = (RemoteMachineResource)MemberwiseClone();
            // MemberwiseClone alone would share one Update object between the original and the
            // clone, so Update is cloned too, recursively down the chain; a null Update stays
            // null.
            clone.Update = Update?.Clone();
            return clone;
        }

        public override string ToString()
        {
            return string.Format("Machine: {0}, Version: {1}, File: {2}", BundleId, ResourceVersion, FileName);
        }
    }
}
