/*
 * Names the scene node ids, animation states and sound id a custom free-spins counter uses: its
 * container, its text, its show, animate, static and hide states, and its update sound.
 */
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;

namespace TelmeRia.Slot.Slot.Slot367.Counter
{
    public class Slot367FreeSpinsCounterConfig : ICustomFreeSpinsIndicatorConfig
    {
        public string CounterContainerId { get; set; } = "counter_all";
        public string CounterTxtId { get; set; } = "txt_freeSpins";
        public string CounterAnimState { get; set; } = "win";
        public string CounterShowState { get; set; } = "fs";
        public string CounterStaticState { get; set; } = "static";
        public string CounterHideState { get; set; } = "default";
        public string CounterSoundId { get; set; } = "fs_counter_update";
    }
}
