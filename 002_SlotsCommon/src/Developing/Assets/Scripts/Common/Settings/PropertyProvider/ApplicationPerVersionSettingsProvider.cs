/*
 * A concrete PropertyProvider with no behaviour of its own, using the base caching and persistence
 * over the given storage.
 */
using Slots.Common.DeviceInfo;

namespace Slots.Common.Settings
{
    public class ApplicationPerVersionSettingsProvider : PropertyProvider
    {
        public ApplicationPerVersionSettingsProvider(IKeyValueStorage storage)
            : base(storage)
        {
        }
    }
}
