/*
 * Supplies the scene node ids, state-machine event names and sound id that a custom free-spins
 * indicator uses for its counter; each value is a settable default.
 */
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;

namespace TelmeRia.Slot.Slot.Slot390.Config
{
  public class Slot390FreeSpinsCounterConfig : ICustomFreeSpinsIndicatorConfig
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
