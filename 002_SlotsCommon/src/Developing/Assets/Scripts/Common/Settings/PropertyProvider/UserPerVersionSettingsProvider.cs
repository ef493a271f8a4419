/*
 * A concrete PropertyProvider that adds nothing to the base caching and persistence over its
 * storage.
 */
using Slots.Common.DeviceInfo;

namespace Slots.Common.Settings
{
    public class UserPerVersionSettingsProvider : PropertyProvider
    {
        public UserPerVersionSettingsProvider(IKeyValueStorage storage)
            : base(storage)
        {
        }
    }
}
