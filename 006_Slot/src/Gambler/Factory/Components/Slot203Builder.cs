/*
 * Adjusts the component list inherited from the multi-engine state-machine builder for Slot203. It
 * drops the common wild activator and the line renderer, and moves the footer ahead of its sound.
 * It then threads landing, tooltip, jackpot, free-spin selector, sound and reel-format components
 * into one ordered chain. The generic class holds the logic so any
 * MultiEngineComponentsBuilderModule can reuse it, and the non-generic class binds it to
 * Slot203BuilderModule.
 */
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot141;
using TelmeRia.Slot.Slot.Slot203;
using TelmeRia.Slot.Slot.Slot203.Progressive;
using TelmeRia.Slot.Slot.Slot203.ScatterGame;
using TelmeRia.Slot.Slot.Slot234.Progressive;

namespace TelmeRia.Slot.Factory.Components
{
    /// <summary>
    /// Fixes the module type to Slot203BuilderModule and adds no behavior of its own.
    /// </summary>
    public class Slot203Builder : Slot203Builder<Slot203BuilderModule>
    {
        public Slot203Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }

    public class Slot203Builder<T> : MultiEngineGameStateMachineIocBuilder<T> where T : MultiEngineComponentsBuilderModule, new()
    {
        public Slot203Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            // Runs first because anchors such as ScaleComponent, FooterSoundComponent and
            // RegularSpinAnimationComponent are not added in this method and have to be in place
            // before the chain below refers to them.
            base.AddComponentsInternal();

            // Most InsertAfter or MoveAfter calls anchor on the component placed by the call just
            // before, so the list builds as contiguous runs. Removing or reordering one link
            // changes where every later link lands. The final AddComponent is the only call in
            // this chain that passes an argument, 0.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<LineRendererComponent>()

                 .MoveBefore<FooterComponent, FooterSoundComponent>()
            .InsertAfter<LandedIconComponent, ScaleComponent>()
            .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>()

            .AddComponent<InfoTooltipComponent>()
            .InsertAfter<Slot203JackpotTooltipComponent, InfoTooltipComponent>()

            .InsertAfter<Slot203GiftsProgressiveComponent, Slot203JackpotTooltipComponent>()
            .InsertAfter<Slot203JackpotPanelProgressiveComponent, Slot203GiftsProgressiveComponent>()
            .InsertAfter<TotalWinAnimationComponent, Slot203JackpotPanelProgressiveComponent>()
             .InsertAfter<Slot203FreeSpinsSelectorComponent, TotalWinAnimationComponent>()
            .InsertAfter<AlternativeAutoSpinsSoundComponent, Slot203FreeSpinsSelectorComponent>()
           .InsertAfter<Slot141WelcomeSoundComponent, AlternativeAutoSpinsSoundComponent>()

            .MoveAfter<RegularSpinAnimationComponent, Slot141WelcomeSoundComponent>()
            .MoveAfter<BonusAnimationComponent, RegularSpinAnimationComponent>()
            .MoveAfter<ScatterAnimationComponent, BonusAnimationComponent>()
            .MoveAfter<FreeSpinAnimationComponent, ScatterAnimationComponent>()
            .InsertAfter<Slot203ChangeReelFormatComponent, FreeSpinAnimationComponent>()

           .AddComponent<MultiEngineDefaultReelEngineComponent>(0);
        }
    }
}
