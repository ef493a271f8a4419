/*
 * Builds on the Slot137Builder setup by adding Slot204 regular and giant sticky-icon and
 * dimmed-icon components. It swaps the Slot137 jackpot tooltip for the Slot204 one and moves both
 * new sticky components ahead of Slot137StickyIconComponent.
 */
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot137.Jackpot;
using TelmeRia.Slot.Slot.Slot204.Icon;
using TelmeRia.Slot.Slot.Slot204.Icon.Sticky;
using TelmeRia.Slot.Slot.Slot204.Icon.Sticky.Control;
using TelmeRia.Slot.Slot.Slot204.Jackpot;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot204Builder : Slot137Builder<Slot204BuilderModule>
    {
        public Slot204Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
           
            Bootstrapper.AddComponent<Slot204OverlayStickyIconComponent<Slot204RegularStickyIconControl>>()
            .AddComponent<Slot204GiantStickyIconComponent>()
            .AddComponent<Slot204DimmedIconsComponent>();

            Bootstrapper.ReplaceComponent<Slot137JackpotTooltipComponent, Slot204JackpotTooltipComponent>();

            // The overlay sticky component is moved first and the giant one second, both before
            // Slot137StickyIconComponent. That anchor is not added in this method, so it has to
            // come from the base setup.
            Bootstrapper.MoveBefore<Slot204OverlayStickyIconComponent<Slot204RegularStickyIconControl>, Slot137StickyIconComponent>();

            Bootstrapper.MoveBefore<Slot204GiantStickyIconComponent, Slot137StickyIconComponent>();
        }
    }

}
