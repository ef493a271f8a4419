using Core.Settings;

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
