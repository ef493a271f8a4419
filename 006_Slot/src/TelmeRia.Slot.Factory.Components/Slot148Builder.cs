/*
 * Sets up machine 148 on the dynamic state machine base. It removes the common wild activator and
 * moves the footer before its sound. It places the random wild component after ScaleComponent and
 * the total win animation after PopupEventSenderComponent. It then appends the random wild icon,
 * wheel of fortune, sound, draw order and sticky wild components and Slot148BaloonComponent in
 * written order.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot148;
using TelmeRia.Slot.Slot.Slot148.Sticky;
using TelmeRia.Shared.Slot.Components.Sounds;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot148Builder : DynamicGameStateMachineIocBuilder<BootstrapperModules.Slot148BuilderModule>
    {
        public Slot148Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();

            Bootstrapper.MoveBefore<FooterComponent, FooterSoundComponent>();

            // Both anchors are expected from the base list, and the two inserts do not depend on
            // each other.
            Bootstrapper.InsertAfter<Slot148RandomWildComponent, ScaleComponent>()
                .InsertAfter<TelmeRia.Slot.SlotCommon.TotalWinAnimationComponent, TelmeRia.Shared.Slot.SlotEventSenders.PopupEventSenderComponent>();

            // Both draw order components are appended, with the sticky one after the default one.
            Bootstrapper.AddComponent<Slot148RandomWildIconComponent>()
                .AddComponent<Slot148WheelOfFortuneComponent>()
                .AddComponent<CustomAnticipatorsReelSoundModelComponent>()
                .AddComponent<MultiFreeSpinsBgSoundComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<DefaultIconsDrawOrderComponent>()
                .AddComponent<StickyIconsDrawOrderComponent>()
                .AddComponent<Slot148StickyWildComponent>()
                .AddComponent<Slot148DisplayWheelOfFortuneComponent>()
                .AddComponent<WelcomeSoundComponent>()
                .AddComponent<Slot148BaloonComponent>();
        }
    }
}
