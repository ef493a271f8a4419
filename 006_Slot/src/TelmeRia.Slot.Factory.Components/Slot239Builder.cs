/*
 * Builds Slot239 on the Slot190 builder with Slot239BuilderModule, dropping only the Slot190
 * progress panel.
 */
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Slot.Slot190.ProgressPanel;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot239Builder : Slot190Builder<Slot239BuilderModule>
    {
        public Slot239Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            // Runs after the base call, so the panel is taken out of the list that the Slot190
            // registration built.
            Bootstrapper.RemoveComponent<Slot190ProgressPanelComponent>();
        }
    }
}
