/*
 * Starts a re-spin round from the latest spin response. The response's re-spin mode id is resolved
 * into a counter name, a slot mode and a base re-spin type. The footer is then put into a busy
 * re-spin state and the reels are cleared. The start popup and the slot switch are awaited in
 * turn, so counters are only set up once the switched slot is in place. The processor for the base
 * type runs last.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot336.Configs;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;
using TelmeRia.Slot.Slot.Slot336.Providers.ReSpin;
using TelmeRia.Slot.Slot.Slot336.ReSpin.Counter;
using TelmeRia.Slot.Slot.Slot336.ReSpin.Processors;
using TelmeRia.Slot.Slot.Slot336.Switcher;

namespace TelmeRia.Slot.Slot.Slot336.ReSpin.Workers
{
    public class Slot336BeginReSpinsWorker : IWorker
    {
        private readonly IResponseProvider<Slot336MaasSpinModel> _responseProvider;
        private readonly ISpinStopFooter _footer;
        private readonly Slot336MaasSlotSwitcher _slotSwitcher;
        private readonly IReSpinsStartPopupController _startPopupController;
        private readonly Slot336ReSpinReelStateController _reSpinsReelStateController;
        private readonly Slot336ReSpinCounterController _reSpinsCounterController;
        private readonly IFakeReelsController _fakeReels;
        private readonly ISlot336MaasReSpinProvider _reSpinProvider;
        private readonly Slot336ReSpinConfig _reSpinConfig;
        private readonly IDictionary<string, ISlot336ReSpinProcessor> _reSpinProcessors;
        private readonly ICondition _isFirstReSpin;

        public Slot336BeginReSpinsWorker(
            IResponseProvider<Slot336MaasSpinModel> responseProvider,
            ISpinStopFooter footer,
            Slot336MaasSlotSwitcher slotSwitcher,
            IReSpinsStartPopupController startPopupController,
            Slot336ReSpinReelStateController reSpinsReelStateController,
            Slot336ReSpinCounterController reSpinsCounterController,
            IConditionProvider conditionProvider,
            IFakeReelsController fakeReels,
            ISlot336MaasReSpinProvider reSpinProvider,
            Slot336ReSpinConfig reSpinConfig,
            IList<ISlot336ReSpinProcessor> reSpinProcessors)
        {
            _responseProvider = responseProvider;
            _footer = footer;
            _slotSwitcher = slotSwitcher;
            _startPopupController = startPopupController;
            _reSpinsReelStateController = reSpinsReelStateController;
            _reSpinsCounterController = reSpinsCounterController;
            _fakeReels = fakeReels;
            _reSpinProvider = reSpinProvider;
            _reSpinConfig = reSpinConfig;
            // Processors are keyed by their ReSpinType. ToDictionary throws here if two of them
            // report the same type, so a duplicate registration fails when the worker is built.
            _reSpinProcessors = reSpinProcessors.ToDictionary(x => x.ReSpinType);
            // The condition is fetched once by name, but IsSatisfied is evaluated afresh on every
            // DoWorkAsync call.
            _isFirstReSpin = conditionProvider.GetCondition<ICondition>("IsFirstReSpin");
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            var reSpinCounterState = _reSpinProvider.GetReSpinCounterName(_responseProvider.Current.ReSpinModeId);
            var reSpinSlotMode = _reSpinProvider.GetReSpinSlotModeId(_responseProvider.Current.ReSpinModeId);
            // Takes the first config entry whose ReSpinModeId matches the response. If none
            // matches, or its BaseReSpinType is null, this falls back to "BLUE". That key still
            // needs a registered processor, or the lookup at the end throws KeyNotFoundException.
            var reSpinBaseType =
                _reSpinConfig.ReSpinInfos.FirstOrDefault(x => x.ReSpinModeId == _responseProvider.Current.ReSpinModeId)
                    ?.BaseReSpinType ?? "BLUE";

            _footer.ToBusyStop();

            if (_isFirstReSpin.IsSatisfied())
            {
                // If the condition does not hold, the footer win is left as it was.
                _footer.ResetWin();
            }
            _footer.SetReSpinMode(true);

            _reSpinsReelStateController.CleanReels();
            _fakeReels.UpdateFakeReels();

            // A response with free spins shows FreeSpinAccumulatedWin in the footer. A
            // TotalFreeSpinCount of 0 leaves the footer value untouched.
            if (_responseProvider.Current.TotalFreeSpinCount > 0)
            {
                _footer.SetWin(_responseProvider.Current.FreeSpinAccumulatedWin);
            }

            await _startPopupController.ShowPopupAsync(token);

            await _slotSwitcher.SwitchAsync(reSpinSlotMode, token);

            _reSpinsCounterController.EnableCounters(reSpinCounterState);
            _reSpinsCounterController.WinAnimation(_responseProvider.Current.ReSpinCounters);
            _reSpinsCounterController.SetCounter(_responseProvider.Current.ReSpinCounters);

            // Previous is read with ?., so a null previous response gives null, the comparison is
            // false and processing goes ahead. Only a previous response with TotalFreeSpinCount
            // above 0 ends the work here. In that case counters are shown but the processor does
            // not run.
            if (_responseProvider.Previous?.TotalFreeSpinCount > 0)
            {
                return;
            }

            // Passes false for the flag that the recovery worker sets to true.
            await _reSpinProcessors[reSpinBaseType].ProcessAsync(token, false);
        }
    }
}
