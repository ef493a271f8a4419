/*
 * Builds slot 74 on the dynamic state-machine builder. It appends sticky icon and sticky wild
 * components, then inserts a chain of princess, line animation, respin animation and start slot
 * components after the free double XP component. The footer pair is reordered last.
 */
using TelmeRia.Shared.Popups.ExtraWin.Components;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.StickyIcons;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot74.Animation;
using TelmeRia.Slot.Slot.Slot74;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot74Builder : DynamicGameStateMachineIocBuilder<Slot74BuilderModule>
    {
        public Slot74Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            // The generic sticky icon component is appended ahead of the slot's sticky wild
            // component.
            Bootstrapper.AddComponent<StickyIconComponent>()
                        .AddComponent<Slot74StickyWildComponent>();

            // Each later insert anchors on the type the call before it inserted, so the four calls
            // must stay in this order.
            Bootstrapper.InsertAfter<Slot74PrincessComponent, StateMachineFreeDoubleXpComponent>();
            Bootstrapper.InsertAfter<Slot74LineAnimationComponent, Slot74PrincessComponent>();
            Bootstrapper.InsertAfter<Slot74ReSpinAnimationComponent, Slot74LineAnimationComponent>();
            Bootstrapper.InsertAfter<StartSlotComponent, Slot74ReSpinAnimationComponent>();

            // Runs last, after all inserts, and acts only on the footer components from the base
            // set.
            Bootstrapper.MoveBefore<FooterComponent, FooterSoundComponent>();
        }
    }
}
