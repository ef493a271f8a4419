/*
 * Supplies the respin counter's panel and text node names and the states used to show and hide the
 * panel.
 */
using TelmeRia.Slot.RespinsSlot;

namespace TelmeRia.Slot.Slot.Slot190.RespinCounter
{
    public class Slot190RespinCounterNameCounvention : IRespinCounterNameConvention
    {
        public string PanelName => "respin_panel";
        public string CounterTextName => "respin_txt";
        public string PanelShowState => "show";
        public string PanelHideState => "default";
    }
}
