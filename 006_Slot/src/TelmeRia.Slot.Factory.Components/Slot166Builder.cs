/*
 * Builds Slot166 on the dynamic state-machine builder. After the base setup it removes the common
 * wild activator and puts the footer ahead of its sound component. It then inserts a long run of
 * components at fixed anchors: shared draw-order, collapse-icon and sound-model components, a
 * Slot144 wild animation, and Slot166 jackpot, quick-hit, boost and progress components, ending
 * with a flying reference animation.
 */
using TelmeRia.Shared.BootstrapperModules;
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
using TelmeRia.Slot.Slot.Slot144;
using TelmeRia.Slot.Slot.Slot166;
using TelmeRia.Slot.Slot.Slot166.Jackpot;
using TelmeRia.Slot.Slot.Slot166.Progress;
using System;

namespace TelmeRia.Slot.Factory.Components
{
    using Slot = TelmeRia.Slot;
    using Progress = TelmeRia.Slot.Slot.Slot166.Progress;

    /// <summary>
    /// The module type is fixed to Slot166BuilderModule; no generic variant is declared.
    /// </summary>
    public class Slot166Builder : DynamicGameStateMachineIocBuilder<Slot166BuilderModule>
    {
        public Slot166Builder(SlotBootstrapper bootstrapper) : base(bootstrapper) { }

        protected override void AddComponentsInternal()
        {
            // Runs first because anchors such as ScaleComponent, PopupEventSenderComponent and
            // ReelsTouchAreaComponent are never registered in this method.
            base.AddComponentsInternal();

            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>();

            // Places FooterComponent ahead of FooterSoundComponent in the base list.
            Bootstrapper
                .MoveBefore<FooterComponent, FooterSoundComponent>();
            // LandedIcon and CompositeLandingAnimator chain after ScaleComponent.
            // UpperOrderedIconsDrawOrderComponent hangs alone on PopupEventSenderComponent. From
            // TotalWinAnimationComponent, placed after ReelsTouchAreaComponent, each call anchors
            // on the type placed by the previous one, through ReferenceFliyngAnimationComponent.
            // The anchor of Slot166ProgressMapComponent is written without the Progress alias, but
            // it names the same type through the Slot166.Progress using. Moving a call breaks the
            // anchor of the one after it.
            Bootstrapper
                .InsertAfter<LandedIconComponent, Slot.ScaleComponent>()
                .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>()
                .InsertAfter<Shared.Slot.Components.DrawOrder.UpperOrderedIconsDrawOrderComponent, Shared.Slot.SlotEventSenders.PopupEventSenderComponent>()
                .InsertAfter<Slot.SlotCommon.TotalWinAnimationComponent, CheatArea.Component.ReelsTouchAreaComponent>()
                .InsertAfter<Slot166JackpotComponent, Slot.SlotCommon.TotalWinAnimationComponent>()
                .InsertAfter<Slot.Slot.Slot166.Slot166QuickHitAnimationComponent, Slot166JackpotComponent>()
                .InsertAfter<Slot.SlotCommon.AlternativeFreeSpinsBgSoundComponent, Slot166QuickHitAnimationComponent>()
                .InsertAfter<Slot.SlotCommon.AdditionalFreeSpinsBgComponent, Slot.SlotCommon.AlternativeFreeSpinsBgSoundComponent>()
                .InsertAfter<Shared.Slot.Components.CollapseIcons.CollapseIconsComponent, Slot.SlotCommon.AdditionalFreeSpinsBgComponent>()
                .InsertAfter<Slot144WildIconAnimationComponent, Shared.Slot.Components.CollapseIcons.CollapseIconsComponent>()
                .InsertAfter<Shared.Slot.Components.Sounds.CustomAnticipatorsReelSoundModelComponent, Slot144WildIconAnimationComponent>()
                .InsertAfter<Progress.Slot166BoostComponent, Shared.Slot.Components.Sounds.CustomAnticipatorsReelSoundModelComponent>()
                .InsertAfter<Progress.Slot166ProgressPanelComponent, Progress.Slot166BoostComponent>()
                .InsertAfter<Progress.Slot166ProgressMapComponent, Slot166ProgressPanelComponent>()
                .InsertAfter<ReferenceFliyngAnimationComponent, Progress.Slot166ProgressMapComponent>()
                ;
        }
    }
}
