/*
 * Scene names for the respin counter panel, its text and its show and hide states.
 */
namespace TelmeRia.Slot.RespinsSlot;

public interface IRespinCounterNameConvention
{
    string PanelName { get; }
    string CounterTextName { get; }
    string PanelShowState { get; }
    string PanelHideState { get; }
}
