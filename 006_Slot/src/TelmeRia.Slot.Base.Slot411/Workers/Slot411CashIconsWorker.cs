/*
 * Worker that runs the Slot411 cash-icon sequence after a spin. It creates the icons, reveals
 * them, records how far the reveal got, refreshes the reels, removes the icons, and then puts the
 * base-game win into the footer. With fast spin on, the sequence starts without being awaited and
 * is bound to the stage's token, so the worker finishes at once while the animation plays on.
 * Otherwise the worker awaits it with the caller's token. The reveal progress is handed to the
 * flying cash-icons controller for later steps to read.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Shared.Slot.FastSpin;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot377.Features;
using TelmeRia.Slot.Slot.Slot377.Features.CashIcons;
using TelmeRia.Slot.Slot.Slot377.Features.FlyingIcons;
using TelmeRia.Slot.Slot.Slot377.Model;
using TelmeRia.Slot.Slot.Slot411.Animation;
using Slots.Common.StagesBase;
using System;
using System.Threading;
using System.Threading.Tasks;
using XLog;

namespace TelmeRia.Slot.Slot.Slot411.Workers
{
    public class Slot411CashIconsWorker : IWorker
    {
        private readonly Slot377SpinReelStateController _spinReelStateController;
        private readonly Slot411CashIconsRevealController _revealController;
        private readonly Slot377CashIconsProcessor _cashIconsProcessor;
        private readonly Slot377FlyingCashIconsController _flyingCashIconsController;
        private readonly IResponseProvider<Slot377MaasSpinModel> _responseProvider;
        private readonly IFooterWinAmountController _footerWinAmountController;
        private readonly ISlotFastSpinConditionProvider _fastSpinConditionProvider;
        private readonly IStageHolder _stageHolder;
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(Slot411CashIconsWorker));

        public Slot411CashIconsWorker(
            Slot377SpinReelStateController spinReelStateController,
            Slot411CashIconsRevealController revealController,
            Slot377CashIconsProcessor cashIconsProcessor,
            Slot377FlyingCashIconsController flyingCashIconsController,
            IResponseProvider<Slot377MaasSpinModel> responseProvider,
            IFooterWinAmountController footerWinAmountController,
            ISlotFastSpinConditionProvider fastSpinConditionProvider,
            IStageHolder stageHolder)
        {
            _spinReelStateController = spinReelStateController;
            _revealController = revealController;
            _cashIconsProcessor = cashIconsProcessor;
            _flyingCashIconsController = flyingCashIconsController;
            _responseProvider = responseProvider;
            _footerWinAmountController = footerWinAmountController;
            _fastSpinConditionProvider = fastSpinConditionProvider;
            _stageHolder = stageHolder;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            if (_fastSpinConditionProvider.IsFastSpinEnabled())
            {
                // The returned task is not awaited, so DoWorkAsync completes right away, and
                // cancelling the worker's token does not stop the sequence; only the stage's token
                // can.
                CashIconsAsync(_stageHolder.CurrentStage.StageCancellationToken);
            }
            else
            {
                await CashIconsAsync(token);
            }
        }

        /// <summary>
        /// Catches and logs every exception, so none escapes from either the awaited or the
        /// unawaited run.
        /// </summary>
        private async Task CashIconsAsync(CancellationToken token)
        {
            try
            {
                // -1 means nothing is left to reveal; other values are the index to resume from.
                var progress = -1;

                try
                {
                    // Cancellation while creating icons is swallowed, so the clean-up below still
                    // runs.
                    await _cashIconsProcessor.CreateIcons(token);
                }
                catch (OperationCanceledException) { }

                // Cancelled before any reveal: progress 0 marks every icon as still pending.
                if (token.IsCancellationRequested)
                {
                    progress = 0;
                }
                else if(_fastSpinConditionProvider.IsFastSpinEnabled())
                {
                    progress = await _revealController.RevealFastSpinCashIconsAsync(token);
                }
                else
                {
                    progress = await _revealController.RevealCashIconsAsync(token);
                }

                // Stored whatever the outcome, including 0 or -1.
                _flyingCashIconsController.RevealIndexProgress = progress;

                if (!token.IsCancellationRequested)
                {
                    // Reels are refreshed only when the run was not cancelled; icon removal below
                    // runs in both cases.
                    _spinReelStateController.UpdateReels();
                }

                _cashIconsProcessor.RemoveIcons();

                // The footer gets the spin win only in the base game, with no free spins counted
                // and a positive win.
                if (_responseProvider.Current.CurrentFreeSpinCount == 0 &&
                    _responseProvider.Current.TotalFreeSpinCount == 0 &&
                    _responseProvider.Current.WinAmount > 0)
                {
                    _footerWinAmountController.SetAmount(_responseProvider.Current.WinAmount);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message, ex);
            }
        }        
    }
}
