/*
 * Removes the cash icons through the processor, then plays the flying cash icons animation and
 * waits for it. A cancellation during the flight ends the worker normally instead of failing it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot377.Features.CashIcons;
using TelmeRia.Slot.Slot.Slot377.Features.FlyingIcons;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot377.Workers
{
    public class Slot377FlyingIconsWorker : IWorker
    {
        private readonly Slot377FlyingCashIconsController _flyingCashIconsController;
        private readonly Slot377CashIconsProcessor _cashIconsProcessor;
        private readonly IStageHolder _stageHolder;

        public Slot377FlyingIconsWorker(
            Slot377FlyingCashIconsController flyingCashIconsController,
            IStageHolder stageHolder,
            Slot377CashIconsProcessor cashIconsProcessor)
        {
            _flyingCashIconsController = flyingCashIconsController;
            _stageHolder = stageHolder;
            _cashIconsProcessor = cashIconsProcessor;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            try
            {
                _cashIconsProcessor.RemoveIcons();
                // The flight is bound to the current stage's cancellation token rather than the
                // worker's token. Cancelling the stage raises OperationCanceledException, which
                // the catch below absorbs.
                await _flyingCashIconsController.FlyIconsAsync(_stageHolder.CurrentStage.StageCancellationToken);
            }
            catch (OperationCanceledException)
            {
                // ignored
            }
        }
    }
}
