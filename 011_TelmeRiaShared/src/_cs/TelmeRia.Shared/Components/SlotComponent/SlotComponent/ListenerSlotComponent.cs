/*
 * Registers the component itself with the environment's event aggregator on Subscribe and removes
 * it on Unsubscribe. The non-generic form fixes the result type to SpinResult.
 */
namespace TelmeRia.Slot.Components
{
    using Slots.Common.API.Model.Machine;

    public abstract class ListenerSlotComponent : ListenerSlotComponent<SpinResult> { }

    public abstract class ListenerSlotComponent<TSpinResult>: SlotComponent<TSpinResult> where TSpinResult : SpinResult
    {
        /// <summary>
        /// Does not call the base Subscribe or Unsubscribe.
        /// </summary>
        public override void Subscribe()
        {
            MachineEnvironment.EventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            MachineEnvironment.EventAggregator.RemoveListener(this);
        }
    }
}
