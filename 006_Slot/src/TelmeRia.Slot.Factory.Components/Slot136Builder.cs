/*
 * Builds the Slot136 component list. The base dynamic builder fills the list first. This class
 * then removes the common wild activator and places an icon-video deinitializer before the footer
 * sound component. Six sound, background and animation components are added without anchors.
 */
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.CheatArea.Component;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.Common.Particles;

#pragma warning disable 1591
namespace TelmeRia.Slot.Factory.Components {
    public class Slot136Builder : DynamicGameStateMachineIocBuilder<Slot136BuilderModule> {
        public Slot136Builder(SlotBootstrapper bootstrapper) : base(bootstrapper) {
        }

        protected override void AddComponentsInternal() {
            base.AddComponentsInternal();

            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            // This relies on FooterSoundComponent already being in the list from the base call.
            // Unlike most builders here, the footer pair itself is not reordered.
            Bootstrapper.InsertBefore<DeinitializeIconsVideoComponent, FooterSoundComponent>();

            // These components keep their call order, from RandomSlotSounds through
            // BonusAnimation.
            Bootstrapper
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<WelcomeSoundComponent>()
                .AddComponent<TotalWinAnimationComponent>()
                .AddComponent<AdditionalFreeSpinsBgComponent>()
                .AddComponent<AlternativeFreeSpinsBgSoundComponent>()
                .AddComponent<BonusAnimationComponent>();
        }
    }
}
