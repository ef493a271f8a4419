/*
 * Builds the Slot371 machine's component list on the multi-engine state-machine builder, through a
 * generic Slot371Builder<T> that a non-generic subclass closes over Slot371MaasBuilderModule. Most
 * feature components are reused from other machines: a Slot307 start-slot popup plus Slot336 mode
 * switching, cash icons, counters and progressive free-spins handling. Jackpots under
 * Slot371MegaJackpot and the Maas configuration follow, and fast-spin components are added last
 * through a virtual hook.
 */
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Factory;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot307.StartSlot;
using TelmeRia.Slot.Slot.Slot336.CashIcons;
using TelmeRia.Slot.Slot.Slot336.Features;
using TelmeRia.Slot.Slot.Slot336.Features.Footer;
using TelmeRia.Slot.Slot.Slot336.Features.Progression;
using TelmeRia.Slot.Slot.Slot336.ReSpin.Counter;
using TelmeRia.Slot.Slot.Slot336.Switcher;
using TelmeRia.Slot.Slot.Slot371.Modules;
using TelmeRia.Shared.Slot.RespinsSlot.EventSenders;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot371Builder : Slot371Builder<Slot371MaasBuilderModule>
    {
        public Slot371Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }

    /// <summary>
    /// The constraint lets a derived builder pass a module derived from Slot371MaasBuilderModule
    /// while keeping this setup.
    /// </summary>
    public class Slot371Builder<T> : MultiEngineGameStateMachineIocBuilder<T>
        where T : Slot371MaasBuilderModule, new()
    {

        public Slot371Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // Only two base components are removed here. AnticipatorsActivatorComponent stays,
            // alongside the AnticipationComponent added below.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<StartBonusComponent>();

            // The start-slot popup comes from Slot307 instead of the shared StartSlotComponent
            // that the other builders add. The reel engine again takes an argument of 0.
            Bootstrapper
                .AddComponent<Slot307StartSlotPopupComponent>()
                .AddComponent<MultiEngineDefaultReelEngineComponent>(0)

                .AddComponent<MultiEngineIconsDrawOrderComponent>();

            Bootstrapper
             .AddComponent<OutOfCoinsComponent>()
             .AddComponent<PaytablePopupComponent>()
             .AddComponent<InfoTooltipComponent>()
             .AddComponent<Slot336MaasModeSwitcherComponent>();

            // The re-spin counter and the re-spin start and end event senders are added together
            // in this chain. Slot336ProgressiveFreeSpinsEndedComponent is the last feature
            // component before the jackpots.
            Bootstrapper
                .AddComponent<LandedIconComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<RandomSlotSoundsComponent>()

                .AddComponent<AnticipationComponent>()
                .AddComponent<Slot336FreeSpinsCounterComponent>()
                .AddComponent<Slot336FreeSpinWinBoxUpdateComponent>()
                .AddComponent<Slot336ReSpinCounterComponent>()
                .AddComponent<AutoSpinsFreeSpinsSoundComponent>()
                .AddComponent<ReSpinsStartEventSenderComponent>()
                .AddComponent<ReSpinsEndEventSenderComponent>()
                .AddComponent<Slot336CashIconsComponent>()
                .AddComponent<Slot336ProgressiveFreeSpinsEndedComponent>();

            Bootstrapper
                .AddDefaultJackpotComponents()
                .AddCommonSocialJackpotComponents()
                .AddSocialJackpotComponents("Slot371MegaJackpot")
                .ConfigureMaasComponents();

            AddFastSpinComponents();
        }

        /// <summary>
        /// This is overridable so a derived builder can change the fast-spin set. This version
        /// hands the whole default set to AddDefaultFastSpinComponents with the Slot371-specific
        /// FastSpins flag rather than the general one.
        /// </summary>
        protected virtual void AddFastSpinComponents()
        {
            Bootstrapper.AddDefaultFastSpinComponents(Slots.Common.FeatureChecker.FeatureType.FastSpins_Slot371);
        }
    }
}
