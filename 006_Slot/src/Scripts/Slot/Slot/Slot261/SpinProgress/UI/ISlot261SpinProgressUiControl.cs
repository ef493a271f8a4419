using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot261.SpinProgress.UI
{
    /// <summary>
    /// The view of the slot 261 spin progress panel (and of the slots built on it): the progress shown, enabled or
    /// dimmed, and the size of its progress bar.
    /// </summary>
    public interface ISlot261SpinProgressUiControl
    {
        int Progress { get; set; }

        void SetEnabled(bool isEnabled);

        Task ChangeProgressBarSize(int size, CancellationToken token);

        void ResetProgressSize();
    }
}
