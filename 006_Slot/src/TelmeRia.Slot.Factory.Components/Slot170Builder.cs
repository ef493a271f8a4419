/*
 * Builds Slot170 on the multi-engine builder. It reuses Slot137 cash icons and the Slot166 boost
 * and progress components alongside its own sticky, jackpot, respin and substitute-icon
 * components. After the base setup it removes the common wild activator, reorders the footer and
 * moves ScaleComponent after SlotCenteringComponent. It then inserts several anchored chains and
 * appends the default reel engine last.
 */
using TelmeRia.Shared.Slot.Actions;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Components.ReferenceAnimation;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot166.Progress;
using TelmeRia.Slot.Slot.Slot170;
using TelmeRia.Slot.Slot.Slot170.Animations;
using TelmeRia.Slot.Slot.Slot170.Jackpot;
using TelmeRia.Slot.SlotCommon;
using System;

namespace TelmeRia.Slot.Factory.Components
{
    using Slot = TelmeRia.Slot;
    using Progress = TelmeRia.Slot.Slot.Slot166.Progress;
    using Machines = TelmeRia;

    /// <summary>
    /// The module type is fixed to Slot170BuilderModule; no generic variant is declared.
    /// </summary>
    public class Slot170Builder : MultiEngineGameStateMachineIocBuilder<Slot170BuilderModule>
    {
        public Slot170Builder(SlotBootstrapper bootstrapper) : base(bootstrapper) { }
        protected override void AddComponentsInternal()
        {
            // Runs first because every anchor used below, such as ReelsTouchAreaComponent and
            // ScatterAnimationComponent, comes from the base setup.
            base.AddComponentsInternal();

            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>();

            Bootstrapper
                .MoveBefore<FooterComponent, FooterSoundComponent>();

            // ScaleComponent is moved after SlotCenteringComponent before anything is anchored on
            // it, so LandedIcon and CompositeLandingAnimator follow Scale at its new place. From
            // Slot137IconsCashComponent, after ReelsTouchAreaComponent, each call anchors on the
            // previous type through ReferenceFliyngAnimationComponent. The respin counter panel,
            // frame glow and respin sounds chain after ScatterAnimationComponent, and
            // RandomSlotSoundsComponent follows FreeSpinAnimationComponent. The Machines alias
            // reaches those TelmeRia.Slot.Actions types.
            Bootstrapper
                .MoveAfter<ScaleComponent, SlotCenteringComponent>()
                .InsertAfter<LandedIconComponent, ScaleComponent>()
                .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>()
                .InsertAfter<Slot137IconsCashComponent, CheatArea.Component.ReelsTouchAreaComponent>()
                .InsertAfter<Slot170AnimMultiReelEngineComponent, Slot137IconsCashComponent>()
                .InsertAfter<MultiEngineStickyIconsDrawOrderComponent, Slot170AnimMultiReelEngineComponent>()
                .InsertAfter<TotalWinAnimationComponent, MultiEngineStickyIconsDrawOrderComponent>()

                .InsertAfter<Shared.Slot.SlotCommon.AutoSpinsFreeSpinsSoundComponent, TotalWinAnimationComponent>()
                .InsertAfter<Shared.Slot.Components.Background.FreeSpinsBackgroundChangeOnEnteredComponent, Shared.Slot.SlotCommon.AutoSpinsFreeSpinsSoundComponent>()

                .InsertAfter<Slot170StickyIconComponent, Shared.Slot.Components.Background.FreeSpinsBackgroundChangeOnEnteredComponent>()
                .InsertAfter<Slot170JackpotComponent, Slot170StickyIconComponent>()
                .InsertAfter<Slot170ReSpinStickyIconComponent, Slot170JackpotComponent>()
                .InsertAfter<Slot170SubstituteIconComponent, Slot170ReSpinStickyIconComponent>()

                .InsertAfter<Progress.Slot166BoostComponent, Slot170SubstituteIconComponent>()
                .InsertAfter<Progress.Slot166ProgressPanelComponent, Progress.Slot166BoostComponent>()
                .InsertAfter<Progress.Slot166ProgressMapComponent, Slot166ProgressPanelComponent>()
                .InsertAfter<ReferenceFliyngAnimationComponent, Progress.Slot166ProgressMapComponent>()

                .InsertAfter<Slot170RespinCounterPanelComponent, Machines.Slot.Actions.Lines.Animations.ScatterAnimationComponent>()
                .InsertAfter<Slot170FrameGlowEffect, Slot170RespinCounterPanelComponent>()
                .InsertAfter<Slot170RespinSoundsComponent, Slot170FrameGlowEffect>()
                .InsertAfter<Slot.SlotCommon.RandomSlotSoundsComponent, Machines.Slot.Actions.Lines.Animations.FreeSpinAnimationComponent>()
                ;
            // Appended after all insertions rather than placed at an anchor.
            Bootstrapper
                .AddComponent<MultiEngineDefaultReelEngineComponent>();
        }
    }
}
