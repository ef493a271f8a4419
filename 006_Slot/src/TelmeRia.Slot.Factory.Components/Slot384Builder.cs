/*
 * Assembles slot 384 on the multi-engine state-machine builder with the Slot384 module. After the
 * base assembly and three removals, one chain adds the reel engine and popups, the landing
 * animator inserted after the landed icon, anticipation and tooltip, draw order, the mode
 * switcher, the win animation, fake-reel updates, the background and the welcome sound. Jackpot
 * helpers and the Maas configuration follow, and the fast-spin components are added last, after
 * Maas configuration.
 */
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Footer.FastStop;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotControllerBaseInfra;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot311.FakeReels.Component;
using TelmeRia.Slot.Slot.Slot384.FakeReels;
using TelmeRia.Slot.Slot.Slot384.Components;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot356.DrawOrderComponent;
using TelmeRia.Slot.Slot.Slot356.InfoTooltip;
using TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot356.ReSpins.RegularReSpins.Counter;
using TelmeRia.Slot.Slot.Slot356.ReSpins.WinAnimation;
using SlotBootstrapper = TelmeRia.Slot.Factory.Components.SlotBootstrapper;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SoundsComponents;
using Monosyne.ContentActivator;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
using Slots.Common.FeatureChecker;
using TelmeRia.Slot.Slot.Slot384.Module;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot384Builder : MultiEngineGameStateMachineIocBuilder<Slot384MaasBuilderModule>
    {
        public Slot384Builder(SlotBootstrapper bootstrapper)
            : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            // Runs the inherited assembly before any changes so that the removals below have
            // something to act on.
            base.AddComponentsInternal();
            // Drops the wild activator, anticipators activator and start-bonus components; none of
            // these is added back below.
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>()
                .RemoveComponent<StartBonusComponent>();

            // The reel engine component receives 0 as its argument. InsertAfter anchors the
            // landing animator to LandedIconComponent, which must stay added earlier in this
            // chain. The fake reels are updated by a Slot311 component at game init, a Slot384
            // component before each spin and a Slot311 component on free-spins recovery.
            Bootstrapper
                .AddComponent<MultiEngineDefaultReelEngineComponent>(0)
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<StartSlotComponent>()
                .AddComponent<LandedIconComponent>()
                .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>()
                .AddComponent<AnticipationComponent>()
                .AddComponent<InfoTooltipComponent>()
                .AddComponent<MultiEngineIconsDrawOrderComponent>()
                .AddComponent<MultiModeSwitcherInitComponent>()
                .AddComponent<AfterStopDelayComponent>()
                .AddComponent<TotalWinAnimationComponentNew>()
                .AddComponent<CustomFreeSpinsIndicatorComponent>()
                .AddComponent<AutoSpinsFreeSpinsSoundComponent>()
                .AddComponent<Slot311FakeReelsInitGameUpdateComponent>()
                .AddComponent<Slot384UpdateFakeReelsBeforeSpinComponent>()
                .AddComponent<Slot311FreeSpinsRecoveryFakeReelsUpdateComponent>()
                .AddComponent<Slot384CustomBackgroundComponent>()
                .AddComponent<ConditionalWelcomeSoundComponent>();
            // Jackpot helpers use the name "Slot384MegaJackpot"; ConfigureMaasComponents ends this
            // statement, after all components above.
            Bootstrapper.AddDefaultJackpotComponents().AddCommonSocialJackpotComponents().AddSocialJackpotComponents("Slot384MegaJackpot").ConfigureMaasComponents();
            // The fast-spin helper receives the Slot384FastSpin feature type and runs after the
            // Maas configuration.
            Bootstrapper.AddDefaultFastSpinComponents(FeatureType.Slot384FastSpin);
        }
    }
}
