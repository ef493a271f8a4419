using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Shared.Slot.CheatArea.Template
{
    /// <summary>
    /// Where a multi-engine slot's touch area goes: the holder of the icons of the reels engine given by its index.
    /// </summary>
    public class MultiEngineTouchAreaPlaceholderTemplateProvider : ITouchAreaPlaceholderTemplateProvider
    {
        private readonly IGraphicsSlotParams _slotParams;
        private readonly int _engineIndex;

        public MultiEngineTouchAreaPlaceholderTemplateProvider(IGraphicsSlotParams slotParams, int engineIndex)
        {
            _slotParams = slotParams;
            _engineIndex = engineIndex;
        }

        public string GetTemplate()
        {
            return string.Format(_slotParams.ResourceConvention.IconsHolderName, _engineIndex);
        }
    }
}
