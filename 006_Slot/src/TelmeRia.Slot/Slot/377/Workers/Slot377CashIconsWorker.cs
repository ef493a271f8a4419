/*
 * Runs the cash icon phase of a spin. The processor creates the icons, and the reveal controller
 * reveals them and returns a completed reel count, which becomes RevealIndexProgress on the flying
 * icons controller. Afterwards the spin reel state is refreshed unless the token was cancelled,
 * the created icons are removed, and in a spin with no free spins and a positive win the footer
 * amount is set from the current response. Cancellation during creation is swallowed so that the
 * later steps still run.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot377.Features;
using TelmeRia.Slot.Slot.Slot377.Features.CashIcons;
using TelmeRia.Slot.Slot.Slot377.Features.FlyingIcons;
using TelmeRia.Slot.Slot.Slot377.Model;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using Slots.Common;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot377.Workers
{
    public class Slot377CashIconsWorker : IWorker
    {
        private readonly Slot377SpinReelStateController _spinReelStateController;
        private readonly Slot377CashIconsRevealController _revealController;
        private readonly Slot377CashIconsProcessor _cashIconsProcessor;
        private readonly Slot377FlyingCashIconsController _flyingCashIconsController;
        private readonly IResponseProvider<Slot377MaasSpinModel> _responseProvider;
        private readonly IFooterWinAmountController _footerWinAmountController;
        private readonly IGameSession _gameSession;

        public Slot377CashIconsWorker(
            Slot377SpinReelStateController spinReelStateController,
            Slot377CashIconsRevealController revealController,
            Slot377CashIconsProcessor cashIconsProcessor,
            Slot377FlyingCashIconsController flyingCashIconsController,
            IResponseProvider<Slot377MaasSpinModel> responseProvider,
            IFooterWinAmountController footerWinAmountController,
            IGameSession gameSession)
        {
            _spinReelStateController = spinReelStateController;
            _revealController = revealController;
            _cashIconsProcessor = cashIconsProcessor;
            _flyingCashIconsController = flyingCashIconsController;
            _responseProvider = responseProvider;
            _footerWinAmountController = footerWinAmountController;
            _gameSession = gameSession;
        }

        public virtual async Task DoWorkAsync(CancellationToken token)
        {
            // The initial -1 is always overwritten before it is used: it becomes 0 when cancelled,
            // otherwise the reveal result.
            var mainGameCompletedReels = -1;

            // Only OperationCanceledException is caught, so cancelling creation still leads on to
            // the progress and removal steps; any other exception propagates.
            try
            {
                await _cashIconsProcessor.CreateIcons(token);
            }
            catch (OperationCanceledException)
            {
            }

            // When the token is cancelled the reveal is skipped and progress is reported as 0
            // completed reels.
            if (token.IsCancellationRequested)
            {
                mainGameCompletedReels = 0;
            }
            else
            {
                mainGameCompletedReels = await _revealController.RevealCashIconsAsync(token);
            }

            // Assigned on both branches, so the flying icons controller always receives a value
            // for this run.
            _flyingCashIconsController.RevealIndexProgress = mainGameCompletedReels;

            if (!token.IsCancellationRequested)
            {
                // Reel state is updated only when the token was not cancelled by this point.
                _spinReelStateController.UpdateReels();
            }

            // Runs whether or not the token was cancelled, so icons from CreateIcons are removed
            // on every path that gets this far.
            _cashIconsProcessor.RemoveIcons();

            // The amount is set only when both free spin counts are 0 and the win is positive. For
            // example, Current 0, Total 0 and WinAmount 150 sets 150, while any nonzero free spin
            // count skips this step.
            if (_responseProvider.Current.CurrentFreeSpinCount == 0
                && _responseProvider.Current.TotalFreeSpinCount == 0
                && _responseProvider.Current.WinAmount > 0)
            {
                _footerWinAmountController.SetAmount(_responseProvider.Current.WinAmount);
            }
        }
    }
} 
