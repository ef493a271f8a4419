/*
 * Default element ids, animation state names and a sound id for the custom free spins indicator,
 * all settable so each default can be replaced.
 */
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;

namespace TelmeRia.Slot.Slot.Slot379.Configs
{
    public class Slot379FreeSpinsCounterConfig : ICustomFreeSpinsIndicatorConfig
    {
        public string CounterContainerId { get; set; } = "fs_meter";
        public string CounterTxtId { get; set; } = "fs_txt";
        public string CounterAnimState { get; set; } = "anim";
        public string CounterShowState { get; set; } = "show";
        public string CounterStaticState { get; set; } = "static";
        public string CounterHideState { get; set; } = "hide";
        public string CounterSoundId { get; set; } = "fs_counter_update";
    }
}
