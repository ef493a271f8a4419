using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot336.Features.Progression.Workers
{
    /// <summary>
    /// Takes the substitute icons off the reels (before the progression update and the win lines of a regular spin).
    /// </summary>
    public class Slot336MaasResetSubstitutionsWorker : IWorker
    {
        private readonly Slot336SubstituteIconsController _substituteIconsController;

        public Slot336MaasResetSubstitutionsWorker(Slot336SubstituteIconsController substituteIconsController)
        {
            _substituteIconsController = substituteIconsController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _substituteIconsController.ClearAllSubstitutionsAsync(token);
        }
    }
}
