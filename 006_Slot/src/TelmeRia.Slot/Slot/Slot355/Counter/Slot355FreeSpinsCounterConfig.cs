using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;

namespace TelmeRia.Slot.Slot.Slot355.Counter
{
    /// <summary>
    /// The machine's free spins counter (CustomFreeSpinsIndicatorModule): its node ids, states and sound, named as the
    /// counters of 379 and 390 name theirs.
    /// </summary>
    public class Slot355FreeSpinsCounterConfig : ICustomFreeSpinsIndicatorConfig
    {
        public string CounterContainerId { get; set; } = "fs_count";
        public string CounterTxtId { get; set; } = "fs_txt";
        public string CounterAnimState { get; set; } = "anim";
        public string CounterShowState { get; set; } = "show";
        public string CounterStaticState { get; set; } = "static";
        public string CounterHideState { get; set; } = "hide";
        public string CounterSoundId { get; set; } = "fs_counter_update";
    }
}
