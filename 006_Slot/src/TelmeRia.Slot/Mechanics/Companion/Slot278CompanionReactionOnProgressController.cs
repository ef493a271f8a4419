/*
 * Makes the companion play its current level's progress reaction on every asynchronous progress
 * update, whatever the data holds. The synchronous SetProgress does nothing, so it plays no
 * reaction.
 */
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Slot.Slot.Slot278.Progress.Data;
using System.Threading.Tasks;
using System.Threading;

namespace TelmeRia.Slot.Slot.Slot278.Companion
{

    public class Slot278CompanionReactionOnProgressController : IProgress<Slot278GlobalProgressData>
    {
        private readonly ISlot278CompanionController _companionController;

        public Slot278CompanionReactionOnProgressController(ISlot278CompanionController companionController)
        {
            _companionController = companionController;
        }

        public void SetProgress(Slot278GlobalProgressData data)
        {
        }

        public Task SetProgressAsync(Slot278GlobalProgressData data, CancellationToken token)
        {
            return _companionController.ReactToProgressAsync(token);
        }
    }
}
