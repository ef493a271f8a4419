/*
 * When the game state machine enters its "FreeSpinRecovery" state, this component starts the
 * footer's free-spin total-win digit animation from the accumulated win in the start-game
 * response. The handler is attached in Subscribe and detached in Unsubscribe. Each Subscribe needs
 * a matching Unsubscribe, or the handler runs more than once per entry.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Slot.Slot332.Model;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot332.FreeSpins
{
    public class Slot332FreeSpinRecoveryComponent : SlotComponent
    {
        private readonly IFooterFreeSpinsTotalWinController _spinsTotalWinController;
        private readonly IResponseProvider<Slot332StartGameModel> _startProvider;
        private readonly BaseState _fsRecovery;
        public Slot332FreeSpinRecoveryComponent(IGameStateMachine stateMachine, 
            IFooterFreeSpinsTotalWinController spinsTotalWinController, 
            IResponseProvider<Slot332StartGameModel> startProvider)
        {
            _spinsTotalWinController = spinsTotalWinController;
            _startProvider = startProvider;
            // The state is looked up by name once, here, so it must already exist in the state
            // machine when this component is built.
            _fsRecovery = stateMachine.GetState<BaseState>("FreeSpinRecovery");
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _fsRecovery.Entered += UpdateTotalWin;
        }

        public override void Unsubscribe()
        {
            base.Unsubscribe();
            _fsRecovery.Entered -= UpdateTotalWin;
        }

        private void UpdateTotalWin()
        {
            _spinsTotalWinController.StartDigitAnimation(_startProvider.Current.AccumulatedWin);
        }
    }
}
