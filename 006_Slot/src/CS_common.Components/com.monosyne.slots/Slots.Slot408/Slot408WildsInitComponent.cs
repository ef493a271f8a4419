/*
 * Ties the restoring of expanded wilds to game start: when the state machine enters its init-game
 * state, the nudge controller redraws the expanded wilds. Subscribe and Unsubscribe attach and
 * detach the same handler on that state's Entering event, so they are meant to be called as a
 * pair.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Slot.Slot408.StateMachine;
using TelmeRia.Slot.Slot.Slot408.NudgeIcons;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot408
{
    public class Slot408WildsInitComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
        private readonly Slot408NudgeController _nudgeController;

        public Slot408WildsInitComponent(IGameStateMachine<SpinResponse> gameStateMachine,
            Slot408NudgeController nudgeController)
        {
            _gameStateMachine = gameStateMachine;
            _nudgeController = nudgeController;
        }

        public override void Subscribe()
        {
            // With no state machine injected nothing is hooked and wilds are not restored at init,
            // but the base subscription still runs.
            if (_gameStateMachine != null)
            {
                _gameStateMachine.GetInitGame().Entering += GetInitGameEntering;
            }

            base.Subscribe();
        }

        public override void Unsubscribe()
        {
            if (_gameStateMachine != null)
            {
                _gameStateMachine.GetInitGame().Entering -= GetInitGameEntering;
            }

            base.Unsubscribe();
        }

        private void GetInitGameEntering()
        {
            _nudgeController.RestoreExpandedWilds();
        }
    }
}
