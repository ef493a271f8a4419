/*
 * The free-spins total win shown in the footer: a settable current total, a digit animation that
 * is either fire-and-forget or awaited with cancellation, a call to end the animation, and a
 * reset.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.Footer
{
    public interface IFooterFreeSpinsTotalWinController
    {
        long CurrentTotalWin { get; set; }
        void StartDigitAnimation(long winAmount);
        /// <summary>
        /// When called through this interface, the 400 default comes from this declaration,
        /// whatever default an implementation declares.
        /// </summary>
        Task StartDigitAnimationAsync(long winAmount, CancellationToken token, int animationDuration = 400);
        void EndAnimation();
        void ResetCurrentTotalWin();
    }
}
