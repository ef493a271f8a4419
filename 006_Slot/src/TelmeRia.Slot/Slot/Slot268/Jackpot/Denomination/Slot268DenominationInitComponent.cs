using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Denomination;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot268.Jackpot.Denomination
{
    /// <summary>
    /// Gives the denomination controller the denomination's bet value (the data provider's, of the start response or
    /// of a free spin that brings its own) and the current total bet as the game starts.
    /// </summary>
    public class Slot268DenominationInitComponent : SlotComponent
    {
        private readonly IDenominationController _denominationController;
        private readonly IDenominationDataProvider _denominationDataProvider;

        public Slot268DenominationInitComponent(IDenominationController denominationController,
            IDenominationDataProvider denominationDataProvider)
        {
            _denominationController = denominationController;
            _denominationDataProvider = denominationDataProvider;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.InitGame.ParamedEntering += OnInitGame;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.InitGame.ParamedEntering -= OnInitGame;
            }

            base.Unsubscribe();
        }

        private void OnInitGame(SpinResponse current, SpinResponse previous)
        {
            _denominationController.SetDenominationBetValue(_denominationDataProvider.GetDenominationBetValue());
            _denominationController.UpdateDenominationState(MachineEnvironment.BetManager.TotalFeatureValue);
        }
    }
}
