using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot261.SpinProgress
{
    /// <summary>The progress bar that grows with the spins at a bet: its size, enabled state, bet state and update from the response.</summary>
    public interface ISlot261SpinProgressController
    {
        Task ChangeProgressBarSizeAsync(int size, CancellationToken token);
        void SetEnabled(bool isEnabled);
        Task SetBetStateAsync(double betValue, CancellationToken token);
        Task UpdateStateAsync(CancellationToken token, bool isFS = false);
        void UpdateModel();
    }
}
