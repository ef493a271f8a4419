/*
 * Builds the Slot278 component set on top of the multi-engine state-machine builder. The base
 * registration runs first, then four components are removed from the bootstrapper. After that, a
 * list of shared, Slot268 denomination and Slot278-specific components is added. Each Remove and
 * Add call returns the bootstrapper, so both steps are written as one chain.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory.Components;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot268.Jackpot.Denomination;
using TelmeRia.Slot.Slot.Slot278.Jackpot;
using TelmeRia.Slot.Slot.Slot278.ReSpinsLogic;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;


namespace TelmeRia.Slot.Slot.Slot278;

public class Slot278Builder : MultiEngineGameStateMachineIocBuilder<Slot278BuilderModule>
{
    public Slot278Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
    {

    }

    /// <summary>
    /// The base call has to come first: the removals below act on what it has already registered,
    /// and running it afterwards could register the removed components again.
    /// </summary>
    protected override void AddComponentsInternal()
    {
        base.AddComponentsInternal();
        Bootstrapper
            .RemoveComponent<CommonWildActivatorComponent>()
            .RemoveComponent<AnticipatorsActivatorComponent>()
            .RemoveComponent<TelmeRia.Shared.Slot.SlotEventSenders.PopupEventSenderComponent>()
            .RemoveComponent<TelmeRia.Slot.Components.StartBonusComponent>();

        // Two Slot268 denomination components are reused here next to
        // Slot278DenominationComponent. Shared and game-specific components go into this one
        // chain, so adding or dropping a feature for this slot means editing the chain.
        Bootstrapper
            .AddComponent<OutOfCoinsComponent>()
            .AddComponent<CashIconsComponent>()
            .AddComponent<PaytablePopupComponent>()
            .AddComponent<MultiEngineDefaultReelEngineComponent>()
            .AddComponent<AnticipationComponent>()
            .AddComponent<LandedIconComponent>()
            .AddComponent<CompositeLandingAnimatorComponent>()
            .AddComponent<Slot278RespinComponent>()
            .AddComponent<Slot278ModeSwitcherComponent>()
            .AddComponent<Slot278DenominationComponent>()
            .AddComponent<Slot268DenominationInitComponent>()
            .AddComponent<Slot268DenominationStateComponent>()
            .AddComponent<TotalWinAnimationComponentNew>()
            .AddComponent<StartSlotComponent>()
            .AddComponent<InfoTooltipComponent>()
            .AddComponent<TelmeRia.Shared.Slot.SlotCommon.AutoSpinsFreeSpinsSoundComponent>()
			.AddComponent<RandomSlotSoundsComponent>()
			.AddComponent<AverageBetRecoveryComponent>()
            .AddComponent<Slot278JackpotDataProviderComponent>()
            .AddComponent<Slot278JackpotComponent>()
            ;
    }
}
