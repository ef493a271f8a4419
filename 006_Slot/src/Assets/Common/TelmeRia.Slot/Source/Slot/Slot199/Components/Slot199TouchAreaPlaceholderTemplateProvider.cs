/*
 * Formats the icon holder name pattern of the first slot's resource convention with the configured
 * holder index. For example, a pattern "holder_{0}" with the default index 0 yields "holder_0".
 */
using TelmeRia.Shared.Slot.CheatArea.Template;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;

namespace TelmeRia.Slot.Slot.Slot199.Components
{
    public class Slot199TouchAreaPlaceholderTemplateProvider : ITouchAreaPlaceholderTemplateProvider
    {
        private readonly int _cheatIconHolderIndex;
        private readonly IMultiEngineSlotParams _slotParams;

        public Slot199TouchAreaPlaceholderTemplateProvider(IMultiEngineSlotParams slotParams, int cheatIconHolderIndex = 0)
        {
            _slotParams = slotParams;
            _cheatIconHolderIndex = cheatIconHolderIndex;
        }

        public string GetTemplate()
        {
            // Only the first entry of Params is read, whatever the number of engines.
            return string.Format(_slotParams.Params[0].ResourceConvention.IconsHolderName, _cheatIconHolderIndex);
        }
    }
}
