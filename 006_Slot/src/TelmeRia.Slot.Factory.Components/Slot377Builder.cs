/*
 * Assembles the component set for slot 377 on top of the set built by the multi-engine
 * state-machine builder. The single override runs the base assembly first. It then reorders the
 * launcher and footer, removes three components, and appends shared and slot-specific components,
 * the jackpot helpers and the Maas configuration, all through the bootstrapper given to the
 * constructor. Because the class is generic over a module type constrained to the Slot377 module
 * with a public parameterless constructor, derived modules can reuse this exact assembly.
 */
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotControllerBaseInfra;
using Slots.Common.FeatureChecker;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot367.Landing;
using TelmeRia.Slot.Slot.Slot311.FakeReels.Component;
using TelmeRia.Slot.Slot.Slot355.Features.FakeReels;
using TelmeRia.Slot.Slot.Slot377.CashIcons;
using TelmeRia.Slot.Slot.Slot377.FakeReels;
using TelmeRia.Slot.Slot.Slot377.Footer;
using TelmeRia.Slot.Slot.Slot377.Icons;
using SlotBootstrapper = TelmeRia.Slot.Factory.Components.SlotBootstrapper;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
using TelmeRia.Slot.Slot.Slot377.Components;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot377Builder<T> : MultiEngineGameStateMachineIocBuilder<T> where T : TelmeRia.Slot.Slot.Slot377.Module.Slot377MaasBuilderModule, new()
    {
        public Slot377Builder(SlotBootstrapper bootstrapper)
            : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            // The base call comes first, so every move, removal and addition below acts on the set
            // it produces; running it later would change which set these calls see.
            base.AddComponentsInternal();
            // MoveBefore receives the launcher component as its first type argument and the footer
            // component as its second, so this builder fixes their relative order rather than
            // leaving it to the base.
            Bootstrapper
                .MoveBefore<TelmeRia.Shared.Slot.SlotControllerBaseInfra.ControllerBaseLauncherComponent,
                    FooterComponent>();

            // These removals run before the additions below, and none of the three removed
            // components is added back by that chain.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>()
                .RemoveComponent<StartBonusComponent>();

            // The chained calls run in order. The reel engine component receives 0 as its
            // argument. InsertAfter names LandedIconComponent as its anchor, so
            // LandedIconComponent must already have been added earlier in the same chain. The
            // social jackpot helpers get the name "Slot377MegaJackpot", and
            // ConfigureMaasComponents runs last, after every other addition.
            Bootstrapper
                .AddComponent<Slot377MysteryIconUpdateBeforeSpinComponent>()
                .AddComponent<Slot355MysteryIconUpdateAfterSpinComponent>()
                .AddComponent<MultiEngineDefaultReelEngineComponent>(0)
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<LandedIconComponent>()
                .InsertAfter<Slot367CompositeLandingAnimatorComponentWithoutDelay, LandedIconComponent>()
                .AddComponent<AnticipationComponent>()
                .AddComponent<InfoTooltipComponent>()
                .AddComponent<MultiEngineIconsDrawOrderComponent>()
                .AddComponent<Slot377CustomBackgroundComponent>()
                .AddComponent<Slot377TotalWinAnimationComponent>()
                .AddComponent<CustomFreeSpinsIndicatorComponent>()
                .AddComponent<AutoSpinsFreeSpinsSoundComponent>()
                .AddComponent<Slot311FakeReelsInitGameUpdateComponent>()
                .AddComponent<Slot377FreeSpinsRecoveryFakeReelsUpdateComponent>()
                .AddComponent<Slot377CashIconComponent>()
                .AddComponent<Slot377EnumeratorComponent>()
                .AddComponent<CustomFreeSpinsIndicatorComponent>()
                .AddDefaultJackpotComponents()
                .AddCommonSocialJackpotComponents()
                .AddSocialJackpotComponents("Slot377MegaJackpot")
                .ConfigureMaasComponents();
        }
    }
}
