/*
 * Restores the free-spins scene when a session resumes inside free spins. It clears the sticky
 * icons, switches to free-spins mode, restores the counter and the idle genie, waits, and creates
 * 8 walking icons. Unlike the begin worker, it sets no footer or top tapes and does not update
 * progress.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WalkingIcons;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot261.WalkingIcons;
using TelmeRia.Slot.Slot.Slot348.Genie;
using TelmeRia.Slot.Slot.Slot348.Progress.Panel;
using TelmeRia.Slot.Slot.Slot348.StickyIcons;
using Monosyne;
using XLog;
using Log = XLog.LogManager;

namespace TelmeRia.Slot.Slot.Slot348.FreeSpins.Workers
{
    internal class Slot348FreeSpinsRecoveryWorker : IWorker
    {
        private readonly Slot261RandomWalkingIconsDataProvider _iconsDataProvider;
        private readonly Slot348StickyIconsController _stickyIconsController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlot348IndicatorController _indicatorController;
        private readonly ISlotSwitcherController _switcherController;
        private readonly IWalkingIconsController _iconsController;
        private readonly Slot348GenieController _genieAnimController;
        private readonly IFramePulse _framePulse;

        public Slot348FreeSpinsRecoveryWorker(
            ISlotSwitcherController switcherController,
            ISlot348IndicatorController indicatorController,
            IResponseProvider<SpinResponse> responseProvider,
            Slot261RandomWalkingIconsDataProvider iconsDataProvider,
            IWalkingIconsController iconsController,
            Slot348StickyIconsController stickyIconsController,
            IFramePulse framePulse, Slot348GenieController genieAnimController)
        {
            _switcherController = switcherController;
            _indicatorController = indicatorController;
            _responseProvider = responseProvider;
            _iconsDataProvider = iconsDataProvider;
            _iconsController = iconsController;
            _stickyIconsController = stickyIconsController;
            _framePulse = framePulse;
            _genieAnimController = genieAnimController;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // Any non-zero ReSpinCount in the current response skips the whole restore, leaving
            // the scene as it is.
            if (_responseProvider.Current.ReSpinCount != 0)
            {
                return;
            }
            // Sticky icons are removed first, so none are left on the reels when the walking icons
            // are created below.
            _stickyIconsController.RemoveIcons();
            _switcherController.SwitchToFreeSpins();
            _indicatorController.ToFreeSpins();
            // As in the begin worker, the counter shows the full FreeSpins list count.
            _indicatorController.UpdateFreeSpinsCounter(_responseProvider.Current.FreeSpins.Count);
            _genieAnimController.OnIdleGenie();
            await GameTimer.Wait(1000, _framePulse, token);
            // The icon count is set right before creation, as in the begin worker.
            _iconsDataProvider.SetIconsCount(8);
            await _iconsController.CreateIconsAsync(token);
        }
    }
}
