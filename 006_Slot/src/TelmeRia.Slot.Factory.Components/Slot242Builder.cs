/*
 * Defines the Slot242 builder as a generic multi-engine builder plus a plain subclass bound to
 * Slot242BuilderModule. The generic layer runs the base registration and removes the common wild
 * activator and the line renderer. It appends Slot242's own total-win, sticky-icon, slot switcher,
 * jackpot tooltip and footer components together with components reused from Slot137 (respin
 * counter panel, icon cash) and Slot237 (key indicator). A final chain inserts chest, jackpot,
 * super jackpot and good-fortune components relative to existing anchors.
 */
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Popups.ExtraWin.Components;
using TelmeRia.Shared.Slot.Components;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot137.Respins;
using TelmeRia.Slot.Slot.Slot237;
using TelmeRia.Slot.Slot.Slot237.Jackpot;
using TelmeRia.Slot.Slot.Slot237.KeyIndicator;
using TelmeRia.Slot.Slot.Slot242;
using TelmeRia.Slot.Slot.Slot242.Footer;
using TelmeRia.Slot.Slot.Slot242.Jackpot;
using TelmeRia.Slot.Slot.Slot242.Sticky;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{
    /// <summary>
    /// Fixes the module to Slot242BuilderModule and adds nothing beyond the generic layer.
    /// </summary>
    public class Slot242Builder : Slot242Builder<Slot242BuilderModule>
    {
        public Slot242Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }

    public class Slot242Builder<TModule> : MultiEngineGameStateMachineIocBuilder<TModule>
        where TModule : MultiEngineComponentsBuilderModule, new()
    {
        public Slot242Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // The reel engine is added with the argument 0, like the other multi-engine builders.
            // The Slot137 respin counter panel and icon cash components are added here rather than
            // in a Slot137 base.
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<LineRendererComponent>()
                .AddComponent<MultiEngineDefaultReelEngineComponent>(0)
                .AddComponent<Slot242TotalWinAnimationComponent>()
                .AddComponent<AutoSpinsFreeSpinsSoundComponent>()
                .AddComponent<LandedIconComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<Slot242StickyIconComponent>()
                .AddComponent<Slot242SlotSwitcherComponent>()
                .AddComponent<Slot137RespinCounterPanelComponent>()
                .AddComponent<Slot137IconsCashComponent>()
                .AddComponent<FooterUnlockOnIdleComponent>()
                .AddComponent<Slot237KeyProgressionIndicatorComponent>()
                .AddComponent<WelcomeSoundComponent>()
                .AddComponent<Slot242JackpotTooltipComponent>()
                .AddComponent<RandomSlotSoundsComponent>();

            // The chest goes ahead of the free-spin animation. The next three inserts all anchor
            // on ScaleComponent, so if each lands directly before it, the order becomes jackpot,
            // super jackpot, good fortune, scale. Swapping any of these calls changes that
            // sequence.
            Bootstrapper.InsertBefore<Slot.Slot237.ProgressiveChests.Slot237ProgressiveChestComponent, FreeSpinAnimationComponent>()
                .InsertBefore<Slot237JackpotComponent, ScaleComponent>()
                .InsertBefore<Slot242SuperJackpotComponent, ScaleComponent>()
                .InsertBefore<Slot242GoodFortuneComponent, ScaleComponent>();
        }
    }
}
