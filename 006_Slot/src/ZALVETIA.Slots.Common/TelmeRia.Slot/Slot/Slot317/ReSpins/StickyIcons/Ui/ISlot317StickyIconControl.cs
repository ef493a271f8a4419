/*
 * Internal view for one Slot317 sticky icon. It reports its IconIndex, takes a value and a
 * position, and starts a landing animation synchronously. It also offers awaitable win and
 * multiplier animations, with the multiplier given as text.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons.Ui
{
    /// <summary>
    /// Slot317 sticky icon ui control.
    /// </summary>
    internal interface ISlot317StickyIconControl
    {
        IconIndex IconIndex { get; }
        
        void SetValue(double value);

        void SetPosition(Vector2D pos);

        void ShowLandingAnimation();

        Task ShowWinAnimationAsync(CancellationToken token);

        Task MultiplierAsync(string multiplier, CancellationToken token);
    }
}
