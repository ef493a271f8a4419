/*
 * Puts the character into its first base game idle each time the state machine enters its Idle
 * state, by handling that state's Entered event.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot290.Character.Component
{
    /// <summary>The character goes to its base game idle whenever the slot comes to idle.</summary>
    public class Slot290CharacterIdleComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly Slot290CharacterStateHolder _characterStateHolder;

        public Slot290CharacterIdleComponent(IGameStateMachine<SpinResponse> stateMachine,
            Slot290CharacterStateHolder characterStateHolder)
        {
            _stateMachine = stateMachine;
            _characterStateHolder = characterStateHolder;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // The handler is attached after the base subscription and detached before the base
            // unsubscribes, so it is live only while the base is subscribed. The method group
            // OnIdle yields an equal delegate, which is what lets the later removal succeed.
            _stateMachine.GetIdle().Entered += OnIdle;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetIdle().Entered -= OnIdle;
            base.Unsubscribe();
        }

        private void OnIdle()
        {
            _characterStateHolder.ToBaseGameIdle1();
        }
    }
}
