/*
 * Ends a re-spin round and returns the slot to free spins or the base game. It announces the end,
 * adds a rounded communal jackpot win to the footer with a one-second count-up, and updates the
 * progress bar, resetting it when the progressive maximum is reached. It then switches mode and
 * reels depending on whether free spins remain. Finally it restores the last bet, the base-game
 * jackpot panel and the idle footer, credits the footer win to the session outside free spins, and
 * resets the footer amount, so crediting must stay before the reset.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Switcher;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot339.Progress.Panel.Data;
using TelmeRia.Slot.Slot.Slot339.Progress.Panel.UI;
using TelmeRia.Slot.Slot.Slot339.ReSpins.FakeReels;
using TelmeRia.Slot.Events;
using Slots.Common;
using RespinEvents = TelmeRia.Slot.Events.RespinEvents;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins
{
    internal class Slot339EndReSpinsWorker : IWorker
    {
        /// <summary>
        /// Milliseconds for the footer count-up of the jackpot win.
        /// </summary>
        private const int WinAnimationDuration = 1000;
        private readonly IFooterWinAmountController _winAmountController;
        private readonly IMultiModeSlotSwitcher _switcher;
        private readonly IResponseProvider<SpinResponse> _spinResponse;
        private readonly ISpinStopFooter _footer;
        private readonly IGameSession _gameSession;
        private readonly IActiveJackpotPanelController _jackpotPanel;
        private readonly Slot339ProgressBarController _progressBarController;
        private readonly Slot339ViewReelsController _viewReelsController;
        private readonly ISlot339ProgressPanelDataProvider _dataProvider;
        private readonly IAverageBetController _averageBetController;
        /// <summary>
        /// Resolved under the key "IsMaxProgressive"; when satisfied, the progress items are reset.
        /// </summary>
        private readonly ICondition _superReSpinsEndCondition;
        private readonly ICondition _isFs;
        private readonly IEventAggregator _eventAggregator;

        public Slot339EndReSpinsWorker(
            IFooterWinAmountController winAmountController,
            IConditionProvider conditionProvider,
            IMultiModeSlotSwitcher switcher,
            IResponseProvider<SpinResponse> spinResponse,
            ISpinStopFooter footer,
            IGameSession gameSession,
            Slot339ProgressBarController progressBarController,
            ISlot339ProgressPanelDataProvider dataProvider,
            IAverageBetController averageBetController, 
            Slot339ViewReelsController viewReelsController, 
            IActiveJackpotPanelController jackpotPanel,
            IEventAggregator eventAggregator)
        {
            _winAmountController = winAmountController;
            _switcher = switcher;
            _spinResponse = spinResponse;
            _footer = footer;
            _gameSession = gameSession;
            _progressBarController = progressBarController;
            _dataProvider = dataProvider;
            _averageBetController = averageBetController;
            _viewReelsController = viewReelsController;
            _jackpotPanel = jackpotPanel;
            _eventAggregator = eventAggregator;
               _eventAggregator = eventAggregator;
            _superReSpinsEndCondition = conditionProvider.GetCondition<ICondition>("IsMaxProgressive");
            _isFs = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            _eventAggregator.SendMessage<RespinEvents.End>();
            // Only the first social jackpot feature is read; First() throws if
            // GetSocialJackpotFeatures returns no items.
            if (_spinResponse.Current.IsFeatureExists("COMMUNAL_JACKPOT_FEATURE"))
            {
                var feature = _spinResponse.Current.GetSocialJackpotFeatures();
                var amount = feature.First().JackpotWin;
                // The jackpot win is floored before it is added, so 1234.9 adds 1234 to the
                // current footer amount.
                var roundedAmount = (long)System.Math.Floor(amount);
                await _winAmountController.SetAmountAsync(
                    _winAmountController.CurrentWinAmount + roundedAmount,
                    WinAnimationDuration,
                    token);
            }

            // Progress is first set from the provider's current value; on a max-progressive end
            // the items are reset afterwards.
            var progressData = _dataProvider.GetData();
            _progressBarController.SetProgress(progressData.CurrentProgress);

            if (_superReSpinsEndCondition.IsSatisfied())
            {
                _progressBarController.ResetProgressItems();
                _progressBarController.UpdateIndicatorState();
            }
            
            // Remaining free spins send the slot to mode 1 with a dimmed progress panel; otherwise
            // mode 0 restores regular reels and shows the panel that the begin worker hid.
            if (_spinResponse.Current.FreeSpins.Count > 0)
            {
                _switcher.Switch(1);
                _progressBarController.DimmProgressPanel();
            }
            else
            {
                _switcher.Switch(0);
                _viewReelsController.SetRegularReels();
                _progressBarController.ShowProgressPanel();
            }

            _averageBetController.SetLastBet();
            _progressBarController.UpdateIndicatorState();
            _jackpotPanel.EnablePanel("BaseGame");
            _footer.ToIdleSpin();
            // Outside free spins, the footer total, including any jackpot added above, goes into
            // the session coins.
            if (!_isFs.IsSatisfied())
            {
                _gameSession.AddToCoins(_winAmountController.CurrentWinAmount);
            }
            // The reset must follow the crediting read above, or zero would be credited.
            _winAmountController.Reset();
        }
    }
}
