/*
 * Plays Slot356 respin win animations for one slot side: plain win, multiplier win, multiplier,
 * coins with multiplier and coins, plus a coins node moved to the footer.
 */
using System.Threading;
using System.Threading.Tasks;

using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Win
{
    public interface ISlot356ReSpinsWinAnimationController
    {
        string SlotSide { get; }

        /// <summary>
        /// Synchronous; returns the scene node rather than awaiting an animation.
        /// </summary>
        AbstractNode GetCoinsAnimationAndMoveToFooter();

        Task ShowWinAnimationAsync(CancellationToken token);

        Task ShowMultiplierWinAnimationAsync(
            int multiplier,
            CancellationToken token
        );

        Task ShowMultiplierAnimationAsync(
            int multiplier,
            CancellationToken token
        );

        Task ShowCoinsMultiplierAnimationAsync(
            int multiplier,
            CancellationToken token
        );

        Task ShowCoinsAnimationAsync(CancellationToken token);
    }
}
