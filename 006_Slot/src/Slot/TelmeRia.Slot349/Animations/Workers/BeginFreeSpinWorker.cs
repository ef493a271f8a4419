/*
 * Worker that replaces the top reel tapes through the injected replacer when it runs.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot349.FakeReels;

namespace TelmeRia.Slot.Slot.Slot349.Animations.Workers
{
    public class BeginFreeSpinWorker : IWorker
    {
        private readonly Slot349TopTapesReplacer _tapesReplacer;

        public BeginFreeSpinWorker(Slot349TopTapesReplacer tapesReplacer)
        {
            _tapesReplacer = tapesReplacer;
        }

        /// <summary>
        /// The replacement runs synchronously and ignores the token. The method returns an already
        /// completed task, so an awaiting caller continues at once.
        /// </summary>
        public Task DoWorkAsync(CancellationToken token)
        {
            _tapesReplacer.ReplaceTopTapes();
            return Task.CompletedTask;
        }
    }
}
