/*
 * Slot 362 reuses the slot 309 builder with its own module and adds a single progressive popup
 * component on top of the base list.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Slot.Slot362.Progress;

namespace TelmeRia.Slot.Factory.Components
{

    public class Slot362Builder : Slot309Builder<Slot362BuilderModule>
    {
        public Slot362Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }   
        protected override void AddComponentsInternal()
        {
            // The base list is built first, so the popup is appended after everything the base
            // registers.
            base.AddComponentsInternal();

            Bootstrapper
                .AddComponent<Slot362ProgressivePopupComponent>()
            ;
        }
    }

}
