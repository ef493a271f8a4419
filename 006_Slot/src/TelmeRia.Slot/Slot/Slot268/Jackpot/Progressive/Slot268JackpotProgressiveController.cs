/*
 * Updates jackpot progress synchronously through the jackpots state controller and returns an
 * already completed task.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot268.Jackpot;

namespace TelmeRia.Slot.Slot.Slot268.Jackpot.Progressive
{
    /// <summary>The jackpots' progress, shown on the jackpots (the bet reaches the denomination).</summary>
    public class Slot268JackpotProgressiveController : ISlot268JackpotProgressiveController
    {
        private readonly Slot268JackpotsStateController _stateController;

        public Slot268JackpotProgressiveController(Slot268JackpotsStateController stateController)
        {
            _stateController = stateController;
        }

        public Task UpdateProgressAsync(CancellationToken token)
        {
            _stateController.Update();
            // The token is never consulted. Callers awaiting this from the "Jackpot" state
            // continue at once.
            return Task.CompletedTask;
        }
    }
}
