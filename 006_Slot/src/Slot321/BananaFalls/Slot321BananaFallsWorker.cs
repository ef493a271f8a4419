/*
 * Worker step that plays the banana-fall animation when either the HasBananaFall or the
 * IsLastFreeSpins condition is satisfied, and does nothing otherwise. Cancellation of the
 * animation is swallowed, so the worker completes normally when the stage is cancelled.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot321.BananaFalls
{
    internal class Slot321BananaFallsWorker : IWorker
    {
        private readonly Slot321BananaFallsController _bananaFallsController;
        private readonly ICondition _hasBananaFall;
        private readonly ICondition _isLastFreeSpins;

        public Slot321BananaFallsWorker(
            Slot321BananaFallsController bananaFallsController,
            IConditionProvider conditionProvider)
        {
            _bananaFallsController = bananaFallsController;
            // Both conditions are fetched by name once, at construction, and checked again on
            // every DoWorkAsync call.
            _hasBananaFall = conditionProvider.GetCondition<ICondition>("HasBananaFall");
            _isLastFreeSpins = conditionProvider.GetCondition<ICondition>("IsLastFreeSpins");
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            if (!_hasBananaFall.Or(_isLastFreeSpins).IsSatisfied())
                return;

            try
            {
                await _bananaFallsController.StartAnimationAsync(token);
            }
            catch (OperationCanceledException)
            {
                // ignored
            }
        }
    }
}
