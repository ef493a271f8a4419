/*
 * Builds slot 408 on the multi-engine state-machine builder. It first strips four base components,
 * then appends a long fluent chain of UI, landing, fake-reel, watermark, sound and jackpot
 * components. The chain ends with the MAAS configuration. Fast-spin components keyed by slot 408's
 * feature type are added last in a separate statement.
 */
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.Watermarks;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot311.FakeReels.Component;
using TelmeRia.Slot.Slot.Slot377.Footer;
using TelmeRia.Slot.Slot.Slot408;
using TelmeRia.Slot.Slot.Slot408.Landing;
using TelmeRia.Slot.Slot.Slot408.Module;
using TelmeRia.Slot.SlotCommon;

using Slots.Common.FeatureChecker;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot408Builder : MultiEngineGameStateMachineIocBuilder<Slot408MaasBuilderModule>
    {
        /// <summary>
        /// Slot 408 Builder
        /// </summary>
        public Slot408Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // These removals include the popup event sender, which the slot 409 and 414 builders
            // keep.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>()
                .RemoveComponent<StartBonusComponent>()
                .RemoveComponent<PopupEventSenderComponent>();

            // LandedIconComponent is appended before the landing animator is inserted next to it,
            // so that order must hold. WatermarkComponent is added twice under the names
            // "BottomComponent" and "TopComponent", which tell the two instances apart. The
            // jackpot helpers and the social jackpot keyed "Slot408MegaJackpot" come just before
            // ConfigureMaasComponents, which closes the chain.
            Bootstrapper
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<LandedIconComponent>()
                .AddComponent<InfoTooltipComponent>()
                .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>()
                .AddComponent<MultiEngineIconsDrawOrderComponent>()
                .AddComponent<AfterStopDelayComponent>()
                .AddComponent<Slot377TotalWinAnimationComponent>()
                .AddComponent<Slot311FakeReelsInitGameUpdateComponent>()
                .AddComponent<Slot311FreeSpinsRecoveryFakeReelsUpdateComponent>()
                .AddComponent<Slot408WildsInitComponent>()
                .AddNamedComponent<WatermarkComponent>("BottomComponent")
                .AddNamedComponent<WatermarkComponent>("TopComponent")
                .AddComponent<AnticipationComponent>()
                .AddComponent<Slot408SoundComponent>()
                .AddComponent<Slot408JackpotLandingComponent>()
                .AddDefaultJackpotComponents()
                .AddCommonSocialJackpotComponents()
                .AddSocialJackpotComponents("Slot408MegaJackpot")
                .ConfigureMaasComponents();
            
            // Kept outside the chain, so fast-spin components are registered only after the MAAS
            // configuration.
            Bootstrapper.AddDefaultFastSpinComponents(FeatureType.Slot408_FastSpin);
        }
    }
}
