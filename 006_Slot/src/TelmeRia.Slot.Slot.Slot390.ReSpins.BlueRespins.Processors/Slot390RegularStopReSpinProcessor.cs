/*
 * Handles the stop of a regular blue re-spin. It runs the current slot action; on cancellation it
 * triggers the immediate-stop action and waits for it, then updates and cleans the reels using the
 * current spin model. If the next route is a normal spin, the footer switches to its busy-spin
 * state. Otherwise sticky icons, locked rows, jackpot counters, flying multipliers and the re-spin
 * counter are updated one after another before the footer prompts for a spin. Everything after the
 * first action uses the current stage's cancellation token, not the token passed to ProcessAsync.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot390.Model;
using TelmeRia.Slot.Slot.Slot390.ReSpins.Controllers;
using TelmeRia.Slot.Slot.Slot390.ReSpins.Multipliers;
using TelmeRia.Slot.Slot.Slot390.Conditions;
using TelmeRia.Slot.Slot.Slot390.Mystery;
using TelmeRia.Slot.Slot.Slot307.FreeSpins;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Helpers;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot390.ReSpins.BlueRespins.Processors
{
    public class Slot390RegularStopReSpinProcessor : IReSpinsProcessor
    {
        /// <summary>
        /// Set from the constructor argument; the processor itself does not read it.
        /// </summary>
        public string ReSpinsType { get; }
        private readonly IFramePulse _framePulse;
        private readonly ISlotActionProvider _actionProvider;
        private readonly ISpinStopFooter _footer;
        private readonly Slot390ReSpinReelsController _reelsController;
        private readonly ISlot390StickyIconProcessor _stickyIconProcessor;
        private readonly IStageHolder _stageHolder;
        private readonly Slot390LockedRowsController _rowsController;
        private readonly Slot390StickyJackpotCounterController _jackpotCounterController;
        private readonly Slot390ReSpinCounterController _respinsCounterController;
        private readonly Slot390FlyMultipliersController _multipliersController;
        private readonly IResponseProvider<Slot390MaasSpinModel> _responseProvider;
        private readonly ISlot390MysteryIconReplacer _mysteryIconReplacer;
        private readonly ICondition _mysteryIconReplacement;
        private readonly IImmediatelyStopProvider _immediatelyStopProvider;

        public Slot390RegularStopReSpinProcessor(string reSpinsType, IFramePulse framePulse,
            ISlotActionProvider actionProvider, ISpinStopFooter footer, Slot390ReSpinReelsController reelsController,
            ISlot390StickyIconProcessor stickyIconProcessor, IStageHolder stageHolder,
            Slot390LockedRowsController rowsController, Slot390StickyJackpotCounterController jackpotCounterController,
            Slot390ReSpinCounterController respinsCounterController, Slot390FlyMultipliersController multipliersController,
            IResponseProvider<Slot390MaasSpinModel> responseProvider, ISlot390MysteryIconReplacer mysteryIconReplacer, IConditionProvider conditionProvider,
            IImmediatelyStopProvider immediatelyStopProvider)
        {
            ReSpinsType = reSpinsType;
            _framePulse = framePulse;
            _actionProvider = actionProvider;
            _footer = footer;
            _reelsController = reelsController;
            _stickyIconProcessor = stickyIconProcessor;
            _stageHolder = stageHolder;
            _rowsController = rowsController;
            _jackpotCounterController = jackpotCounterController;
            _respinsCounterController = respinsCounterController;
            _multipliersController = multipliersController;
            _responseProvider = responseProvider;
            _mysteryIconReplacer = mysteryIconReplacer;
            _immediatelyStopProvider = immediatelyStopProvider;
            // The mystery-replacement condition is looked up once here and reused on every call.
            _mysteryIconReplacement = conditionProvider.GetCondition<ICondition>(Slot390Constants.IsMyteryIconReplacements);
        }

        public async Task ProcessAsync(CancellationToken token)
        {
            try
            {
                // Cancelling the token ends this wait early, and the catch block below handles it
                // instead of letting it propagate.
                await _framePulse.StartActionAsync(_actionProvider.GetAction(), token).WithCancellation(token);
            }
            catch (OperationCanceledException)
            {
                // The stop is requested first. The wait below runs only when the provider exposes
                // a stop action, and it uses the stage token because the passed token is already
                // cancelled.
                _immediatelyStopProvider.SetStopAction();
                if (_immediatelyStopProvider.WaitForStopAction != null)
                {
                    await _framePulse.StartActionAsync(_immediatelyStopProvider.WaitForStopAction, _stageHolder.CurrentStage.StageCancellationToken)
                        .WithCancellation(_stageHolder.CurrentStage.StageCancellationToken);
                }
            }

            // MysteryIconReplacements is read without a check, so whenever this condition holds
            // the current model needs replacements set.
            if(_mysteryIconReplacement.IsSatisfied())
                _mysteryIconReplacer.UpdateRespinViewReelsMysteryIcon(_responseProvider.Current.ViewReels,
                    _responseProvider.Current.MysteryIconReplacements.IconReplacements);

            // Reels are cleaned after the mystery update and before either branch runs.
            _reelsController.CleanReels();

            // This is an exact, case-sensitive comparison with "spin".
            if (_responseProvider.Current.NextRoute == "spin")
            {
                _footer.ToBusySpin();
            }
            else
            {
                // These steps are awaited in sequence, so each update finishes before the next one
                // starts.
                await _stickyIconProcessor.ProcessStickyIconsAsync(true, false,
                    _stageHolder.CurrentStage.StageCancellationToken);
                await _rowsController.UpdateLockedRowsAsync(_stageHolder.CurrentStage.StageCancellationToken, false);
                await _jackpotCounterController.UpdateCountersAsync(_stageHolder.CurrentStage.StageCancellationToken, false);
                await _multipliersController.FlyMultipliersAsync(_stageHolder.CurrentStage.StageCancellationToken);
                await _respinsCounterController.UpdateReSpinsCounterAsync(_stageHolder.CurrentStage.StageCancellationToken , false);
                // The prompt is written directly onto the footer's win text renderer.
                _footer.SlotFooter.WinText.TextRenderer.Text = "Press Spin !";
            }
        }
    }
}
