/*
 * A worker step that updates progress through the shared progress controller. Then, only when the
 * "IsAnySuperFeatureStart" condition holds, it highlights the global progress. The condition is
 * fetched once, at construction. It is checked after the update completes, so the highlight always
 * follows the update.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot278.Progress.Controllers;

namespace TelmeRia.Slot.Slot.Slot278.Progress.Workers
{
    public class Slot278UpdateProgressWorker : IWorker
    {
        private readonly IProgressController _progressController;
        private readonly Slot278GlobalProgressController _globalProgressController;
        private readonly ICondition _isAnySuperFeatureCondition;

        public Slot278UpdateProgressWorker(IProgressController progressController,
            Slot278GlobalProgressController globalProgressController, IConditionProvider conditionProvider)
        {
            _progressController = progressController;
            _globalProgressController = globalProgressController;
            // Resolved by name once; later calls only re-evaluate IsSatisfied.
            _isAnySuperFeatureCondition = conditionProvider.GetCondition<ICondition>("IsAnySuperFeatureStart");
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            await _progressController.UpdateProgressAsync(token);
            if (_isAnySuperFeatureCondition.IsSatisfied())
            {
                await _globalProgressController.HighlightProgressAsync(token);
            }
        }
    }
}
