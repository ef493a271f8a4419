using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot268
{
    /// <summary>What the re-spins popups show: the re-spins' count and their win.</summary>
    public class Slot268ReSpinsPopupDataProvider
    {
        public int GetReSpinCount(SpinResponse response) => response.TotalReSpins > 0 ? response.TotalReSpins : response.ReSpinCount;

        public long GetWinAmount(SpinResponse response) => response.WinAmount;
    }
}
