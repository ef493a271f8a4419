/*
 * Names the scene nodes and animation states for this mode's re-spin counter panel.
 */
namespace TelmeRia.Slot.Slot.Slot280.Slots.AllMine.ReSpins.Panels;

using RespinsSlot;

public class Slot280AMRespinCounterNameConvention : IRespinCounterNameConvention
{
    public string PanelName => "respin_panel_3";

    public string CounterTextName => "respin_txt";

    public string PanelShowState => "show";

    public string PanelHideState => "default";
}
