/*
 * Extends the Slot280 sticky renderer controller with pre-stick and win animation calls keyed by
 * an integer mode instead of Slot280GameMode.
 */
using TelmeRia.Slot.Slot.Slot280.ReSpins.StickyIcons.Sticky;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot305.ReSpins.StickyIcons
{
    internal interface ISlot305StickyIconRendererController : ISlot280StickyIconRendererController
    {
        void PreStickIcons(int mode);

        Task PlayWinAnimationAsync(int mode, CancellationToken token);
    }
}
