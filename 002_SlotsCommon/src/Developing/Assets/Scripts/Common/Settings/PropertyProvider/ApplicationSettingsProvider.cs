/*
 * A concrete PropertyProvider that adds nothing to the base caching and persistence over its
 * storage.
 */
using Slots.Common.DeviceInfo;

namespace Slots.Common.Settings
{
    public class ApplicationSettingsProvider : PropertyProvider
    {
        public ApplicationSettingsProvider(IKeyValueStorage storage)
            : base(storage)
        {
        }
    }
}
