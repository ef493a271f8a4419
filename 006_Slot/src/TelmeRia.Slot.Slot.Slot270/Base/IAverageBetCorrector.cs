/*
 * Sets the average bet id from a mode id or from the current mode, and resets the total bet.
 */
namespace TelmeRia.Slot.Slot.Slot270
{
    public interface IAverageBetCorrector
    {
        void ManuallySetAverageBetId(int modeId);
        void SetAverageBetFromCurrentModeId();
        void ResetTotalBet();
    }
}
