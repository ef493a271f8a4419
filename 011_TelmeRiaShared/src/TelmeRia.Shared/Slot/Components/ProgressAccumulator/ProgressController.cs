/*
 * Links a data source to a progress target. Each update reads fresh data from the provider and
 * hands it to the IProgress<T>, either synchronously or as a task that carries the cancellation
 * token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.Components.ProgressAccumulator
{
    public class ProgressController<T> : IProgressController
    {
        readonly IProgressDataProvider<T> _provider;
        readonly IProgress<T> _progress;

        public ProgressController(IProgressDataProvider<T> provider, IProgress<T> progress)
        {
            _provider = provider;
            _progress = progress;
        }

        public void UpdateProgress()
        {
            _progress.SetProgress(_provider.GetData());
        }

        public Task UpdateProgressAsync(CancellationToken token)
        {
            return _progress.SetProgressAsync(_provider.GetData(), token);
        }
    }
}
