/*
 * Runs one free-spins progression step. It plays the trail animations of the extended-grid
 * processor, then awaits the pot controller's hit action. The worker's token can cancel that wait
 * only when free spins end or respins start.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot367.Features;
using TelmeRia.Slot.Slot.Slot414.Features.Trails;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot414.FreeSpins.Workers
{
    public class Slot414FreeSpinsProgressionWorker : IWorker
    {
        private readonly Dictionary<bool, ISlot414TrailProcessor> _trailProcessors;
        private readonly Slot367PotController _potController;

        private readonly ICondition _isFsEnd;
        private readonly ICondition _isRsStart;

        public Slot414FreeSpinsProgressionWorker(
            IList<ISlot414TrailProcessor> trailProcessors,
            Slot367PotController potController,

            IConditionProvider conditionProvider
        )
        {
            _potController = potController;
            // ToDictionary throws if two processors report the same IsExtendedGrid. The lookup in
            // DoWorkAsync throws KeyNotFoundException if none reports true.
            _trailProcessors = trailProcessors.ToDictionary(x => x.IsExtendedGrid);

            _isFsEnd = conditionProvider.GetCondition<ICondition>("IsFreeSpinsEnd");
            _isRsStart = conditionProvider.GetCondition<ICondition>("IsReSpinsStart");
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            _trailProcessors[true].PlayTrailAnimations();
            
            if (_isFsEnd.IsSatisfied() || _isRsStart.IsSatisfied())
            {
                await _potController.GetHitActionAsync(token);
            }
            else
            {
                // Outside those two transitions the hit action gets CancellationToken.None, so
                // cancelling the worker does not interrupt it.
                await _potController.GetHitActionAsync(CancellationToken.None);
            }
        }
    }
}
