using TelmeRia.Shared.Slot.SlotCommon.Slot273.Switcher;

namespace TelmeRia.Slot.Slot.Slot290.Config.FeatureBet
{
    /// <summary>
    /// The feature bet of slot 290: the indicator button on the slot scene, the indicator node, and the events that
    /// switch the indicator on and off.
    /// </summary>
    public class Slot290FeatureBetConfig : ISlot290IndicatorButtonConfig, ISlot273FeatureBetIndicatorConfig, ISlot273IndicatorStatesConfig
    {
        public string IndicatorButtonNodeName { get; set; }

        public string IndicatorNodeName { get; set; }

        public string Activate { get; set; } = "activate";

        public string Deactivate { get; set; } = "deactivate";
    }
}
