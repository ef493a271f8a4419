namespace TelmeRia.Shared.Slot.SlotCommon.Slot273.Switcher
{
    /// <summary>
    /// How slot 273 switches between its regular slot and its free spins slots: the slot objects in the scene, the
    /// free spins modes, the background's states and the feature bet indicator.
    /// </summary>
    public class Slot273SwitcherConfig : ISlot273FeatureBetIndicatorConfig, ISlot273IndicatorStatesConfig
    {
        public string SlotObjectNamePattern { get; set; }
        public int FreeSpinSlotMode { get; set; }
        public int FreeSpinSizesCount { get; set; }

        public string BackgroundStatesHolderName { get; set; } = "background";
        public string BackgroundDefaultState { get; set; } = "default";
        public string BackgroundFreeSpinState { get; set; } = "fs";

        public string IndicatorNodeName { get; set; }
        public string Activate { get; set; }
        public string Deactivate { get; set; }
    }
}
