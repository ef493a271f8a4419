/*
 * Builds the component list for the multi-engine Slot119 game. The generic builder first lets the
 * base class fill the bootstrapper's list, using TModule as the registration module. It then
 * removes one component, reorders the footer pair and threads slot-specific components in after
 * existing anchors. The non-generic class at the end fixes TModule to Slot119BuilderModule. Each
 * call names the component first and its anchor second.
 */
using Autofac;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Actions;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.CheatArea.Component;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot119;
using TelmeRia.Slot.Slot.Slot119.FreeSpins;
using TelmeRia.Slot.Slot.Slot119.Jackpot;
using Monosyne.Scene.Common.Cameras;
using Monosyne.Scene.Common.ContentVisibility;
using Monosyne.Scene.Common.Engine;
using Monosyne.Scene.Common.EngineProvider;
using Monosyne.Scene.Common.FloatingAnchor;
using Monosyne.Scene.Common.Reels;
using Monosyne.Scene.Common.Reels.Display;
using Monosyne.Scene.Common.System;
using Monosyne.Scene.V3.Coastline;
using Monosyne.Scene.V3.Coastline.CoordinateTransform;
using Monosyne.Scene.V3.Test.Unity.Particles.GPU;

#pragma warning disable 1591
namespace TelmeRia.Slot.Factory.Components
{
    /// <summary>
    /// The new() constraint on TModule lets the base class create the module instance itself, so
    /// callers only choose its type.
    /// </summary>
    public class Slot119Builder<TModule> : MultiEngineGameStateMachineIocBuilder<TModule> where TModule : MultiEngineComponentsBuilderModule, new()
    {
        public Slot119Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {            
        }
        protected override void AddComponentsInternal()
        {
            // This call must run first. Every remove, move and insert below refers to components
            // that are not added here, such as ScaleComponent and ReelsTouchAreaComponent, so they
            // must already be in the list.
            base.AddComponentsInternal();
            
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            // Only the relative position of the footer and its sound component changes here;
            // neither is added or removed.
            Bootstrapper.MoveBefore<FooterComponent, FooterSoundComponent>();
            // Each link anchors on the component placed by the link before it, so the chain order
            // matters. For example, the first three links give ScaleComponent, LandedIcon,
            // CompositeLandingAnimator, Slot119Jackpot. A later run starts at ReelsTouchArea and
            // goes Progressive, IconsDrawOrder, RandomSlotSounds, WelcomeSound, InfoTooltip.
            // Swapping two links would name an anchor that is not yet in the list.
            Bootstrapper.InsertAfter<LandedIconComponent, ScaleComponent>()
                .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>()
                .InsertAfter<Slot119JackpotComponent, CompositeLandingAnimatorComponent>()
                .InsertAfter<TotalWinAnimationComponent, PopupEventSenderComponent>()
                .InsertAfter<Slot119ProgressiveComponent, ReelsTouchAreaComponent>()
                .InsertAfter<MultiEngineIconsDrawOrderComponent, Slot119ProgressiveComponent>()
                .InsertAfter<RandomSlotSoundsComponent, MultiEngineIconsDrawOrderComponent>()
                .InsertAfter<Slot119WelcomeSoundComponent, RandomSlotSoundsComponent>()
                .InsertAfter<InfoTooltipComponent, Slot119WelcomeSoundComponent>();
        }
    }
    
    /// <summary>
    /// This is the concrete builder; it selects Slot119BuilderModule and keeps all of the ordering
    /// logic in the generic class above.
    /// </summary>
    public class Slot119Builder : Slot119Builder<Slot119BuilderModule>
    {
        public Slot119Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }
}
