/*
 * Defines slot 356's component list in a generic builder over any Slot356BuilderModule, with a
 * non-generic subclass that fixes the module to Slot356BuilderModule itself. After the base
 * defaults it removes three shared components, among them the popup event sender. It registers
 * default, common social and named social jackpot components. It then adds state machine state and
 * transition components, popups, landing animation, hold-scatter and sticky icon features from
 * slot 317, cash icons, a respin counter panel and sound components. It makes no MAAS
 * configuration call, and it adds the composite landing animator with a plain AddComponent rather
 * than InsertAfter.
 */
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot317.HoldScat;
using TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot356.CashIcons;
using TelmeRia.Slot.Slot.Slot356.DrawOrderComponent;
using TelmeRia.Slot.Slot.Slot356.InfoTooltip;
using TelmeRia.Slot.Slot.Slot356.Modules;
using TelmeRia.Slot.Slot.Slot356.ReSpins.RegularReSpins.Counter;
using TelmeRia.Slot.Slot.Slot356.ReSpins.WinAnimation;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{
    /// <summary>
    /// Closed form for when no derived module is needed; all component wiring lives in the generic
    /// class below.
    /// </summary>
    public class Slot356Builder : Slot356Builder<Slot356BuilderModule>
    {
        public Slot356Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }

    /// <summary>
    /// T must derive from Slot356BuilderModule and have a public parameterless constructor, so a
    /// derived builder can supply its own module type and still inherit this component list.
    /// </summary>
    public class Slot356Builder<T> : MultiEngineGameStateMachineIocBuilder<T>
        where T : Slot356BuilderModule, new()
    {
        public Slot356Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        //override adding
        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // The removals follow the base call. Here PopupEventSenderComponent is removed along
            // with the wild and anticipators activators, while StartBonusComponent is left in
            // place.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>()
                .RemoveComponent<PopupEventSenderComponent>()
                ;

            // In this builder the jackpot components are registered before the feature components,
            // the reverse of the order the 354 builder uses.
            Bootstrapper
                .AddDefaultJackpotComponents()
                .AddCommonSocialJackpotComponents()
                .AddSocialJackpotComponents("Slot356MegaJackpot");

            // Both LandedIconComponent and MultiEngineLandedIconComponent are added. This list
            // uses TotalWinAnimationComponent rather than the TotalWinAnimationComponentNew used
            // by several other builders here.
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
                .AddComponent<ConditionalRandomSlotSoundComponent>()
                ;
        }
    }

}
