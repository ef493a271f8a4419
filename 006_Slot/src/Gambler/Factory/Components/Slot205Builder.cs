/*
 * Customizes the dynamic state-machine builder's component list for Slot205. After the base
 * registers its components, it removes the common wild activator, puts the footer before its
 * sound, and inserts three chained runs. The first run adds Slot205 nudging, wheel, jackpot,
 * free-spin balance, scatter selector and progressive components after BaseGameLogicComponent. The
 * second places the landed-icon component and landing animator after ScaleComponent. The third
 * adds tooltip, info panel, draw order and sound components after ReelsTouchAreaComponent. The
 * generic class accepts any DynamicGameStateMachineBuilderModule, and the non-generic one fixes it
 * to Slot205BuilderModule.
 */
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.CheatArea.Component;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot151;
using TelmeRia.Slot.Slot.Slot151.Jackpot;
using TelmeRia.Slot.Slot.Slot205;
using TelmeRia.Slot.Slot.Slot205.Bugs;
using TelmeRia.Slot.Slot.Slot205.FreeSpin;
using TelmeRia.Slot.Slot.Slot205.Jackpot;
using TelmeRia.Slot.Slot.Slot205.Nudging;
using Slot205ScatterSelectorComponent = TelmeRia.Slot.Slot.Slot205.Slot205ScatterSelectorComponent;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot205Builder : Slot205Builder<Slot205BuilderModule>
    {
        public Slot205Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }

    public class Slot205Builder<TModule> : DynamicGameStateMachineIocBuilder<TModule> where TModule : DynamicGameStateMachineBuilderModule, new()
    {
        public Slot205Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            // Must run before the chain, since its anchors BaseGameLogicComponent, ScaleComponent
            // and ReelsTouchAreaComponent are not added here.
            base.AddComponentsInternal();

            // Within each run, every call anchors on the component inserted just before it, so the
            // three runs stay contiguous and their inner order follows the call order. The first
            // link of each run is anchored on a component this method does not add.
            Bootstrapper
            .RemoveComponent<CommonWildActivatorComponent>()
            .MoveBefore<FooterComponent, FooterSoundComponent>()

            .InsertAfter<Slot205NudgingComponent, BaseGameLogicComponent>()
            .InsertAfter<Slot205WheelFeatureDataComponent, Slot205NudgingComponent>()
            .InsertAfter<Slot205WheelFeatureComponent, Slot205WheelFeatureDataComponent>()
            .InsertAfter<Slot205JackpotComponent, Slot205WheelFeatureComponent>()
            .InsertAfter<Slot205FreeSpinsUpdatedBalanceComponent, Slot205JackpotComponent>()
            .InsertAfter<Slot205ScatterSelectorComponent, Slot205FreeSpinsUpdatedBalanceComponent>()
            .InsertAfter<Slot205ProgressiveComponent, Slot205ScatterSelectorComponent>()

            .InsertAfter<LandedIconComponent, ScaleComponent>()
           .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>()
           .InsertAfter<Slot151TooltipComponent, ReelsTouchAreaComponent>()

           .InsertAfter<Slot205InfoPanelComponent, Slot151TooltipComponent>()
           .InsertAfter<DefaultIconsDrawOrderComponent, Slot205InfoPanelComponent>()
           .InsertAfter<WelcomeSoundComponent, DefaultIconsDrawOrderComponent>()
           .InsertAfter<RandomSlotSoundsComponent, WelcomeSoundComponent>()
           .InsertAfter<AlternativeFreeSpinsBgSoundComponent, RandomSlotSoundsComponent>();
        }
    }
}
