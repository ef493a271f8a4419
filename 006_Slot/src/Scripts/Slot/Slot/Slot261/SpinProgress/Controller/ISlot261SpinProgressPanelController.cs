using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot261.SpinProgress.Controller
{
    /// <summary>
    /// The spin progress (progress by bet) panel of slot 261 and the slots built on it.
    /// </summary>
    public interface ISlot261SpinProgressPanelController
    {
        void UpdateProgress(int progress);

        void SetEnabled(bool isEnabled);

        Task ChangeProgressBarSize(int size, CancellationToken token);

        void ResetProgressSize();
    }
}
