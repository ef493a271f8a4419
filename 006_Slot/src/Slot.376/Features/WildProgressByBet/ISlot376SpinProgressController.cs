/*
 * Extends the slot 261 spin progress controller with updating, hiding and resetting progress. It
 * adds an async step that triggers wilds, and both async methods take a token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot261.SpinProgress;

namespace TelmeRia.Slot.Slot.Slot376.Features.WildProgressByBet
{
    public interface ISlot376SpinProgressController : ISlot261SpinProgressController
    {
        public void UpdateProgress();
        public Task TriggerWildsAsync(CancellationToken token);
        public Task ResetProgressAsync(CancellationToken cancellationToken);
        public void HideProgress();
    }
}
