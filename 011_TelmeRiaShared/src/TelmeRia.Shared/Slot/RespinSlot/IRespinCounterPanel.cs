/*
 * Respin counter panel whose show, update, decrement and hide operations come both as immediate
 * calls and as Get…Action methods that return interval actions.
 */
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.RespinsSlot;

public interface IRespinCounterPanel
{
    void Show();
    void Show(int respinCount);
    void ManualUpdate(int respinCount);
    void Decrement();
    void Hide();

    AbstractIntervalAction GetShowAction();
    AbstractIntervalAction GetShowAction(int respinCount);
    AbstractIntervalAction GetManualUpdateAction(int respinCount);
    AbstractIntervalAction GetDecrementAction();  
    AbstractIntervalAction GetHideAction();

}
