/*
 * Rebuilds the re-spin screen from the start-game response when a session resumes inside re-spins.
 * DoWorkAsync restores these in order: the footer win, the bet, the slot mode, the frame, the
 * reels, the jackpot panel, the stuck icons and the re-spin counter. It then pauses. Sticky icons
 * are recovered only after the reels are cleaned, so the background ids are written before the
 * icons are placed.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Switcher;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot339.ReSpins.FakeReels;
using TelmeRia.Slot.Slot.Slot339.ReSpins.Panel;
using TelmeRia.Slot.Slot.Slot339.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot339.Progress.Panel.UI;
using Monosyne;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins
{
    internal class Slot339ReSpinsRecoveryWorker : IWorker
    {
        private readonly IFooterWinAmountCalculatorController _footerWinAmountController;
        private readonly IMultiModeSlotSwitcher _switcher;
        private readonly IFramePulse _framePulse;
        private readonly Slot339ReSpinPanel _respinPanel;
        private readonly IActiveJackpotPanelController _jackpotPanel;
        private readonly Slot339ViewReelsController _fakeReelsController;
        private readonly Slot339StickyIconsController _stickyIconsController;
        private readonly Slot339ProgressBarController _progressBarController;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly Slot339ReSpinFrameController _frameController;
        private readonly IAverageBetController _averageBetController;
        private readonly ICondition _superReSpinsRecoveryCondition;
        private readonly IEventAggregator _eventAggregator;

        public Slot339ReSpinsRecoveryWorker(IFooterWinAmountCalculatorController footerWinAmountController,
            IConditionProvider conditionProvider,
            IMultiModeSlotSwitcher switcher,
            IFramePulse framePulse,
            Slot339ReSpinPanel respinPanel,
            Slot339ViewReelsController fakeReelsController,
            Slot339StickyIconsController stickyIconsController,
            IStartGameResponseProvider startGameResponseProvider,
            Slot339ProgressBarController progressBarController,
            IAverageBetController averageBetController,
            IActiveJackpotPanelController jackpotPanel,
            Slot339ReSpinFrameController frameController,
            IEventAggregator eventAggregator)
        {
            _footerWinAmountController = footerWinAmountController;
            _switcher = switcher;
            _framePulse = framePulse;
            _respinPanel = respinPanel;
            _fakeReelsController = fakeReelsController;
            _stickyIconsController = stickyIconsController;
            _startGameResponseProvider = startGameResponseProvider;
            _progressBarController = progressBarController;
            _frameController = frameController;
            _eventAggregator = eventAggregator;
            _averageBetController = averageBetController;
            _jackpotPanel = jackpotPanel;

            // The condition is looked up once by its key here and checked again on each
            // DoWorkAsync run.
            _superReSpinsRecoveryCondition = conditionProvider.GetCondition<ICondition>("IsSuperReSpinsRecovery");
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // Start is sent first, before any restore step.
            _eventAggregator.SendMessage<Start>();

            // With free spins in the response, the footer starts from FreeSpinsAmount, otherwise
            // from CollapsingWinAmount; for example, a FreeSpins list of 3 entries picks
            // FreeSpinsAmount and an empty list picks CollapsingWinAmount.
            var footerWinAmount = _startGameResponseProvider.Response.SpinResponse.FreeSpins.Count > 0
                ? (long)_startGameResponseProvider.Response.SpinResponse.FreeSpinsAmount
                : _startGameResponseProvider.Response.SpinResponse.CollapsingWinAmount;
            _footerWinAmountController.AddAmount(footerWinAmount);
            // The last bet is always set; in a super re-spins recovery SetAverageBet is called
            // right after it.
            _averageBetController.SetLastBet();
            if (_superReSpinsRecoveryCondition.IsSatisfied())
            {
                _averageBetController.SetAverageBet();
            }
            // Switches the multi-mode slot to mode 2 before the frame and reel changes below.
            _switcher.Switch(2);
            _frameController.SetReSpinBackgroundFrame();
            _progressBarController.HideProgressPanel();
            _fakeReelsController.CleanReelsForReSpins();
            _jackpotPanel.EnablePanel("ReSpins");
            // Awaited before the counter is set, so the counter appears only after all stuck icons
            // are restored.
            await _stickyIconsController.RecoverStickyIcons(_startGameResponseProvider.Response.SpinResponse, token);
            _respinPanel.SetReSpinCounter(_startGameResponseProvider.Response.SpinResponse.ReSpinCount);
            // Final pause driven by the frame pulse; the token can end it early.
            await GameTimer.Wait(1000, _framePulse, token);
        }
    }
}
