/*
 * Prepares the screen and shared state when a re-spin round begins, as one worker step. It
 * announces the start through the event aggregator and adds the triggering spin's win to the
 * footer during free spins. It then records the bet for averaging and switches the slot to mode 2.
 * It also enables the re-spin jackpot panel, picks the background frame, sets the counter, clears
 * the reels and hides the progress panel. The returned task is the sticky-icon initialization for
 * the current response, so the worker completes only when that finishes.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot339.ReSpins.Panel;
using TelmeRia.Slot.Slot.Slot339.ReSpins.StickyIcons;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Core.ReelNetAPI;
using Slots.Common;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Switcher;
using TelmeRia.Slot.Slot.Slot339.Progress.Panel.UI;
using TelmeRia.Slot.Slot.Slot339.ReSpins.FakeReels;
using TelmeRia.Slot.Events;
using RespinEvents = TelmeRia.Slot.Events.RespinEvents;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins
{
    internal class Slot339BeginReSpinsWorker : IWorker
    {
        private readonly IFooterWinAmountCalculatorController _footerWinAmountController;
        private readonly Slot339StickyIconsController _stickyIconsController;
        private readonly Slot339ProgressBarController _progressBarController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot339ViewReelsController _viewReelsController;
        private readonly Slot339ReSpinFrameController _frameController;
        private readonly IActiveJackpotPanelController _jackpotPanel;
        private readonly IAverageBetController _averageBetController;
        /// <summary>
        /// Resolved once from the provider under the key "IsSuperReSpinsStart" and queried with
        /// IsSatisfied on each run.
        /// </summary>
        private readonly ICondition _superReSpinsTriggeredCondition;
        private readonly IEventAggregator _eventAggregator;
        private readonly IMultiModeSlotSwitcher _switcher;
        private readonly Slot339ReSpinPanel _reSpinPanel;

        private readonly ICondition _isFs;

        public Slot339BeginReSpinsWorker(IFooterWinAmountCalculatorController footerWinAmountController,             
            IConditionProvider conditionProvider, IAverageBetController averageBetController,
            IMultiModeSlotSwitcher switcher, IResponseProvider<SpinResponse> responseProvider,
            Slot339StickyIconsController stickyIconsController, Slot339ProgressBarController progressBarController, Slot339ReSpinPanel reSpinPanel,
            IActiveJackpotPanelController jackpotPanel, Slot339ViewReelsController viewReelsController, Slot339ReSpinFrameController frameController, IEventAggregator eventAggregator)
        {
            _footerWinAmountController = footerWinAmountController;
            _averageBetController = averageBetController;
            _viewReelsController = viewReelsController;
            _switcher = switcher;
            _stickyIconsController = stickyIconsController;
            _progressBarController = progressBarController;
            _responseProvider = responseProvider;
            _reSpinPanel = reSpinPanel;
            _jackpotPanel = jackpotPanel;
            _frameController = frameController;
            _eventAggregator = eventAggregator;
            _superReSpinsTriggeredCondition = conditionProvider.GetCondition<ICondition>("IsSuperReSpinsStart");
            _isFs = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
        }
        
        public Task DoWorkAsync(CancellationToken token)
        {
            _eventAggregator.SendMessage<RespinEvents.Start>();
            // When the response carries free spins, the win taken is the accumulated
            // FreeSpinsAmount converted to long; otherwise it is the spin's own WinAmount. For
            // example, FreeSpins.Count 3 with FreeSpinsAmount 1250 gives 1250.
            var coinWin = _responseProvider.Current.FreeSpins.Count > 0
                ? (long)_responseProvider.Current.FreeSpinsAmount
                : _responseProvider.Current.WinAmount;

            // The amount is added to the footer only while free spins are running; in the base
            // game the footer is not touched here.
            if (_isFs.IsSatisfied())
            {
                _footerWinAmountController.AddAmount(coinWin);
            }
            // The last bet is always stored; a super re-spin start then also sets the average bet,
            // so the average call follows the last-bet call.
            _averageBetController.SetLastBet();
            if (_superReSpinsTriggeredCondition.IsSatisfied())
            {
                _averageBetController.SetAverageBet();
            }
            
            // Switches to mode 2; Slot339EndReSpinsWorker switches back to 1 when free spins
            // remain, or to 0 otherwise.
            _switcher.Switch(2);
            _jackpotPanel.EnablePanel("ReSpins");
            _frameController.SetReSpinBackgroundFrame();
            _reSpinPanel.SetReSpinCounter(_responseProvider.Current.ReSpinCount);
            // Reels are cleaned and the progress panel hidden before the sticky icons are
            // initialized, so the icon setup is the last step and the one awaited by the caller.
            _viewReelsController.CleanReelsForReSpins();
            _progressBarController.HideProgressPanel();
            return _stickyIconsController.Initialize(_responseProvider.Current, token);
        }
    }
}
