/*
 * Connects an injected validator to the game state machine. Its Validate handler runs each time
 * the MakeRequest state raises ParamedEntered, and it is detached again when the component
 * unsubscribes.
 */
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot270.ResponseValidator
{
    public class ResponseValidatorComponent : SlotComponent
    {
        private readonly IResponseValidator _responseValidatorCondition;

        public ResponseValidatorComponent(IResponseValidator responseValidatorCondition)
        {
            _responseValidatorCondition = responseValidatorCondition;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            
            GameStateMachine.MakeRequest.ParamedEntered += _responseValidatorCondition.Validate;
        }

        public override void Unsubscribe()
        {
            // The handler is only removed when GameStateMachine exists, so unsubscribing twice or
            // before any subscription does not dereference null. base.Unsubscribe runs after the
            // detach.
            if (GameStateMachine != null)
                GameStateMachine.MakeRequest.ParamedEntered -= _responseValidatorCondition.Validate;
            
            base.Unsubscribe();
        }
    }
}
