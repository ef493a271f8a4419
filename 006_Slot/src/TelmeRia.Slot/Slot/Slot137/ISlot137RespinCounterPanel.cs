using Monosyne.Actions.Interval;
using TelmeRia.Slot.RespinsSlot;

namespace TelmeRia.Slot.Slot.Slot137
{
    /// <summary>The respin counter panel of Slot137: updates with or without its sound, recovery and completion animations.</summary>
    public interface ISlot137RespinCounterPanel : IRespinCounterPanel
    {
        void ManualUpdate(int respinCount, bool playSound);
        AbstractIntervalAction GetManualUpdateAction(int respinCount, bool playSound);
        AbstractIntervalAction GetRecoveryAction();
        AbstractIntervalAction GetCompleteAction();
    }
}
