/*
 * Reports whether the condition for sending a win message holds.
 */
namespace TelmeRia.Slot.Slot.Slot292
{
    public interface ISendWinMessageConditionProvider
    {
        bool IsConditionSatisfied();
    }
}
