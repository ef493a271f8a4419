/*
 * Builds the Slot159 component list on the dynamic state-machine builder. After the base setup it
 * drops the common wild activator, puts the footer ahead of its sound component, and inserts
 * landing, start-popup, collect and towers components at anchors. It then appends an extra-win
 * popup listener.
 */
using TelmeRia.Shared.Slot.Actions;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot159.Collect;
using TelmeRia.Slot.Slot.Slot159.ExtraWin;
using TelmeRia.Slot.Slot.Slot159.Towers;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot159Builder : DynamicGameStateMachineIocBuilder<Slot159BuilderModule>
    {
        public Slot159Builder(SlotBootstrapper bootstrapper) : base(bootstrapper) { }

        protected override void AddComponentsInternal()
        {
            // Runs first, so the removal, move and inserts below work on the components the base
            // builder already set up.
            base.AddComponentsInternal();

            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>();

            Bootstrapper
                .MoveBefore<FooterComponent, FooterSoundComponent>();
            // Slot159TowersComponent anchors on Slot159CollectComponent, which is inserted by the
            // call just before it. These two calls must keep this order.
            Bootstrapper
                .InsertAfter<LandedIconComponent, ScaleComponent>()
                .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>()
                .InsertAfter<SlotCommon.StartSlotPopupComponent, TelmeRia.Shared.Slot.SlotEventSenders.PopupEventSenderComponent>()
                .InsertAfter<Slot159CollectComponent, CheatArea.Component.ReelsTouchAreaComponent>()
                .InsertAfter<Slot159TowersComponent, Slot159CollectComponent>()
                ;

            // Added after every insert, so it is not tied to any anchor.
            Bootstrapper
                .AddComponent<Slot159ExtraWinShowPopupListenerComponent>();
        }
    }
}
