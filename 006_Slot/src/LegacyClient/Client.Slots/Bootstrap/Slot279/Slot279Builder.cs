/*
 * Sets up the component list for the Slot279 game on top of the multi-engine state-machine
 * builder. The base builder adds its own components first. This override then takes four of them
 * out and adds a large set of its own. Several of the added components come from the Slot278 and
 * Slot268 namespaces, so this game reuses their mode switching, denomination and jackpot logic.
 * Because each bootstrapper call returns the bootstrapper, the removals and additions are written
 * as two fluent chains.
 */
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.WorkersInfra;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory.Components;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot268.Jackpot.Denomination;
using TelmeRia.Slot.Slot.Slot278;
using TelmeRia.Slot.Slot.Slot278.Jackpot;
using TelmeRia.Slot.SlotCommon;
using AutoSpinsFreeSpinsSoundComponent = TelmeRia.Shared.Slot.SlotCommon.AutoSpinsFreeSpinsSoundComponent;

namespace TelmeRia.Slot.Slot.Slot279
{
    public class Slot279Builder : MultiEngineGameStateMachineIocBuilder<Slot279BuilderModule>
    {
        public Slot279Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            // Runs first so that the removals and additions below act on the set the base builder
            // has already registered.
            base.AddComponentsInternal();

            // These removals must follow the base call, because they are meant to drop components
            // it may have registered.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>()
                .RemoveComponent<PopupEventSenderComponent>()
                .RemoveComponent<StartBonusComponent>();

            // Registers the game-specific components, including the mode switcher, denomination
            // and jackpot parts borrowed from the Slot278 and Slot268 namespaces.
            Bootstrapper
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<CashIconsComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<MultiEngineDefaultReelEngineComponent>()
                .AddComponent<AnticipationComponent>()
                .AddComponent<LandedIconComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<Slot278ModeSwitcherComponent>()
                .AddComponent<Slot278DenominationComponent>()
                .AddComponent<Slot268DenominationInitComponent>()
                .AddComponent<Slot268DenominationStateComponent>()
                .AddComponent<WorkerRunnerSlotComponent>()
                .AddComponent<TotalWinAnimationComponentNew>()
                .AddComponent<StartSlotComponent>()
                .AddComponent<InfoTooltipComponent>()
                .AddComponent<AutoSpinsFreeSpinsSoundComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<AverageBetRecoveryComponent>()
                .AddComponent<Slot278JackpotDataProviderComponent>()
                .AddComponent<Slot278JackpotComponent>();
        }
    }
}
