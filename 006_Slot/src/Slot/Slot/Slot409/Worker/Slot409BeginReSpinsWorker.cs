/*
 * Runs the re-spin start sequence as a worker. When the mystery icons controller reports a
 * replacement, it plays the scat fly action, awaits the bowl win and then swaps the icons.
 * Otherwise it runs the scatter process. Both paths end by playing the win line action. Every
 * await uses the current stage's cancellation token, not the token passed to DoWorkAsync.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Helpers;
using Slots.Common.StagesBase;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot409.Action.BaseGame;
using TelmeRia.Slot.Slot.Slot409.Mystery;
using TelmeRia.Slot.Slot.Slot409.Progressive;
using TelmeRia.Slot.Slot.Slot409.ScatLogic;

namespace TelmeRia.Slot.Slot.Slot409.Worker
{
    /// <summary>
    /// Initiates re-spins
    /// </summary>
    public class Slot409BeginReSpinsWorker : IWorker
    {
        private readonly IStageHolder _stageHolder;
        private readonly Slot409ScatterExecutionController _scatterExecutionController;
        private readonly Slot409WinLineActionProvider _lineActionProvider;
        private readonly Slot409ScatController _scatController;
        private readonly Slot409MysteryIconsReplacementController _mysteryIconsReplacementController;
        private readonly Slot409BowlController _bowlController;
        private readonly IFramePulse _framePulse;

        /// <inheritdoc />
        public Slot409BeginReSpinsWorker(IStageHolder stageHolder,
            Slot409ScatterExecutionController scatterExecutionController,
            Slot409WinLineActionProvider lineActionProvider,
            Slot409ScatController scatController,
            Slot409MysteryIconsReplacementController mysteryIconsReplacementController,
            Slot409BowlController bowlController,
            IFramePulse framePulse)
        {
            _stageHolder = stageHolder;
            _scatterExecutionController = scatterExecutionController;
            _lineActionProvider = lineActionProvider;
            _scatController = scatController;
            _mysteryIconsReplacementController = mysteryIconsReplacementController;
            _bowlController = bowlController;
            _framePulse = framePulse;
        }

        /// <inheritdoc />
        public async Task DoWorkAsync(CancellationToken token)
        {
            // The branch is chosen once, before any animation. ReplaceIcons runs only after the
            // fly action and the bowl win have finished, so the icons change after those
            // animations.
            if (_mysteryIconsReplacementController.IsAnyReplacement())
            {
                await _framePulse.StartActionAsync(_scatController.GetFlyAction(),
                    _stageHolder.CurrentStage.StageCancellationToken).WithCancellation(_stageHolder.CurrentStage.StageCancellationToken);

                await _bowlController.WinAsync(_stageHolder.CurrentStage.StageCancellationToken);

                _mysteryIconsReplacementController.ReplaceIcons();
            }
            else
            {
                // Without a replacement, the scatter process replaces the fly, bowl and icon swap
                // steps entirely.
                await _scatterExecutionController.ExecuteScatProcessAsync(_stageHolder.CurrentStage.StageCancellationToken);
            }
            
            // This runs on both branches and only after the replacement or scatter process
            // completes, so the line action starts on the final icons.
            await  _framePulse.StartActionAsync(_lineActionProvider.GetAction(),
                _stageHolder.CurrentStage.StageCancellationToken).WithCancellation(_stageHolder.CurrentStage.StageCancellationToken);
        }
    }
}
