using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot276.Progressive
{
    /// <summary>The Progressive state's work: the key icons of the spin fly to their gravestones, which take the new progress.</summary>
    public class Slot276ProgressiveWorker : IWorker
    {
        private readonly Slot276ProgressiveController _progressiveController;

        public Slot276ProgressiveWorker(Slot276ProgressiveController progressiveController)
        {
            _progressiveController = progressiveController;
        }

        public Task DoWorkAsync(CancellationToken token) => _progressiveController.UpdateProgressAsync(token);
    }
}
