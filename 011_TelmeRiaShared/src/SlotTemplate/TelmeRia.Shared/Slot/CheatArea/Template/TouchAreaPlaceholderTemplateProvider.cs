using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Shared.Slot.CheatArea.Template
{
    /// <summary>
    /// Where a slot's touch area goes by default: the holder of its (first) reels' icons, by the slot's resource names.
    /// </summary>
    public class TouchAreaPlaceholderTemplateProvider : ITouchAreaPlaceholderTemplateProvider
    {
        private readonly IGraphicsSlotParams _slotParams;

        public TouchAreaPlaceholderTemplateProvider(IGraphicsSlotParams slotParams)
        {
            _slotParams = slotParams;
        }

        public string GetTemplate()
        {
            return string.Format(_slotParams.ResourceConvention.IconsHolderName, 0);
        }
    }
}
