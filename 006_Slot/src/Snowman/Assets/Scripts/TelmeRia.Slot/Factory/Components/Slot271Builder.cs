/*
 * Extends the Slot248 builder with its own module and appends the respin end event sender after
 * everything the base setup adds.
 */
using TelmeRia.Shared.Slot.RespinsSlot.EventSenders;
using TelmeRia.Slot.BootstrapperModules;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot271Builder : Slot248Builder<Slot271BuilderModule>
    {
        public Slot271Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            Bootstrapper.AddComponent<ReSpinsEndEventSenderComponent>();
        }
    }
}
