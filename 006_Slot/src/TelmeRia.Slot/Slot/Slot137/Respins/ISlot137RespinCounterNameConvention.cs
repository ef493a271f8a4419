using TelmeRia.Slot.RespinsSlot;

namespace TelmeRia.Slot.Slot.Slot137.Respins
{
    /// <summary>The scene names of the Slot137 respin counter panel: its update sound and update, recovery and completed states.</summary>
    public interface ISlot137RespinCounterNameConvention : IRespinCounterNameConvention
    {
        string PanelUpdateSoundName { get; }
        string PanelUpdateState { get; }
        string PanelRecoveryState { get; }
        string PanelCompletedState { get; }
    }
}
