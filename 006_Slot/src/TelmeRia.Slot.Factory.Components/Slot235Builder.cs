/*
 * Builds Slot235 on the dynamic state-machine builder. After the base registration it removes the
 * common wild activator and the anticipators activator. It then appends landing, wild-reel,
 * multiplier, character, popup, stage background, info panel, sound and monster components.
 * Components from other games are reused alongside Slot235's own: a Slot188 wild-reel component
 * and a Slot253 event sender that closes the chain.
 */
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Slot.Slot188;
using TelmeRia.Slot.Slot.Slot235.Animations;
using TelmeRia.Slot.Slot.Slot235.Characters;
using TelmeRia.Slot.Slot.Slot253.SlotSwitcher;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot235Builder : DynamicGameStateMachineIocBuilder<Slot235BuilderModule>
    {
        public Slot235Builder(SlotBootstrapper componentCollection) : base(componentCollection)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            // The shared Slot188 wild-reel component is added before Slot235's own wild-reel
            // component, and the landed-icon component before the Slot235 landed-icons component.
            // The chain's order fixes these pairs, so reordering it changes which of each pair
            // comes first.
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>()
                .AddComponent<LandedIconComponent>()
                .AddComponent<Slot188WildReelComponent>()
                .AddComponent<Slot235WildReelComponent>()
                .AddComponent<Slot235MultipliersComponent>()
                .AddComponent<Slot235LandedIconsComponent>()
                .AddComponent<DefaultIconsDrawOrderComponent>()
                .AddComponent<Slot235ReelCharactersComponent>()
                .AddComponent<Slot.Slot235.Characters.Slot235StartSlotPopupComponent>()
                .AddComponent<Slot.Slot235.Slot235StageBackgroundComponent>()
                .AddComponent<Slot.Slot235.Slot235InfoPanelComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<Slot235MonsterComponent>()
                .AddComponent<Slot.Slot235.Slot235SoundComponent>()
                .AddComponent<Slot253EventSender>();
        }
    }
}
