/*
 * Triggers a progress update either synchronously or as a cancellable async task.
 */
namespace TelmeRia.Shared.Slot.Components.ProgressAccumulator
{
    using System.Threading;
    using System.Threading.Tasks;

    public interface IProgressController
    {
        void UpdateProgress();

        Task UpdateProgressAsync(CancellationToken token);
    }
}
