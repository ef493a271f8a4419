/*
 * Reuses the full Slot190 component order with Slot191BuilderModule. It then swaps the dimmed-icon
 * component for a Slot191 version, adds ordinary nudging before the footer, and adds a
 * respin/free-spin scatter minigame after the lock-it-link component.
 */
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot124;
using TelmeRia.Slot.Slot.Slot190;
using TelmeRia.Slot.Slot.Slot191;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot191Builder : Slot190Builder<Slot191BuilderModule>
    {
        public Slot191Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // Depends on the base call having placed Slot190DimmedIconsComponent and
            // Slot190LockItLinkComponent, both added in the Slot190 chain.
            Bootstrapper.ReplaceComponent<Slot190DimmedIconsComponent, Slot191DimmedIconsComponent>()
                .InsertBefore<Slot124OrdinaryNudgingComponent, FooterComponent>()
                .InsertAfter<Slot191RespinFreeSpinScatterMinigameComponent, Slot190LockItLinkComponent>();
        }
    }
}
