/*
 * Looks up a jackpot amount by id, with collected defaulting to false. It also returns the winning
 * jackpot data and the rare win.
 */
namespace TelmeRia.Slot.Slot.Slot275.Jackpot
{
    public interface ISlot275JackpotDataProvider
    {
        long GetJackpotAmountById(int id, bool collected = false);
        Slot275JackpotData GetWinJackpotData();
        long GetRareWin();
    }
}
