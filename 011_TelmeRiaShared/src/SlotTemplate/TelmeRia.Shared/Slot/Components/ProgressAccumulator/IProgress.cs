/*
 * Sets progress from data of type T, either synchronously or as a cancellable task. T is
 * contravariant, and the name matches System.IProgress<T>, so files that import both namespaces
 * must qualify it.
 */
namespace TelmeRia.Shared.Slot.Components.ProgressAccumulator
{
    using System.Threading;
    using System.Threading.Tasks;

    public interface IProgress<in T>
    {
        void SetProgress(T data);

        Task SetProgressAsync(T data, CancellationToken token);
    }
}
