using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot261.Progress
{
    /// <summary>
    /// Shows a progress of slot 261 (and the slots built on it): its value out of its size, set at once or animated.
    /// </summary>
    public interface ISlot261ProgressController
    {
        void SetProgress(int value, int size);

        Task SetProgressAsync(int value, int size, CancellationToken token);
    }
}
