/*
 * Extends the sticky icon renderer controller with calls keyed by game mode: pre-sticking icons,
 * pre-sticking base game icons for a slot index, unsticking, and an asynchronous win animation.
 */
using System.Threading;
using System.Threading.Tasks;

using SlotMode = TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes.Slot280GameMode;

namespace TelmeRia.Slot.Slot.Slot280.ReSpins.StickyIcons.Sticky
{
    internal interface ISlot280ModeStickyIconRendererController : ISlot280StickyIconRendererController
    {
        void PreStickIcons(SlotMode mode);
        void PreStickBaseGameIcons(SlotMode mode, int slotIndex);

        void UnStickIconsForMode(SlotMode mode);

        Task PlayWinAnimationAsync(SlotMode mode, CancellationToken token);
    }
}
