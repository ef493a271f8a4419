/*
 * Ends double respins. It starts restoring the view reels in the background, marks the counter
 * complete, and runs the win processor on the left and right win data. It then resets the footer,
 * shows the total win and stops the music. Next it waits for the restore, shows the end popup and
 * removes the sticky icons. It switches back to free spins or to the regular slot, depending on
 * whether free spins are active. Last, it resets the total, enables the base game jackpot panel,
 * and sends the End and Win messages.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Switcher;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot305.Sounds;
using TelmeRia.Slot.Slot.Slot317.HoldScat;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Counter;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Sticky;
using TelmeRia.Slot.Slot.Slot356.Configs;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using Slots.Common;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Processors
{
    internal class Slot356EndDoubleReSpinsProcessor : IEndReSpinsProcessor
    {
        private readonly ISlot356EndDoubleReSpinsWinProcessor _doubleReSpinsWinProcessor;
        private readonly Slot356RsReelEnginesController _reelEnginesController;
        private readonly ISpinStopFooter _footer;
        private readonly Slot356DoubleRsWinAmountController _winAmountController;
        private readonly ISlot356DoubleRsWinDataProvider _dataProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot356SlotSwitcherConfig _switcherConfig;
        private readonly Slot356DoubleCounterUiController _uiController;
        private readonly Slot356StickyIconsController _stickyIconsController;
        private readonly Slot317HoldScatViewReelsRestorer _holdScatViewReelsRestorer;
        private readonly IActiveJackpotPanelController _jackpotPanel;
        private readonly ISlotSwitcherControllerWithModes _slotSwitcher;
        private readonly IReSpinsEndPopupController _endPopupController;
        private readonly Slot305GameMusicController _musicController;
        private readonly ISlotStateProvider _slotStateProvider;
        /// <summary>
        /// Looked up once by the key "IsFreeSpinsActive". ProcessAsync checks it four times, and
        /// each check reads it again.
        /// </summary>
        private readonly ICondition _freeSpinsActiveCondition;
        public string ReSpinsType { get; }


        public Slot356EndDoubleReSpinsProcessor(string reSpinsType,
            ISlot356EndDoubleReSpinsWinProcessor doubleReSpinsWinProcessor,
            Slot356RsReelEnginesController reelEnginesController,
            ISpinStopFooter footer,
            Slot356DoubleRsWinAmountController winAmountController,
            ISlot356DoubleRsWinDataProvider dataProvider,
            IEventAggregator eventAggregator,
            IConditionProvider conditionProvider,
            IResponseProvider<SpinResponse> responseProvider,
            Slot356SlotSwitcherConfig switcherConfig,
            Slot356DoubleCounterUiController uiController,
            Slot356StickyIconsController stickyIconsController,
            Slot317HoldScatViewReelsRestorer holdScatViewReelsRestorer,
            IActiveJackpotPanelController jackpotPanel,
            ISlotSwitcherControllerWithModes slotSwitcher,
            IReSpinsEndPopupController endPopupController,
            Slot305GameMusicController musicController,
            ISlotStateProvider slotStateProvider)
        {
            _doubleReSpinsWinProcessor = doubleReSpinsWinProcessor;
            _reelEnginesController = reelEnginesController;
            _footer = footer;
            _winAmountController = winAmountController;
            _dataProvider = dataProvider;
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
            _switcherConfig = switcherConfig;
            _uiController = uiController;
            _stickyIconsController = stickyIconsController;
            _holdScatViewReelsRestorer = holdScatViewReelsRestorer;
            _jackpotPanel = jackpotPanel;
            _slotSwitcher = slotSwitcher;
            _endPopupController = endPopupController;
            _musicController = musicController;
            _slotStateProvider = slotStateProvider;
            ReSpinsType = reSpinsType;
            _freeSpinsActiveCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpinsActive");
        }

        public async Task ProcessAsync(CancellationToken token)
        {
            // The restore starts first and runs while the wins are processed. It is awaited only
            // after the music stops, before the end popup.
            var restoreTask = _holdScatViewReelsRestorer.RestoreViewReelsAsync(token);
            // One response snapshot serves every amount below, so all of them come from the same
            // spin response.
            var response = _responseProvider.Current;

            _uiController.Completed();

            var (leftSlotData, rightSlotData) = _dataProvider.GetWinData();

            // In free spins, the total is what free spins had won before this feature: with
            // FreeSpinsAmount 500 and WinAmount 120 it is 380. Outside free spins, TotalAmount is
            // not set here.
            if (_freeSpinsActiveCondition.IsSatisfied())
            {
                var totalWin = response.FreeSpinsAmount - response.WinAmount;
                _winAmountController.TotalAmount = totalWin;
            }

            // Empty icons are set before the win processor plays the left and right win data.
            _reelEnginesController.SetEmptyIconForDoubleRsEngines();
            await _doubleReSpinsWinProcessor.ProcessAsync(leftSlotData, rightSlotData, token)
                .WithCancellation(token);

            _footer.ToIdleSpin();
            _footer.SetReSpinMode(false);
            // Shows FreeSpinsAmount in free spins, otherwise the response's WinAmount.
            _winAmountController.Set(_freeSpinsActiveCondition.IsSatisfied() ? response.FreeSpinsAmount : response.WinAmount);
            // Music is stopped, the restore is awaited, then a fade stop runs before the end
            // popup.
            _musicController.StopAllMusic();
            await restoreTask;
            _musicController.StopAllMusicWithFade();
            await _endPopupController.ShowPopupAsync(token);
            // Sticky icons are removed only after the end popup closes, so they stay visible under
            // it.
            _stickyIconsController.RemoveAll();
            if (_freeSpinsActiveCondition.IsSatisfied())
            {
                _slotSwitcher.SwitchToFreeSpins(_switcherConfig.FreeSpinsSlotMode);
                _footer.SetFreeSpinMode(true);
                _musicController.PlayFreeSpinsMusic();
            }
            else
            {
                _slotSwitcher.SwitchToRegular(_switcherConfig.RegularSlotMode);


                // Outside free spins, base game music plays only when autospins are on.
                if (_slotStateProvider.IsAutospins)
                {
                    _musicController.PlayBaseGameMusic();
                }
            }

            _jackpotPanel.EnablePanel("BaseGame");
            // TotalAmount is set back to 0 after the slot mode switch, clearing the value set for
            // free spins above.
            _winAmountController.TotalAmount = 0;
            _footer.ToBusySpin();

            // End and Win are sent without being awaited. FreeSpinsAmount is cast to long for the
            // Win message, and the message's second argument is 0.
            _eventAggregator.SendMessageAsync<End>();

            _eventAggregator.SendMessageAsync(new global::TelmeRia.Shared.Slot.Events.SlotEvents.Win(
                _freeSpinsActiveCondition.IsSatisfied() ? (long) response.FreeSpinsAmount : response.WinAmount, 0));
        }
    }
}
