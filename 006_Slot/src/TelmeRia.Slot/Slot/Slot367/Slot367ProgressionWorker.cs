/*
 * A worker that plays the trail animations and then starts the pot controller's hit action. It
 * waits for that action only when free spins are ending or re-spins are starting.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot367.Features;

namespace TelmeRia.Slot.Slot.Slot367.Workers
{
    public class Slot367ProgressionWorker : IWorker
    {
        private readonly Slot367TrailController _trailController;
        private readonly Slot367PotController _potController;
        private ICondition _isFsEnd;
        private ICondition _isRsStart;

        public Slot367ProgressionWorker(Slot367TrailController trailController, Slot367PotController potController, IConditionProvider conditionProvider, ISpinStopFooter footer)
        {
            _trailController = trailController;
            _potController = potController;
            // Both conditions are resolved by name once, at construction, and checked again on
            // every run.
            _isFsEnd = conditionProvider.GetCondition<ICondition>("IsFreeSpinsEnd");
            _isRsStart = conditionProvider.GetCondition<ICondition>("IsReSpinsStart");
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            _trailController.PlayTrailAnimations();
            
            if (_isFsEnd.IsSatisfied() || _isRsStart.IsSatisfied())
            {
                await _potController.GetHitActionAsync(token);
            }
            else
            {
                // In every other case the hit action is started with no cancellation and is not
                // awaited. The worker returns at once, and the token passed in cannot stop the
                // action.
                _potController.GetHitActionAsync(CancellationToken.None);
            }
        }
    }
}
