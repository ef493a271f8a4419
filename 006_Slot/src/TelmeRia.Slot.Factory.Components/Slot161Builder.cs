/*
 * Builds Slot161 on the multi-engine builder, mostly from Slot147 components. After the base setup
 * it removes the common wild activator and the line renderer. It inserts the Slot147 jackpot after
 * the footer sound, then appends the remaining Slot147 and shared components one call at a time.
 * The default reel engine and a puzzle progress panel come last.
 */
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Actions;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot147;
using TelmeRia.Slot.Slot.Slot147.Jackpot;
using TelmeRia.Slot.Slot.Slot147.LandingAnimators;
using TelmeRia.Slot.Slot.Slot161;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot161Builder : MultiEngineGameStateMachineIocBuilder<Slot161BuilderModule>
    {
        public Slot161Builder(SlotBootstrapper bootstrapper) : base(bootstrapper) { }

        protected override void AddComponentsInternal()
        {
            // Runs first, so the removals and the single anchored insert below act on the base
            // component list.
            base.AddComponentsInternal();

            // Removes LineRendererComponent as well as the wild activator.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<LineRendererComponent>();

            // The only anchored insertion in this method. FooterSoundComponent is never added
            // here, so it comes from the base setup.
            Bootstrapper
                .InsertAfter<Slot147JackpotComponent, Footer.FooterSoundComponent>();
            // Each of the following AddComponent calls is its own statement and runs in the order
            // written. Reordering these lines changes the order the components are added in.
            Bootstrapper
                .AddComponent<Slot147ExpandedWildComponent>();
            Bootstrapper
                .AddComponent<Slot147MysterySymbolComponent>();
            Bootstrapper
                .AddComponent<Slot147LandedIconComponent>();
            Bootstrapper
                .AddComponent<TotalWinAnimationComponent>();
            Bootstrapper
                .AddComponent<MultiEngineIconsDrawOrderComponent>();
            Bootstrapper
                .AddComponent<StartSlotPopupComponent>();
            Bootstrapper
                .AddComponent<CompositeLandingAnimatorComponent>();
            Bootstrapper
                .AddComponent<Slot147SoundComponent>();
            Bootstrapper
                .AddComponent<InfoTooltipComponent>();
            Bootstrapper
                .AddComponent<AdditionalFreeSpinsBgComponent>();
            Bootstrapper
                .AddComponent<Slot147FloatingTextComponent>();
            Bootstrapper
                .AddComponent<Slot147GoodFortuneComponent>();

            // The reel engine is added with an argument of 0, unlike every other AddComponent call
            // in this method. The puzzle progress panel is chained after it as the final addition.
            Bootstrapper
                .AddComponent<MultiEngineDefaultReelEngineComponent>(0)
                .AddComponent<Shared.Slot.Components.PuzzleFeature.Panel.PuzzleProgressPanelComponent>();
        }
    }
}
