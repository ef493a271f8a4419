/*
 * Builds the Slot121 component list on top of the dynamic game-state-machine builder. The base
 * fills the list first. The override then drops the common wild activator, moves the footer
 * relative to its sound component and chains three components after existing anchors. A
 * welcome-sound component goes in last.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.CheatArea.Component;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.Common.ContentVisibility;
using Monosyne.Scene.Common.Cloud;
using Monosyne.Scene.Common.Fx;
using Monosyne.Scene.Common.Particles;
using Monosyne.Scene.Common.Reels.Particles;
using Monosyne.Scene.Common.Reels.Particles.ScatterParticles;
using Monosyne.Scene.Common.System;
using Monosyne.Scene.V3.Coastline.Prefab.Meta;
using Monosyne.Scene.V3.Test.Unity.Particles.GPU;

#pragma warning disable 1591
namespace TelmeRia.Slot.Factory.Components
{
    public class Slot121Builder : DynamicGameStateMachineIocBuilder<Slot121BuilderModule>
    {
        public Slot121Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            // Runs first so that the anchors used below, PopupEventSender, ReelsTouchArea and the
            // footer pair, are already present.
            base.AddComponentsInternal();

            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            Bootstrapper.MoveBefore<FooterComponent, FooterSoundComponent>();
            // The last link anchors on TotalWinAnimation, which the link before it has just
            // inserted. That yields ReelsTouchArea, TotalWinAnimation,
            // AlternativeFreeSpinsBgSound.
            Bootstrapper.InsertAfter<DefaultIconsDrawOrderComponent, PopupEventSenderComponent>()
                .InsertAfter<TotalWinAnimationComponent, ReelsTouchAreaComponent>()
                .InsertAfter<AlternativeFreeSpinsBgSoundComponent, TotalWinAnimationComponent>();
            // It is added without an anchor, unlike the components inserted above.
            Bootstrapper.AddComponent<WelcomeSoundComponent>();
        }
    }
}
