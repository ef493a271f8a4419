/*
 * Switches the character to its re-spins idle each time the state machine enters its ReSpins
 * state, through that state's Entered event.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot290.Character.Component
{
    /// <summary>The character goes to its re-spins idle on each re-spin.</summary>
    public class Slot290CharacterReSpinsIdleComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly Slot290CharacterStateHolder _characterStateHolder;

        public Slot290CharacterReSpinsIdleComponent(IGameStateMachine<SpinResponse> stateMachine,
            Slot290CharacterStateHolder characterStateHolder)
        {
            _stateMachine = stateMachine;
            _characterStateHolder = characterStateHolder;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Subscribed after the base and removed before it, mirroring the order. Attaching
            // twice without the matching Unsubscribe would call ToReSpinsIdle twice on each entry.
            _stateMachine.GetReSpins().Entered += OnReSpin;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetReSpins().Entered -= OnReSpin;
            base.Unsubscribe();
        }

        private void OnReSpin()
        {
            _characterStateHolder.ToReSpinsIdle();
        }
    }
}
