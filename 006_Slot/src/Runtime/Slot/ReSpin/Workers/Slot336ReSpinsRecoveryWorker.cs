/*
 * Restores a re-spin round when a game starts mid-round. It rebuilds the re-spin state from the
 * start-game response instead of a spin response. The footer enters re-spin mode, the Start
 * message is sent and the reels are cleared. Counters are set up before the slot switch is
 * awaited. After the switch, the engine icons are set from the saved view reels, sticky icons are
 * removed and the footer is set to the accumulated win. The base-type processor then runs with its
 * flag set to true. Unlike the begin worker, this worker shows no popup and skips the
 * first-re-spin win reset.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot273.Icons;
using TelmeRia.Slot.Slot.Slot336.Configs;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;
using TelmeRia.Slot.Slot.Slot336.Model.StartGame;
using TelmeRia.Slot.Slot.Slot336.Providers.ReSpin;
using TelmeRia.Slot.Slot.Slot336.ReSpin.Counter;
using TelmeRia.Slot.Slot.Slot336.ReSpin.Processors;
using TelmeRia.Slot.Slot.Slot336.Switcher;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot336.ReSpin.Workers
{
    public class Slot336ReSpinsRecoveryWorker : IWorker
    {
        private readonly ISpinStopFooter _footer;
        private readonly IResponseProvider<Slot336MaasSpinModel> _spinResponseProvider;
        private readonly IResponseProvider<Slot336MaasStartGameModel> _startGameResponseProvider;
        private readonly Slot336MaasSlotSwitcher _slotSwitcher;
        private readonly Slot336ReSpinReelStateController _reSpinsReelStateController;
        private readonly Slot336ReSpinCounterController _reSpinCounterController;
        private readonly IEventAggregator _eventAggregator;
        private readonly IStickyIconController _stickyIconController;
        private readonly IFakeReelsController _fakeReels;
        private readonly ISlot336MaasReSpinProvider _reSpinProvider;
        private readonly Slot273IconsSwitcher _iconsSwitcher;
        private readonly Slot336ReSpinConfig _reSpinConfig;
        private readonly IDictionary<string, ISlot336ReSpinProcessor> _reSpinProcessors;

        public Slot336ReSpinsRecoveryWorker(
            ISpinStopFooter footer,
            IResponseProvider<Slot336MaasSpinModel> spinResponseProvider,
            IResponseProvider<Slot336MaasStartGameModel> startGameResponseProvider,
            Slot336MaasSlotSwitcher slotSwitcher,
            Slot336ReSpinReelStateController reSpinsReelStateController,
            Slot336ReSpinCounterController reSpinCounterController,
            IEventAggregator eventAggregator,
            IStickyIconController stickyIconController,
            IFakeReelsController fakeReels,
            ISlot336MaasReSpinProvider reSpinProvider,
            Slot273IconsSwitcher iconsSwitcher,
            IList<ISlot336ReSpinProcessor> reSpinProcessors,
            Slot336ReSpinConfig reSpinConfig)
        {
            _footer = footer;
            _spinResponseProvider = spinResponseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _slotSwitcher = slotSwitcher;
            _reSpinsReelStateController = reSpinsReelStateController;
            _reSpinCounterController = reSpinCounterController;
            _eventAggregator = eventAggregator;
            _stickyIconController = stickyIconController;
            _fakeReels = fakeReels;
            _reSpinProvider = reSpinProvider;
            _iconsSwitcher = iconsSwitcher;
            _reSpinConfig = reSpinConfig;
            // Duplicate ReSpinType values make ToDictionary throw when the worker is built.
            _reSpinProcessors = reSpinProcessors.ToDictionary(x => x.ReSpinType);
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // Every lookup here reads ReSpinModeId from the start-game response.
            var reSpinCounterState =
                _reSpinProvider.GetReSpinCounterName(_startGameResponseProvider.Current.ReSpinModeId);
            var reSpinSlotMode = _reSpinProvider.GetReSpinSlotModeId(_startGameResponseProvider.Current.ReSpinModeId);
            // Falls back to "BLUE" when no config entry matches or its BaseReSpinType is null.
            // That key needs a processor, or the final lookup throws.
            var reSpinBaseType =
                _reSpinConfig.ReSpinInfos
                    .FirstOrDefault(x => x.ReSpinModeId == _startGameResponseProvider.Current.ReSpinModeId)
                    ?.BaseReSpinType ?? "BLUE";

            _footer.ToBusyStop();

            _footer.SetReSpinMode(true);
            // Sends Start, which the begin worker in this folder does not send.
            _eventAggregator.SendMessage<Start>();

            _reSpinsReelStateController.CleanReels();

            _reSpinCounterController.EnableCounters(reSpinCounterState);
            // Uses UpdateAnimation, not WinAnimation, and runs before the slot switch, while the
            // begin worker sets counters after switching.
            _reSpinCounterController.UpdateAnimation(_startGameResponseProvider.Current.ReSpinCounters);

            await _slotSwitcher.SwitchAsync(reSpinSlotMode, token);

            // Runs after the switch has been awaited. The engine gets the start-game view reels
            // passed through Transpose() for the re-spin slot mode.
            _iconsSwitcher.SetCurrentIconsForEngine(reSpinSlotMode,
                _startGameResponseProvider.Current.ViewReels.Transpose());
            _stickyIconController.RemoveIcons();

            _fakeReels.UpdateFakeReels();

            // The accumulated win is set unconditionally, unlike the begin worker, which only sets
            // a win when free spins remain.
            _footer.SetWin(_startGameResponseProvider.Current.AccumulatedWin);

            // true marks this as a recovery run for the processor. The call is not skipped based
            // on any previous response.
            await _reSpinProcessors[reSpinBaseType].ProcessAsync(token, true);
        }
    }
}
