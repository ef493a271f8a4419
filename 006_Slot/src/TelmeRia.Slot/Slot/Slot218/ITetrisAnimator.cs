using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.SlotCommon.Slot218;

namespace TelmeRia.Slot.Slot.Slot218
{
    /// <summary>
    /// What slot 218's re-spins field shows (Slot218TetrisAnimator): the eggs growing and falling, the burning of a
    /// collected line's eggs, the field shifting down, the prize egg and the jackpot popups.
    /// </summary>
    public interface ITetrisAnimator
    {
        void PutStaticIconsOnPositions(IReadOnlyList<IReadOnlyList<int>> initialIcons);

        void HardSetToEmptyIcon();

        void SetAllStoppedToEmpty();

        void SetPrizeEgg(double prize);

        void Clear();

        Task GrowEggsAsync(IReadOnlyList<TetrisFallingItemData> eggs);

        Task FallEggsAsync(IReadOnlyList<TetrisFallingItemData> eggs);

        void TurnOnBurningIndicator(int multiplier);

        void TurnOffBurningIndicator(int multiplier);

        Task ShiftFieldOneLineDownAsync();

        Task BurnWhiteEggAsync(int column, int iconId);

        Task BurnGoldenEggAsync(int column, int iconId, long payAmount, long balanceAfterPayment, bool isJackpot);

        Task BurnColorEggAsync(int column, int iconId);

        Task ShowJackpotPopupAsync(long winAmount, JackpotTypes jackpot, int multiplier, bool isGold);

        Task ShowJackpotFreeSpinsPopupAsync(int freeSpinsCount);
    }
}
