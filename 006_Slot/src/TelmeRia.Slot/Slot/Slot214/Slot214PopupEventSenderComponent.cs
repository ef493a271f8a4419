using TelmeRia.Core;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Slot.Slot214
{
    /// <summary>
    /// Slot 214's free spins popups: as the common ones, and the free spins' mode is sent (FreeSpinsModeUpdated, which
    /// its footer reads) when they start.
    /// </summary>
    internal class Slot214PopupEventSenderComponent : PopupEventSenderComponent
    {
        protected override void SendFreeSpinsStartEvent(Awaiter awaiter, int currentFreeSpins, int totalFreeSpins,
            int freeSpinsAmount, int freeSpinModeId)
        {
            MachineEnvironment.EventAggregator.SendMessage(new Slot214Events.FreeSpinsModeUpdated(freeSpinModeId));
            base.SendFreeSpinsStartEvent(awaiter, currentFreeSpins, totalFreeSpins, freeSpinsAmount, freeSpinModeId);
        }
    }
}
