/*
 * A concrete PropertyProvider that adds nothing to the base behaviour over its storage.
 */
using Slots.Common.DeviceInfo;

namespace Slots.Common.Settings
{
    public class UserSettingsProvider : PropertyProvider
    {
        public UserSettingsProvider(IKeyValueStorage storage)
            : base(storage)
        {
        }
    }
}
