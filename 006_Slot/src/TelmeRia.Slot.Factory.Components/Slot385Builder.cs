/*
 * Builds slot 385 on the multi-engine state-machine builder with the Slot385 module. It reuses
 * respin, cash-icon, tooltip, counter, draw-order and sound components from slots 356 and 317,
 * adds a highlight frame of its own and a slot-switcher initializer. After the base assembly it
 * removes three components, then adds the jackpot helpers before the main component chain. The
 * shown override makes no ConfigureMaasComponents call.
 */
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotControllerBaseInfra;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot317.HoldScat;
using TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot356.CashIcons;
using TelmeRia.Slot.Slot.Slot356.InfoTooltip;
using TelmeRia.Slot.Slot.Slot356.ReSpins.RegularReSpins.Counter;
using TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier;
using Monosyne.Scene.Services;
using Monosyne.Scene.V3.Entities.Components;
using Slots.Common;
using Slots.Common.FeatureChecker;
using SlotBootstrapper = TelmeRia.Slot.Factory.Components.SlotBootstrapper;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.Slot.Slot385;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot356.DrawOrderComponent;
using TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier.Highlight;
using TelmeRia.Slot.Slot.Slot356.ReSpins.WinAnimation;
using TelmeRia.Slot.Slot.Slot385.Module;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot385Builder : MultiEngineGameStateMachineIocBuilder<Slot385BuilderModule>
    {
        public Slot385Builder(SlotBootstrapper bootstrapper)
            : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            // The inherited assembly runs first, so the removals below can act on it.
            base.AddComponentsInternal();
            // This builder removes the popup event sender instead of the start-bonus component,
            // which the other builders remove. The start-bonus component is left as the base
            // assembly set it.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>()
                .RemoveComponent<PopupEventSenderComponent>();

            // The jackpot helpers are added before the main chain here, with the name
            // "Slot385MegaJackpot"; in the sibling builders they come after it.
            Bootstrapper.AddDefaultJackpotComponents()
                .AddCommonSocialJackpotComponents()
                .AddSocialJackpotComponents("Slot385MegaJackpot");

            // The chain adds the state-machine state and transition components, then popups,
            // landing, animation and anticipation components. It also adds the hold-and-scatter
            // feature from slot 317 and several slot 356 components: cash icons, tooltip, respin
            // counter, draw order and scatter sound. LandedIconComponent and
            // MultiEngineLandedIconComponent are both added. CompositeLandingAnimatorComponent is
            // added directly, not through InsertAfter. The chain ends with the Slot385 highlight
            // frame and conditional random sounds.
            Bootstrapper
                .AddComponent<StateMachineStateComponent>()
                .AddComponent<TransitionComponent>()
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<LandedIconComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<TotalWinAnimationComponent>()
                .AddComponent<AnticipationComponent>()
                .AddComponent<Slot317HoldScatFeatureComponent>()
                .AddComponent<Slot356CashIconsComponent>()
                .AddComponent<Slot356InfoTooltipComponent>()
                .AddComponent<StartSlotPopupComponentNew>()
                .AddComponent<Slot356RespinCounterPanelComponent>()
                .AddComponent<Slot317StickyIconRendererComponent>()
                .AddComponent<DefaultSlotSwitcherInitializerComponent>()
                .AddComponent<Slot356IconsDrawOrderComponent>()
                .AddComponent<MultiEngineLandedIconComponent>()
                .AddComponent<Slot356ScatSoundComponent>()
                .AddComponent<Slot385HighlightFrameComponent>()
                .AddComponent<ConditionalRandomSlotSoundComponent>()
            ;
        }
    }
}
