/*
 * Worker step that returns the background to its regular look; it runs synchronously and returns
 * an already completed task without checking the token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot278.Background
{
    public class Slot278RegularBackgroundWorker : IWorker
    {
        private readonly Slot278BackgroundController _background;

        public Slot278RegularBackgroundWorker(
            Slot278BackgroundController background)
        {
            _background = background;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _background.ShowRegularBackground();
            return Task.CompletedTask;
        }
    }
}
