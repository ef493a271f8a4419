/*
 * Sets up machine 138 on the dynamic state machine base. It drops the common wild activator, moves
 * the footer before its sound, and inserts the rest relative to components of the base list. The
 * landing components follow ScaleComponent, and the free spin panel follows
 * PopupEventSenderComponent. The sounds, the substitute and multiplier components and the total
 * win animation form one chain that starts after ReelsTouchAreaComponent, each anchored on the one
 * before.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot125;
using TelmeRia.Slot.Slot.Slot138;
using TelmeRia.Slot.Slot.Slot188;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot138Builder : DynamicGameStateMachineIocBuilder<BootstrapperModules.Slot138BuilderModule>
    {
        public Slot138Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();

            Bootstrapper.MoveBefore<FooterComponent, FooterSoundComponent>();

            // Only ScaleComponent, PopupEventSenderComponent and ReelsTouchAreaComponent must come
            // from the base list. Every other anchor is placed earlier in this chain.
            Bootstrapper.InsertAfter<LandedIconComponent, ScaleComponent>()
                .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>()
                .InsertAfter<Slot138FreeSpinPanelComponent, TelmeRia.Shared.Slot.SlotEventSenders.PopupEventSenderComponent>()
                .InsertAfter<AlternativeFreeSpinsBgSoundComponent, CheatArea.Component.ReelsTouchAreaComponent>()
                .InsertAfter<WelcomeSoundComponent, AlternativeFreeSpinsBgSoundComponent>()
                .InsertAfter<RandomSlotSoundsComponent, WelcomeSoundComponent>()
                .InsertAfter<Slot138SubstituteProgressIconsComponent, RandomSlotSoundsComponent>()
                .InsertAfter<Slot138SubstituteWildComponent, Slot138SubstituteProgressIconsComponent>()
                .InsertAfter<Slot138FlyWildMultiplierComponent, Slot138SubstituteWildComponent>()
                .InsertAfter<Slot138TotalWinAnimationComponent, Slot138FlyWildMultiplierComponent>();
        }
    }
}
