/*
 * Configures slot 383 on the dynamic state-machine builder rather than the multi-engine one that
 * most sibling builders use. After the base assembly it removes three components and adds one
 * chain of components. That chain covers popups, landing, fast stop, the monkey animation, scatter
 * coins, free spins, social jackpot caching and typed-bet logic. The last two statements add the
 * jackpot helpers, apply the Maas configuration, and then add the fast-spin and common social
 * jackpot components.
 */
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot.Footer.FastStop;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotControllerBaseInfra;
using Slots.Common.FeatureChecker;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;
using SlotBootstrapper = TelmeRia.Slot.Factory.Components.SlotBootstrapper;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.Slot.Slot311.FakeReels.Component;
using TelmeRia.Slot.Slot.Slot383.Module;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot383.Monkey;
using TelmeRia.Slot.Slot.Slot383.Wheel;
using TelmeRia.Slot.Slot.Slot383.Footer;
using TelmeRia.Slot.Slot.Slot383.Scatters;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular;
using TelmeRia.Slot.Slot.Slot383.FreeSpins;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.MultiEngine;
using Monosyne.ContentActivator;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
using TelmeRia.Shared.Slot.TypedBet;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot383Builder : DynamicGameStateMachineIocBuilder<Slot383MaasBuilderModule>
    {
        public Slot383Builder(SlotBootstrapper bootstrapper)
            : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            // Inherited assembly first; every call below modifies its result.
            base.AddComponentsInternal();
            // Removal precedes the additions, and none of the three removed components is added
            // again below.
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>()
                .RemoveComponent<StartBonusComponent>();
            // Unlike the multi-engine builders, this one adds CompositeLandingAnimatorComponent
            // directly instead of inserting it after LandedIconComponent. Both social jackpot
            // caching components are added here, before the jackpot helpers below.
            Bootstrapper
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<LandedIconComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<InfoTooltipComponent>()
                .AddComponent<DefaultSlotFastStopComponent>()
                .AddComponent<Slot383MonkeyAnimationComponent>()
                .AddComponent<Slot311FreeSpinsRecoveryFakeReelsUpdateComponent>()
                .AddComponent<Slot383ScatterCoinComponent>()
                .AddComponent<SocialJackpotBonusDataCachingComponent>()
                .AddComponent<SocialJackpotBetInfoCachingComponent>()
                .AddComponent<Slot383FreeSpinsAfterBonusComponent>()
                .AddComponent<Slot383TotalWinAnimationComponent>()
                .AddComponent<Slot383FreeSpinsCounterComponent>()
                .AddComponent<TypedBetLogicComponent>()
                .AddComponent<AutoSpinsFreeSpinsSoundComponent>();
            // ConfigureMaasComponents runs here, before the next statement adds the fast-spin and
            // common social jackpot components, so those two additions come after it.
            Bootstrapper.AddDefaultJackpotComponents().AddSocialJackpotComponents("Slot383MegaJackpot").ConfigureMaasComponents();
            // Passes the Slot383FastSpin feature type to the fast-spin helper. The common social
            // jackpot helper follows the mega-jackpot registration made one statement earlier.
            Bootstrapper.AddDefaultFastSpinComponents(FeatureType.Slot383FastSpin).AddCommonSocialJackpotComponents();
        }
    }
}
