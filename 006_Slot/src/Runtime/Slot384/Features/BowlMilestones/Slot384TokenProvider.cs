/*
 * Hands out one live cancellation token at a time, linked to the current stage's token. Each call
 * to Token cancels and disposes the previous sources first, so every earlier token is cancelled.
 * Cancel stops the current one without disposing it.
 */
using System.Collections.Generic;
using System.Threading;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones
{
    public class Slot384TokenProvider
    {
        private readonly IStageHolder _stageHolder;
        private readonly List<CancellationTokenSource> _sources;

        public Slot384TokenProvider(IStageHolder stageHolder)
        {
            _sources = new List<CancellationTokenSource>();
            _stageHolder = stageHolder;
        }

        public CancellationToken Token()
        {
            Cancel();
            foreach (var s in _sources)
            {
                s?.Dispose();
            }
            _sources.Clear();
            var cancelSource = new CancellationTokenSource();
            // The linked source cancels when either Cancel is called here or the current stage
            // ends.
            var stageSource = CancellationTokenSource.CreateLinkedTokenSource(cancelSource.Token, _stageHolder.CurrentStage.StageCancellationToken);
            _sources.Add(cancelSource);
            _sources.Add(stageSource);
            return stageSource.Token;
        }

        public void Cancel()
        {
            foreach (var f in _sources)
            {
                f?.Cancel();
            }
        }
    }
}
