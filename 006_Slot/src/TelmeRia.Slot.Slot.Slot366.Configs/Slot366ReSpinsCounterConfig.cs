using TelmeRia.Shared.Slot.Components.CustomReSpinsIndicator;

namespace TelmeRia.Slot.Slot.Slot366.Configs
{
    /// <summary>
    /// The re-spins counter's nodes and states (CustomReSpinsIndicatorController's), named as the free spins counter's
    /// (Slot390FreeSpinsCounterConfig) with re-spins' ids.
    /// </summary>
    public class Slot366ReSpinsCounterConfig : ICustomReSpinsIndicatorConfig
    {
        public string CounterContainerId { get; set; } = "rs_count";
        public string CounterTxtId { get; set; } = "rs_txt";

        public string CounterAnimState { get; set; } = "anim";
        public string CounterShowState { get; set; } = "show";
        public string CounterStaticState { get; set; } = "static";
        public string CounterHideState { get; set; } = "hide";

        public string CounterSoundId { get; set; } = "rs_counter_update";
    }
}
