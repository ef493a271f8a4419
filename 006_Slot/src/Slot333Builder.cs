/*
 * Configures slot 333 on the multi-engine state machine base. It removes the wild activator, popup
 * event sender and start-bonus components from the inherited set. It then adds a list that mixes
 * its own respin, free-spin counter, fake-reel, jackpot and sound components with components taken
 * from slots 307, 311, 317 and 326. The only reordering afterwards puts the footer component
 * before the footer sound component.
 */
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Components.Bonus.AfterBonus;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.Components.Jackpot.Panel;

namespace TelmeRia.Slot.Factory.Components
{
    using TelmeRia.Slot.BootstrapperModules;
    using TelmeRia.Shared.Slot.Components.Jackpot;
    using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
    using TelmeRia.Slot.Slot.Slot307.StartSlot;
    using TelmeRia.Slot.Slot.Slot311.FakeReels.Component;
    using TelmeRia.Slot.Slot.Slot317;
    using TelmeRia.Slot.Slot.Slot326.Chips;
    using TelmeRia.Slot.Slot.Slot326.Respin;
    using TelmeRia.Slot.Slot.Slot326.SlotSwitcher;
    using TelmeRia.Slot.Slot.Slot333;
    using TelmeRia.Slot.Slot.Slot333.FakeReels;
    using TelmeRia.Slot.Slot.Slot333.Features;
    using TelmeRia.Slot.Slot.Slot333.Jackpot;
    using TelmeRia.Slot.Slot.Slot333.Respins;
    using TelmeRia.Slot.Slot.Slot333.Sounds;

    /// <summary>
    /// Unlike slot 326, this builder does not derive from Slot326Builder. It borrows the slot
    /// switcher, respin panel and cash icon components from slot 326 directly.
    /// </summary>
    public class Slot333Builder : MultiEngineGameStateMachineIocBuilder<Slot333BuilderModule>
    {
        public Slot333Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            // The base registration runs first, so the three removals act on the inherited list.
            base.AddComponentsInternal();
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<PopupEventSenderComponent>()
                .RemoveComponent<StartBonusComponent>();

            // The start popup comes from slot 307 and the info tooltip from slot 317. The fake
            // reels use slot 311 components for init and free-spin recovery, with only the
            // make-request update specific to slot 333. The jackpot uses the shared
            // DefaultJackpotComponent alongside Slot333JackpotDataComponent and
            // JackpotTooltipComponent.
            Bootstrapper
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<Slot.Slot307.StartSlot.Slot307StartSlotPopupComponent>()
                .AddComponent<Slot333CustomBackgroundComponent>()
                .AddComponent<StateMachineStateComponent>()
                .AddComponent<Slot333MultiEngineIconsDrawOrderComponent>()
                .AddComponent<TotalWinAnimationComponent>()
                .AddComponent<AnticipationComponent>()
                .AddComponent<TransitionComponent>()
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<LandedIconComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<Slot317InfoTooltipComponent>()
                .AddComponent<Slot333ReSpinComponent>()
                .AddComponent<Slot333FreeSpinsCounterComponent>()
                .AddComponent<Slot333RespinsTransitionComponent>()
                .AddComponent<Slot326SlotSwitcherComponent>()
                .AddComponent<Slot311FakeReelsInitGameUpdateComponent>()
                .AddComponent<Slot333FakeReelsMakeRequestUpdateComponent>()
                .AddComponent<Slot311FreeSpinsRecoveryFakeReelsUpdateComponent>()
                .AddComponent<Slot326ReSpinPanelComponent>()
                .AddComponent<Slot326CashIconsComponent>()
                .AddComponent<Slot333JackpotDataComponent>()
                .AddComponent<DefaultJackpotComponent>()
                .AddComponent<JackpotTooltipComponent>()
                .AddComponent<Slot333RandomSlotSoundsComponent>();

            // This reorder runs last, after every addition in this method.
            Bootstrapper.MoveBefore<Footer.FooterComponent, Footer.FooterSoundComponent>();
        }
    }
}
