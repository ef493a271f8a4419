namespace TelmeRia.Shared.Slot.Events.SkuGames
{
    // The SKU (free spins bought) of a sharable machine is over.
    public class SharableMachineSkuFinishedEvent
    {
        public int SlotId { get; }
        public SharableMachineSkuFinishedEvent(int slotId) { SlotId = slotId; }
    }
}
