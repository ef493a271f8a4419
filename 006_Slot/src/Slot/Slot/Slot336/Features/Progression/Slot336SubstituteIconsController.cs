using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra.Systems;

namespace TelmeRia.Slot.Slot.Slot336.Features.Progression
{
    /// <summary>
    /// Takes away the icons put in place of the stopped ones (the substitute entities) on every reel engine of the slot.
    /// </summary>
    public class Slot336SubstituteIconsController
    {
        private readonly IMultiReelEngine _multiReelEngine;

        public Slot336SubstituteIconsController(IMultiReelEngine multiReelEngine)
        {
            _multiReelEngine = multiReelEngine;
        }

        public void ClearAllSubstitutions()
        {
            foreach (var reelEngine in _multiReelEngine.ReelEngines)
            {
                reelEngine.EntitiesEngine.RemoveEntitiesByFilter(SubstituteSystem.SubstituteMarker);
            }
        }

        public Task ClearAllSubstitutionsAsync(CancellationToken token)
        {
            if (!token.IsCancellationRequested)
            {
                ClearAllSubstitutions();
            }

            return Task.CompletedTask;
        }
    }
}
