/*
 * Panel-level progress bar control: an async progress update with a bet-changed flag, an enable
 * toggle, and an async resize to an int size. It also resets the size and hides the bar.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot376.Features.WildProgressByBet
{
    public interface ISlot376SpinProgressPanelController
    {
        Task UpdateProgressAsync(int progress, bool isBetChanged, CancellationToken token);

        void SetEnabled(bool isEnabled);

        public Task ChangeProgressBarSize(int size, CancellationToken token);

        public void ResetProgressSize();

        public void HideProgressBar();
    }
}
