/*
 * Assembles the component list for the Slot155 game on top of the multi-engine state-machine
 * builder. The base setup runs first. Then the footer pair is reordered, two shared components are
 * removed, and a long run of Slot155, shared draw-order, total-win and sound components is
 * inserted at fixed anchors. A reel engine is appended last. The generic class holds all of this
 * logic, and the non-generic class fixes the module type to Slot155BuilderModule.
 */
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Actions;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot155;

namespace TelmeRia.Slot.Factory.Components
{
    using Slot = TelmeRia.Slot;
    /// <summary>
    /// TModule must derive from MultiEngineComponentsBuilderModule and have a parameterless
    /// constructor. A subclass can therefore reuse the whole component layout with a different
    /// module type.
    /// </summary>
    public class Slot155Builder<TModule> : MultiEngineGameStateMachineIocBuilder<TModule> where TModule : MultiEngineComponentsBuilderModule, new()
    {
        public Slot155Builder(SlotBootstrapper bootstrapper) : base(bootstrapper) { }

        protected override void AddComponentsInternal()
        {
            // Runs before anything else because the anchors used below are never registered in
            // this method. Components such as ScaleComponent and ReelsTouchAreaComponent have to
            // come from the base setup.
            base.AddComponentsInternal();

            // Places FooterComponent ahead of FooterSoundComponent in the list the base call
            // produced.
            Bootstrapper
                .MoveBefore<TelmeRia.Slot.Footer.FooterComponent, TelmeRia.Slot.Footer.FooterSoundComponent>();

            // Removes the common wild activator and the line bonus animation from the base setup
            // before any insertion runs.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<Slot.Actions.Lines.Animations.BonusAnimationComponent>();

            // Most calls use the type placed by the previous call as their anchor. LandedIcon and
            // CompositeLandingAnimator follow ScaleComponent. A longer chain runs from
            // Slot155IconsCashComponent, after ReelsTouchAreaComponent, through
            // FreeSpinsBackgroundChangeOnEnteredComponent. StartSlotPopupComponent and
            // RandomSlotSoundsComponent hang on their own anchors. Moving a call inside a chain
            // changes which component the next one follows.
            Bootstrapper
                .InsertAfter<LandedIconComponent, Slot.ScaleComponent>()
                .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>()
                .InsertAfter<Slot.SlotCommon.StartSlotPopupComponent, Shared.Slot.SlotEventSenders.PopupEventSenderComponent>()
                .InsertAfter<Slot.Slot.Slot155.Slot155IconsCashComponent, CheatArea.Component.ReelsTouchAreaComponent>()
                .InsertAfter<Slot.Slot.Slot155.Slot155JackpotComponent, Slot.Slot.Slot155.Slot155IconsCashComponent>()
                .InsertAfter<Slot.Slot.Slot155.Slot155NudgingComponent, Slot.Slot.Slot155.Slot155JackpotComponent>()
                .InsertAfter<Shared.Slot.Components.AnimMultiReelEngine.AnimMultiReelEngineComponent, Slot.Slot.Slot155.Slot155NudgingComponent>()
                .InsertAfter<Slot.Slot.Slot155.Slot155LineBorderComponent, Shared.Slot.Components.AnimMultiReelEngine.AnimMultiReelEngineComponent>()

                .InsertAfter<Slot.MultiEngine.MultiEngineStickyIconsDrawOrderComponent, Slot.Slot.Slot155.Slot155LineBorderComponent>()

                .InsertAfter<Slot.SlotCommon.TotalWinAnimationComponent, Slot.MultiEngine.MultiEngineStickyIconsDrawOrderComponent>()

                .InsertAfter<Slot.Slot.Slot155.Slot155StickyIconComponent, Slot.SlotCommon.TotalWinAnimationComponent>()
                .InsertAfter<Slot.Slot.Slot155.Slot155JackpotTooltipComponent, Slot.Slot.Slot155.Slot155StickyIconComponent>()
                .InsertAfter<Shared.Slot.SlotCommon.AutoSpinsFreeSpinsSoundComponent, Slot.Slot.Slot155.Slot155JackpotTooltipComponent>()
                .InsertAfter<Shared.Slot.Components.Background.FreeSpinsBackgroundChangeOnEnteredComponent, Shared.Slot.SlotCommon.AutoSpinsFreeSpinsSoundComponent>()
                .InsertAfter<Slot.SlotCommon.RandomSlotSoundsComponent, TelmeRia.Slot.Actions.Lines.Animations.FreeSpinAnimationComponent>()
                ;
            // Appended after all insertions rather than placed at an anchor.
            Bootstrapper
                .AddComponent<MultiEngineDefaultReelEngineComponent>();
        }
    }
    /// <summary>
    /// Binds the module to Slot155BuilderModule, so the builder can be created from a
    /// SlotBootstrapper alone.
    /// </summary>
    public class Slot155Builder : Slot155Builder<Slot155BuilderModule>
    {
        public Slot155Builder(SlotBootstrapper bootstrapper) : base(bootstrapper) { }
    }
}
