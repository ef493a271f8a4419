using Slots.Common.Machines;

namespace Slots.Common.Events.RemoteAssets
{
    public class PackageDownloaded
    {
        public Package Package { get; set; }
    }
}
