namespace TelmeRia.Shared.Slot.SlotCommon.Slot273.Switcher
{
    /// <summary>
    /// The slot modes of slot 273: the slot objects' name pattern (formatted with the engine index), the first free
    /// spins engine and the number of free spins sizes; the background states; and the feature bet indicator with its states.
    /// </summary>
    public class Slot273SwitcherConfig : ISlot273FeatureBetIndicatorConfig, ISlot273IndicatorStatesConfig
    {
        public string SlotObjectNamePattern { get; set; }

        public int FreeSpinSlotMode { get; set; }

        public int FreeSpinSizesCount { get; set; }

        /// <summary>The node holding the background states, and its regular and free spins states.</summary>
        public string BackgroundStatesHolderName { get; set; }

        public string BackgroundDefaultState { get; set; }

        public string BackgroundFreeSpinState { get; set; }

        public string IndicatorNodeName { get; set; }

        public string Activate { get; set; }

        public string Deactivate { get; set; }
    }
}
