using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Slot.Components;
using Slots.Common;
using BetEvents = TelmeRia.Slot.Events.BetEvents;

namespace TelmeRia.Shared.Slot.TypedBet
{
    /// <summary>
    /// The typed bet of a Maas slot: when the game starts with a bet the server names (the start game's typed bet,
    /// of a type other than None), the slot's bet is set to that bet and the change is told with BetChanged.
    /// </summary>
    public class TypedBetLogicComponent : SlotComponent
    {
        private readonly IResponseProvider<ITypedBetModel> _typedBetProvider;

        public TypedBetLogicComponent(IResponseProvider<ITypedBetModel> typedBetProvider)
        {
            _typedBetProvider = typedBetProvider;
        }

        private GameFeatureManager BetManager => MachineEnvironment.BetManager;

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.InitGame.ParamedEntered += OnInitGameParamedEntered;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
                GameStateMachine.InitGame.ParamedEntered -= OnInitGameParamedEntered;
            base.Unsubscribe();
        }

        private void OnInitGameParamedEntered(SpinResponse current, SpinResponse previous)
        {
            var bet = _typedBetProvider.Current?.BetModel;
            if (bet == null || bet.BetType == BetType.None || bet.Value <= 0)
                return;

            BetManager.SetFeatureValue(bet.Value);
            MachineEnvironment.EventAggregator.SendMessageAsync(new BetEvents.BetChanged(BetManager.FeatureValue,
                BetManager.TotalFeatureValue, BetUpdateSource.Other, BetManager.GetMaxBetState()));
        }
    }
}
