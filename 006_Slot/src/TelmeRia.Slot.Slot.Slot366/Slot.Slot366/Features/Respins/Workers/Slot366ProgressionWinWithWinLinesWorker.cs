/*
 * Plays the animation for won chests by handing off to the progression processor and completing
 * with its AnimateWonChests task. The begin and recovery workers record the chests through
 * SetWonChests.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot366.Features.Progression;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot366.Features.Respins.Workers
{
    public class Slot366ProgressionWinWithWinLinesWorker : IWorker
    {
        private Slot366ManualProgressionChangeProcessor _progressionChangeProcessor;

        public Slot366ProgressionWinWithWinLinesWorker(Slot366ManualProgressionChangeProcessor progressionChangeProcessor)
        {
            _progressionChangeProcessor = progressionChangeProcessor;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _progressionChangeProcessor.AnimateWonChests(token);
        }
    }
}
