/*
 * Plays the final win animation over all stuck icons, then clears them from the sticky controller.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot339.ReSpins.StickyIcons;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins
{
    internal class Slot339ReSpinEndWinAnimationWorker : IWorker
    {
        private readonly Slot339StickyIconsController _iconsController;
        private readonly Slot339ReSpinFinalWinAnimator _iconAnimator;

        public Slot339ReSpinEndWinAnimationWorker(Slot339StickyIconsController iconsController,
            Slot339ReSpinFinalWinAnimator iconAnimator)
        {
            _iconsController = iconsController;
            _iconAnimator = iconAnimator;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            await _iconAnimator.RunAllIconsWinAnimationAsync(token);
            // Removal waits for the whole animation; if that await throws on cancellation or
            // failure, the stuck icons stay in place.
            _iconsController.RemoveStickedIcons();
        }
    }
}
