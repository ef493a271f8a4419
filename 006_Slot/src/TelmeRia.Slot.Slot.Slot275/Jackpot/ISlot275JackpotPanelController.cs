/*
 * Updates the jackpot panel, and resets a single jackpot by id.
 */
namespace TelmeRia.Slot.Slot.Slot275.Jackpot
{
    public interface ISlot275JackpotPanelController
    {
        void Update();
        void Reset(int jackpotId);
    }
}
