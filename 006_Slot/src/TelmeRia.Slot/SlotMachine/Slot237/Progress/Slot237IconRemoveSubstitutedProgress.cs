/*
 * Clears every substituted icon as a single progress step and reports completion at once.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.Slot.Slot237.Progress.Substitute;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot237.Progress
{
    public class Slot237IconRemoveSubstitutedProgress : IProgress<Slot237ProgressData>
    {
        private readonly ISubstituteLogic _substituteLogic;
        
        public Slot237IconRemoveSubstitutedProgress(ISubstituteLogic substituteLogic)
        {
            _substituteLogic = substituteLogic;
        }

        public void SetProgress(Slot237ProgressData data)
        {
        }

        public Task SetProgressAsync(Slot237ProgressData data, CancellationToken token)
        {
            // The removal happens synchronously, before the task is returned.
            _substituteLogic.RemoveSubstitutedIcons();
            // An already finished task is returned, wrapped with the caller's token.
            return Task.FromResult(1).WithCancellation(token);
        }
    }
}
