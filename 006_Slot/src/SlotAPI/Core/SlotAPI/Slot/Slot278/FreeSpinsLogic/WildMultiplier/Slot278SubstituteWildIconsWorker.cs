/*
 * Runs the wild icon substitution for the current spin. It returns the substitute controller's
 * task unchanged, so the worker finishes when every started transition animation has finished.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot278.FreeSpinsLogic.WildMultiplier
{

    public class Slot278SubstituteWildIconsWorker : IWorker
    {
        private readonly Slot278FreeSpinsWildIconSubstituteController _substituteController;

        public Slot278SubstituteWildIconsWorker(Slot278FreeSpinsWildIconSubstituteController substituteController)
        {
            _substituteController = substituteController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _substituteController.SubstituteIconsAsync(token);
        }
    }
}
