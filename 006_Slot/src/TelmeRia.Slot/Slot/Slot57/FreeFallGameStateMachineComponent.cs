/*
 * State machine component whose game feature manager is the environment's bet manager.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.SlotCommon.GameStateMachine;

namespace TelmeRia.Slot.Slot.Slot57
{
    internal class FreeFallGameStateMachineComponent : NewGameStateMachineComponent
    {
        public FreeFallGameStateMachineComponent(IGameStateMachine<SpinResponse> gameStateMachine) : base(gameStateMachine)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            // Set after base.Initialize, so this value replaces any the base assigned.
            _gameFeatureManager = MachineEnvironment.BetManager;
        }
    }
}
