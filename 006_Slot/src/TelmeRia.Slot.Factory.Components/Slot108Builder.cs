/*
 * Sets up machine 108's components. It starts from the common list, places a burning animation
 * before the footer sound, appends a group that includes a substitute wild, and removes the common
 * wild activator.
 */
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Factory;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot108;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot108Builder : CommonGameStateMachineBuilderNew<Slot108BuilderModule>
    {
        public Slot108Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // FooterSoundComponent must already be registered by the base call to act as the
            // anchor.
            Bootstrapper
                .InsertBefore<Slot108BurningAnimationComponent, FooterSoundComponent>();

            Bootstrapper
                .AddComponent<Slot108SubstituteWildComponent>()
                .AddComponent<DefaultIconsDrawOrderComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<Slot108SubstituteIconIdManager>()
                .AddComponent<TotalWinAnimationComponent>()
                .AddComponent<WelcomeSoundComponent>();

            // Drops the common wild activator from the base list. The additions above do not name
            // it, so they do not depend on it.
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
        }
    }
}
