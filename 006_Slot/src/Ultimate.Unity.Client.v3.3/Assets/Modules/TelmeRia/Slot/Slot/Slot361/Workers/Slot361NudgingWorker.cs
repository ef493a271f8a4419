/*
 * Puts the footer into busy-spin, then plays the anticipation animations, bound to the current
 * stage's cancellation token rather than the worker's token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot361.Nudge;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Slots.Common.Helpers;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot361.Workers
{
    public class Slot361NudgingWorker : IWorker
    {
        private readonly ISpinStopFooter _footer;
        private readonly IStageHolder _stageHolder;
        private readonly Slot361AnticipationProcessor _anticipationProcessor;

        public Slot361NudgingWorker(
            ISpinStopFooter footer,
            IStageHolder stageHolder,
            Slot361AnticipationProcessor anticipationProcessor)
        {
            _footer = footer;
            _stageHolder = stageHolder;
            _anticipationProcessor = anticipationProcessor;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            _footer.ToBusySpin();
            // Yield returns control once after the footer change; the worker token is checked only
            // here, so cancelling it after this point does not stop the animations, only the stage
            // token does.
            await Task.Yield();
            token.ThrowIfCancellationRequested();
            await _anticipationProcessor
                .RunAnimationsAsync(_stageHolder.CurrentStage.StageCancellationToken)
                .WithCancellation(_stageHolder.CurrentStage.StageCancellationToken);
        }
    }
}
