/*
 * Moves the game from the regular spin into free spins. It sets the footer and the top tapes,
 * switches the slot to free-spins mode and shows the free-spins counter taken from the current
 * response. It then puts the genie into idle and updates spin progress with icon removal. After a
 * timed wait it sets up the walking icons for the round. Each step runs in sequence, and
 * cancellation is honoured during the awaited progress update, wait and icon creation.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WalkingIcons;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot261.WalkingIcons;
using TelmeRia.Slot.Slot.Slot348.FakeReels;
using TelmeRia.Slot.Slot.Slot348.Genie;
using TelmeRia.Slot.Slot.Slot348.Progress;
using TelmeRia.Slot.Slot.Slot348.Progress.Panel;
using Monosyne;
using XLog;
using Log = XLog.LogManager;

namespace TelmeRia.Slot.Slot.Slot348.FreeSpins.Workers
{
    internal class Slot348BeginFreeSpinsWorker : IWorker
    {
        private readonly Slot261RandomWalkingIconsDataProvider _iconsDataProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlot348IndicatorController _indicatorController;
        private readonly ISpinProgressController _progressController;
        private readonly IWalkingIconsController _iconsController;
        private readonly ISlotSwitcherController _switcherController;
        private readonly Slot348TopTapesReplacer _tapesReplacer;
        private readonly Slot348GenieController _genieAnimController;
        private readonly ISpinStopFooter _footer;
        private readonly IFramePulse _framePulse;

        public Slot348BeginFreeSpinsWorker(
            ISlotSwitcherController switcherController,
            ISlot348IndicatorController indicatorController,
            IResponseProvider<SpinResponse> responseProvider,
            Slot261RandomWalkingIconsDataProvider iconsDataProvider,
            ISpinProgressController progressController,
            IWalkingIconsController iconsController,IFramePulse framePulse,
            Slot348TopTapesReplacer tapesReplacer, Slot348GenieController genieAnimController, ISpinStopFooter footer)
        {
            _switcherController = switcherController;
            _indicatorController = indicatorController;
            _responseProvider = responseProvider;
            _iconsDataProvider = iconsDataProvider;
            _progressController = progressController;
            _iconsController = iconsController;
            _framePulse = framePulse;
            _tapesReplacer = tapesReplacer;
            _genieAnimController = genieAnimController;
            _footer = footer;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            _footer.ToBusyStop();
            // Tapes are replaced with argument 0 before the switch to free spins.
            _tapesReplacer.ReplaceTopTapes(0);
            _switcherController.SwitchToFreeSpins();
            _indicatorController.ToFreeSpins();
            // The counter shows the full number of entries in the response's FreeSpins list at the
            // start of the round.
            _indicatorController.UpdateFreeSpinsCounter(_responseProvider.Current.FreeSpins.Count);
            _genieAnimController.OnIdleGenie();
            // Progress is updated with removeIcons set to true, and this is awaited before the
            // wait and before the new walking icons are created.
            await _progressController.UpdateStateAsync(token, removeIcons: true);
            await GameTimer.Wait(1000, _framePulse, token);
            // The count of 8 is set on the icons data provider just before icon creation is
            // requested.
            _iconsDataProvider.SetIconsCount(8);
            await _iconsController.CreateIconsAsync(token);
        }
    }
}
