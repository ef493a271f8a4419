/*
 * Removes every item from the injected positioned-item holder each time the game state machine
 * leaves its scatter state. This keeps items shown during the scatter from carrying into later
 * play.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using Monosyne.Fsm;

using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using JetBrains.Annotations;

namespace TelmeRia.Slot.Slot.Slot290.Scatter.Component
{
    [UsedImplicitly]
    public class Slot290ClearScatterCountersComponent : SlotComponent
    {
        private readonly Slot290PositionedItemSceneHolder _iconHolder;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        public Slot290ClearScatterCountersComponent(Slot290PositionedItemSceneHolder iconHolder, IGameStateMachine<SpinResponse> stateMachine)
        {
            _iconHolder = iconHolder;
            _stateMachine = stateMachine;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Hooks the scatter state's Exited event. Unsubscribe detaches the same delegate
            // before the base tears down, so the pair must stay symmetric.
            _stateMachine.GetScatter().Exited += OnScatterEntered;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetScatter().Exited -= OnScatterEntered;
            base.Unsubscribe();
        }

        private void OnScatterEntered()
        {
            // Clears all items at once, whatever reel or line they were added for.
            _iconHolder.RemoveAllItems();
        }
    }
}
