/*
 * Builds the Slot370 machine's component list on the multi-engine state-machine builder. A generic
 * Slot370Builder<T> holds all the setup, and a non-generic subclass fixes T to
 * Slot370BuilderModule. After the base defaults, three components are removed and the reel engine
 * and Slot370 wheel are placed. Shared popup, landing, win and sound components follow, and
 * jackpots under Slot370MegaJackpot plus the Maas configuration close the list.
 */
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.Factory;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot370.ActionProviders;
using TelmeRia.Slot.Slot.Slot370.Background;
using TelmeRia.Slot.Slot.Slot370.Modules;
using TelmeRia.Slot.Slot.Slot370.Wheel;

namespace TelmeRia.Slot.Factory.Components
{
    /// <summary>
    /// This concrete builder has no setup of its own, and everything comes from the generic base
    /// with the default module.
    /// </summary>
    public class Slot370Builder : Slot370Builder<Slot370BuilderModule>
    {
        public Slot370Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }

    /// <summary>
    /// T must derive from Slot370BuilderModule and have a parameterless constructor. This lets a
    /// derived builder supply a subclass of the module and reuse this component setup unchanged.
    /// </summary>
    public class Slot370Builder<T> : MultiEngineGameStateMachineIocBuilder<T>
        where T : Slot370BuilderModule, new()
    {

        public Slot370Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>()
                .RemoveComponent<StartBonusComponent>();


            // Slot370WheelComponent is positioned after SlotSceneProviderDecoratorComponent
            // instead of being appended, so its place depends on that decorator already being in
            // the list.
            Bootstrapper
                .AddComponent<MultiEngineDefaultReelEngineComponent>(0)
                .InsertAfter<Slot370WheelComponent, SlotSceneProviderDecoratorComponent>();

            // As in Slot367Builder, the landing animator is placed right after
            // LandedIconComponent, which is added on the line before. Here it is the common
            // CompositeLandingAnimatorComponent.
            Bootstrapper
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<Slot370RegularWinLineActionProvider>()
                .AddComponent<StartSlotComponent>()
                .AddComponent<InfoTooltipComponent>()
                .AddComponent<LandedIconComponent>()
                .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>()
                .AddComponent<AnticipationComponent>()
                .AddComponent<MultiEngineIconsDrawOrderComponent>()
                .AddComponent<AfterStopDelayComponent>()
                .AddComponent<Slot370CustomBackgroundComponent>()
                .AddComponent<TotalWinAnimationComponentNew>()
                .AddComponent<CustomFreeSpinsIndicatorComponent>()
                .AddComponent<AutoSpinsFreeSpinsSoundComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<ConditionalWelcomeSoundComponent>();

            Bootstrapper
                .AddDefaultJackpotComponents()
                .AddCommonSocialJackpotComponents()
                .AddSocialJackpotComponents("Slot370MegaJackpot")
                .ConfigureMaasComponents();
        }
    }
}
