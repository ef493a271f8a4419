/*
 * Message class that carries a single Package as a settable property.
 */
using Slots.Common.Machines;
using Slots.Common.RemoteResource.Assets.Model;

namespace Slots.Common.Events.RemoteAssets
{
    public class PackageDownloaded
    {
        public Package Package { get; set; }
    }
}
