/*
 * Closes a re-spin round. Any social jackpot win is first counted up into the footer win amount.
 * The chip values on the active grid are then collected, the End message is sent and the end popup
 * is awaited. After that the round's win is credited to the session, and the slot is switched back
 * and cleared of re-spin icons and counters. The footer returns to idle only after the progress
 * update has been awaited. The grid type and the base re-spin type both come from the config entry
 * matching the current response's ReSpinModeId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot336.Configs;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;
using TelmeRia.Slot.Slot.Slot336.Providers.ReSpin;
using TelmeRia.Slot.Slot.Slot336.ReSpin.Counter;
using TelmeRia.Slot.Slot.Slot336.ReSpin.GameField;
using TelmeRia.Slot.Slot.Slot336.ReSpin.Processors;
using TelmeRia.Slot.Slot.Slot336.Switcher;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot336.ReSpin.Workers
{
    public class Slot336EndOfReSpinsWorker : IWorker
    {
        /// <summary>
        /// Duration handed to SetAmountAsync for the jackpot count-up.
        /// </summary>
        private const int WinAnimationDuration = 1000;
        private readonly IFooterWinAmountController _winAmountController;
        private readonly ISlot336MaasReSpinProvider _reSpinProvider;
        private readonly ISocialJackpotItemAnticipationController _socialJackpotController;
        private readonly IGameSession _gameSession;
        private readonly IEventAggregator _eventAggregator;
        private readonly ISpinStopFooter _footer;
        private readonly IResponseProvider<Slot336MaasSpinModel> _responseProvider;
        private readonly IReSpinsEndPopupController _reSpinsEndController;
        private readonly Slot336MaasSlotSwitcher _slotSwitcher;
        private readonly Slot336ReSpinCounterController _reSpinsCounterController;
        private readonly IFakeReelsController _fakeReels;
        private readonly IProgressController _progressController;
        private readonly Slot336ReSpinConfig _reSpinConfig;
        private readonly Slot336GameFieldController _gameFieldController;
        private readonly IDictionary<string, ISlot336ReSpinProcessor> _reSpinProcessors;
        private readonly IDictionary<string, CashIcons.ISlot336ChipsValueCollection> _chipValueCollectors;

        public Slot336EndOfReSpinsWorker(
            IEventAggregator eventAggregator,
            ISpinStopFooter footer,
            IResponseProvider<Slot336MaasSpinModel> responseProvider,
            IReSpinsEndPopupController reSpinsEndController,
            Slot336MaasSlotSwitcher slotSwitcher,
            Slot336ReSpinCounterController reSpinsCounterController,
            IFakeReelsController fakeReels,
            IProgressController progressController,
            IList<CashIcons.ISlot336ChipsValueCollection> chipValueCollectors,
            Slot336ReSpinConfig reSpinConfig,
            IList<ISlot336ReSpinProcessor> reSpinProcessors,
            Slot336GameFieldController gameFieldController,
            IFooterWinAmountController winAmountController,
            ISlot336MaasReSpinProvider reSpinProvider,
            ISocialJackpotItemAnticipationController socialJackpotController,
            IGameSession gameSession)
        {
            _eventAggregator = eventAggregator;
            _footer = footer;
            _responseProvider = responseProvider;
            _reSpinsEndController = reSpinsEndController;
            _slotSwitcher = slotSwitcher;
            _reSpinsCounterController = reSpinsCounterController;
            _fakeReels = fakeReels;
            _progressController = progressController;
            _reSpinConfig = reSpinConfig;
            _gameFieldController = gameFieldController;
            // Duplicate ReSpinType values among the processors make ToDictionary throw while the
            // worker is being built.
            _reSpinProcessors = reSpinProcessors.ToDictionary(x => x.ReSpinType);
            // Chip collectors are also keyed by ReSpinType, but they are looked up by grid type
            // below, so their ReSpinType values must match config GridType strings such as
            // "regular".
            _chipValueCollectors = chipValueCollectors.ToDictionary(x => x.ReSpinType);
            _winAmountController = winAmountController;
            _reSpinProvider = reSpinProvider;
            _socialJackpotController = socialJackpotController;
            _gameSession = gameSession;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            if (_responseProvider.Current.SocialJackpot != null)
            {
                // The fractional part is dropped before adding. For example, a current amount of
                // 500 and a JackpotWin of 120.7 floor to 120, giving a target of 620. The count-up
                // is awaited, so it finishes before the grids are enabled.
                var win = (long) Math.Floor(_responseProvider.Current.SocialJackpot.JackpotWin);
                await _winAmountController.SetAmountAsync(_winAmountController.CurrentWinAmount + win,
                    WinAnimationDuration, token);
            }

            var reSpinInfo = _reSpinConfig.ReSpinInfos.FirstOrDefault(x => x.ReSpinModeId ==
                                                                           _responseProvider.Current.ReSpinModeId);
            // Both fallbacks come from one lookup. Without a matching entry the grid type is
            // "regular" and the base type is "BLUE", and each must exist as a key in its
            // dictionary.
            var gridType = reSpinInfo?.GridType ?? "regular";
            var reSpinBaseType = reSpinInfo?.BaseReSpinType ?? "BLUE";


            _gameFieldController.EnableGrids();
            _reSpinsCounterController.Static(_responseProvider.Current.ReSpinCounters);
            _socialJackpotController.Disable();
            // Awaited, so chip collection completes before the footer goes busy and the End
            // message is sent.
            await _chipValueCollectors[gridType].CollectChipValuesAsync(token);

            _footer.ToBusyStop();
            _eventAggregator.SendMessage<End>();

            await _reSpinsEndController.ShowPopupAsync(token);

            // Coins are credited only after the end popup has been awaited, and before the slot
            // switch.
            _gameSession.AddToCoinsFromSlot(_responseProvider.Current.WinAmount);

            // Switches to mode 0 directly rather than to a mode resolved through the re-spin
            // provider.
            await _slotSwitcher.SwitchAsync(0, token);

            // Icons are removed by the base-type processor only after the switch has completed.
            _reSpinProcessors[reSpinBaseType].RemoveIcons();

            _fakeReels.UpdateFakeReels();

            // Counters are cleared using the same ReSpinCounters that were made static above.
            _reSpinsCounterController.ClearCounters(_responseProvider.Current.ReSpinCounters);
            await _progressController.UpdateProgressAsync(token);

            // The footer leaves re-spin mode and goes idle only after the progress update has
            // finished. The win amount controller is reset as the very last step.
            _footer.SetReSpinMode(false);
            _footer.ToIdleSpin();
            _winAmountController.Reset();
        }
    }
}
