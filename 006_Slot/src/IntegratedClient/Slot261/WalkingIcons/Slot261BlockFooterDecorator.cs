/*
 * Wraps another walking-icons controller, puts the spin/stop footer into a busy state before icons
 * are created or moved, and then delegates unchanged. The footer changes synchronously, before the
 * inner task is returned, so it changes even if that task later fails.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WalkingIcons;
using TelmeRia.Slot.Footer;

namespace TelmeRia.Slot.Slot.Slot261.WalkingIcons
{
    public class Slot261BlockFooterDecorator : IWalkingIconsController
    {
        private readonly IWalkingIconsController _iconsController;
        private readonly ISpinStopFooter _footer;

        public Slot261BlockFooterDecorator(IWalkingIconsController iconsController, ISpinStopFooter footer)
        {
            _iconsController = iconsController;
            _footer = footer;
        }

        public Task CreateIconsAsync(CancellationToken token)
        {
            // Busy-spin while icons are created.
            _footer.ToBusySpin();
            return _iconsController.CreateIconsAsync(token);
        }

        public Task MoveIconsAsync(CancellationToken token)
        {
            // Busy-stop while icons move.
            _footer.ToBusyStop();
            return _iconsController.MoveIconsAsync(token);
        }

        /// <summary>
        /// Removal delegates only and leaves the footer as it is.
        /// </summary>
        public void RemoveIcons()
        {
            _iconsController.RemoveIcons();
        }
    }
}
