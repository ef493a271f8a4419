/*
 * Extends the free-spins counter names with the respin counter's: respin-only and combined
 * free-spin-plus-respin show states, the respin text, the reset animation container and the
 * combined container.
 */
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;

namespace TelmeRia.Slot.Slot.Slot367.Counter
{
    public class Slot367RespinCounterConfig : Slot367FreeSpinsCounterConfig, ICustomRespinCounterConfig
    {
        public string CounterRsShowState { get; set; } = "rs";
        public string CounterFsAndRsShowState { get; set; } = "fs_rs";
        public string ReSpinCounterTxtId { get; set; } = "txt_reSpins";
        public string CounterResetAnimContainerId { get; set; } = "rs_update";
        public string FreeSpinAndRespinContainerId { get; set; } = "fs_rs_counter";
    }
}
