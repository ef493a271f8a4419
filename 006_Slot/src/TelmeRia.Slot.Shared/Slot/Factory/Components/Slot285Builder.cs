/*
 * Extends the Slot205 builder with Slot285BuilderModule and adds one sticky-icon component after
 * the inherited registration.
 */
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Slot.Slot285.Sticky;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot285Builder: Slot205Builder<Slot285BuilderModule>
    {
        public Slot285Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        #region AddComponents

        protected override void AddComponentsInternal()
        {
            // The inherited Slot205 registration must finish first, so the sticky-icon component
            // is added after it.
            base.AddComponentsInternal();
            
            Bootstrapper.AddComponent<Slot285StickyIconComponent>();
        }

        #endregion
    }
}
