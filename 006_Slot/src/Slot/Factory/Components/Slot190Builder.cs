/*
 * Sets up the multi-engine state-machine builder for Slot190 by rewriting the component order
 * inherited from the base. One long chain moves the footer, bet manager, line renderer and reel
 * engine components. It inserts the multi-engine reel engine, landing, wild activator, shake, dust
 * and progress-panel components. It then adds event senders, in-game bonus processing, sticky
 * icons, jackpot, respin, sound and lock-it-link components, and finally moves the four spin
 * animation components to the end of that run. The generic form requires a Slot190BuilderModule,
 * so Slot191Builder reuses this whole order with its own module.
 */
using TelmeRia.Shared.Popups.ExtraWin.Components;
using TelmeRia.Shared.Slot.AsyncCommunication.Components;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.CheatArea.Component;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Components.LockItLink.Rect;
using TelmeRia.Slot.Components.ReelsEffects;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot190;
using TelmeRia.Slot.Slot.Slot190.InGameBonus;
using TelmeRia.Slot.Slot.Slot190.ProgressPanel;
using TelmeRia.Slot.SlotCommon;
using LandedIconComponent = TelmeRia.Slot.Components.LandingAnimator.LandedIconComponent;
using AutoSpinsFreeSpinsSoundComponent = TelmeRia.Shared.Slot.SlotCommon.AutoSpinsFreeSpinsSoundComponent;
using TotalWinAnimationComponent = TelmeRia.Slot.SlotCommon.TotalWinAnimationComponent;

namespace TelmeRia.Slot.Factory.Components
{
    /// <summary>
    /// Because of this constraint, any module passed here, such as Slot191BuilderModule, has to
    /// derive from Slot190BuilderModule.
    /// </summary>
    public class Slot190Builder<T> : MultiEngineGameStateMachineIocBuilder<T> where T : Slot190BuilderModule, new()

    {
        public Slot190Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            // The base runs first because most anchors used below, such as ScaleComponent,
            // ReelsTouchAreaComponent and StateMachineFreeDoubleXpComponent, are not added in this
            // method.
            base.AddComponentsInternal();

            // StartBonusComponent is removed here and inserted again later after
            // Slot190AnimationStateControllerDecoratorComponent. That places it inside the Slot190
            // run rather than at its earlier position.
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>()
            .RemoveComponent<StartBonusComponent>();

         // Most calls anchor on the component placed by the call before, so the chain forms runs
         // whose order matches the call order. Inserting a new link means retargeting the anchor
         // of the call after it. Slot190LockItLinkComponent, placed near the end, is also the
         // anchor that Slot191Builder uses for its minigame component.
         Bootstrapper.MoveBefore<FooterComponent, FooterSoundComponent>()
           .MoveAfter<BetManagerComponent, FooterSoundComponent>()
            .MoveAfter<LineRendererComponent, AnimRenderObjectComponent>()
            .MoveAfter<ReelEngineComponentBase, DefaultIconModelComponent>()
            .InsertAfter<MultiEngineDefaultReelEngineComponent, ReelEngineComponentBase>()
                      .InsertAfter<LandedIconComponent, ScaleComponent>()
                       .InsertAfter<MultiEngineLandedIconComponent, LandedIconComponent>()
                      .InsertAfter<CompositeLandingAnimatorComponent, MultiEngineLandedIconComponent>()
                      .InsertAfter<Slot190WildActivatorComponent, CompositeLandingAnimatorComponent>()
                      .InsertAfter<ShakeEffectBackgroundComponent, Slot190WildActivatorComponent>()
                      .InsertAfter<DustEffectComponent, ShakeEffectBackgroundComponent>()
            .InsertAfter<Slot190ProgressPanelComponent, DustEffectComponent>()
            .MoveAfter<LevelExperienceComponent, StateMachineFreeDoubleXpComponent>()
            .InsertAfter<Slot190EventSenderComponent, LevelExperienceComponent>()
                .MoveAfter<FooterEventSenderComponent, Slot190EventSenderComponent>()
              .InsertAfter<Slot190InGameProcessorFactoryComponent, ReelsTouchAreaComponent>()
              .InsertAfter<Slot190AnimationStateControllerDecoratorComponent, Slot190InGameProcessorFactoryComponent>()
              .InsertAfter<StartBonusComponent, Slot190AnimationStateControllerDecoratorComponent>()
              .InsertAfter<MultiEngineStickyIconsDrawOrderComponent, StartBonusComponent>()
              .InsertAfter<Slot190JackpotTooltipComponent, MultiEngineStickyIconsDrawOrderComponent>()
              .InsertAfter<Slot190StickyIconComponent, Slot190JackpotTooltipComponent>()
              .InsertAfter<TotalWinAnimationComponent, Slot190StickyIconComponent>()
              .InsertAfter<Slot190SlotSwitcherComponent, TotalWinAnimationComponent>()
              .InsertAfter<Slot190LockItLinkTransitionComponent, Slot190SlotSwitcherComponent>()
              .InsertAfter<AdditionalFreeSpinsBgComponent, Slot190SlotSwitcherComponent>()           
              .InsertAfter<Slot190RespinBackgroundComponent, AdditionalFreeSpinsBgComponent>()
              .InsertAfter<Slot190DimmedIconsComponent, Slot190RespinBackgroundComponent>()
              .InsertAfter<Slot190JackpotComponent, Slot190DimmedIconsComponent>()
              .InsertAfter<Slot190RespinCounterPanelComponent, Slot190JackpotComponent>()
              .InsertAfter<AutoSpinsFreeSpinsSoundComponent, Slot190RespinCounterPanelComponent>()
              .InsertAfter<WelcomeSoundComponent, AutoSpinsFreeSpinsSoundComponent>()
              .InsertAfter<RandomSlotSoundsComponent, WelcomeSoundComponent>()
              .InsertAfter<RectStackItemAnimationControllerFactoryComponent, RandomSlotSoundsComponent>()
              .InsertAfter<Slot190LockItLinkComponent, RectStackItemAnimationControllerFactoryComponent>()
              .MoveAfter<RegularSpinAnimationComponent, Slot190LockItLinkComponent>()
              .MoveAfter<BonusAnimationComponent, RegularSpinAnimationComponent>()
              .MoveAfter<ScatterAnimationComponent, BonusAnimationComponent>()
              .MoveAfter<FreeSpinAnimationComponent, ScatterAnimationComponent>();
        }
    }

    /// <summary>
    /// Fixes the module type to Slot190BuilderModule without adding components.
    /// </summary>
    public class Slot190Builder : Slot190Builder<Slot190BuilderModule>
    {
        public Slot190Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }
}
