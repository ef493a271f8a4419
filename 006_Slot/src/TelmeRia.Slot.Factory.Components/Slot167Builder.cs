/*
 * Builds Slot167 on the multi-engine builder, with the logic in a generic class and a non-generic
 * one bound to Slot167BuilderModule. After the base setup it removes the common wild activator and
 * the start-bonus component. It reorders the footer and puts the icon-video deinitializer in front
 * of it. It then appends a run of Slot167 jackpot, sound, background, switcher, popup, event and
 * animation components, and finally moves the animations after the popcorn animation.
 */
using TelmeRia.Shared.Slot.Actions;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot167;
using TelmeRia.Slot.Slot.Slot167.Animation;
using TelmeRia.Slot.Slot.Slot167.Events;
using TelmeRia.Slot.Slot.Slot167.Jackpot;
using TelmeRia.Slot.Slot.Slot167.Popups;
using TelmeRia.Slot.Slot.Slot167.SlotSwitch;

namespace TelmeRia.Slot.Factory.Components
{
    /// <summary>
    /// Lets the builder be created from a SlotBootstrapper alone, with Slot167BuilderModule as the
    /// module.
    /// </summary>
    public class Slot167Builder : Slot167Builder<Slot167BuilderModule>
    {
        public Slot167Builder(SlotBootstrapper bootstrapper):base(bootstrapper) { }
    }

    /// <summary>
    /// T must be Slot167BuilderModule or a subclass with a parameterless constructor, so the layout
    /// can be reused with a derived module.
    /// </summary>
    public class Slot167Builder<T> : MultiEngineGameStateMachineIocBuilder<T> where T : Slot167BuilderModule, new()
    {
        public Slot167Builder(SlotBootstrapper bootstrapper) : base(bootstrapper) { }

        protected override void AddComponentsInternal()
        {
            // Runs first, so the removals and moves below act on the base component list.
            base.AddComponentsInternal();

            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<StartBonusComponent>();

            // FooterComponent is moved ahead of FooterSoundComponent first.
            // DeinitializeIconsVideoComponent then goes in before FooterComponent at its new
            // place.
            Bootstrapper
                .MoveBefore<FooterComponent, FooterSoundComponent>()
                .InsertBefore<DeinitializeIconsVideoComponent, FooterComponent>();

            // Mixes one insert, a run of appends and one move in a single chain.
            // PopupEventSenderComponent is moved after Slot167FloatingTextPopupComponent, which is
            // appended earlier in this same chain, so that append must stay before the move.
            Bootstrapper
                .InsertAfter<LandedIconComponent, ScaleComponent>()
                .AddComponent<Shared.Slot.Components.MultiEngineHelper.DefaultEngineHelper>()

                .AddComponent<MultiEngineStickyIconComponent>()
                .AddComponent<TotalWinAnimationComponent>()
                .AddComponent<Slot167JackpotComponent>()
                .AddComponent<WelcomeSoundComponent>()
                .AddComponent<Slot167AlternativeFreeSpinsBgSoundComponent>()
                .AddComponent<Slot167CustomFreeSpinsBgComponent>()
                .AddComponent<Slot167ScatterSlotSwitcherComponent>()
                .AddComponent<Slot167JackpotTooltipComponent>()
                .AddComponent<Slot167AnimationProviderComponent>()
                .AddComponent<Slot167FeatureSpinPopupComponent>()
                .AddComponent<Slot167FloatingTextPopupComponent>()
                .AddComponent<Slot167SubscribeStopComponent>()
                .AddComponent<Slot167SubscribeMakeRequestComponent>()
                .MoveAfter<Shared.Slot.SlotEventSenders.PopupEventSenderComponent, Slot167FloatingTextPopupComponent>()
                .AddComponent<Slot167PopcornAnimationComponent>();

            // Runs last because it uses Slot167PopcornAnimationComponent as its anchor, and that
            // component is appended by the final call of the previous chain.
            Bootstrapper
                .MoveAnimationsAfter<Slot167PopcornAnimationComponent>();
        }

    }
}
