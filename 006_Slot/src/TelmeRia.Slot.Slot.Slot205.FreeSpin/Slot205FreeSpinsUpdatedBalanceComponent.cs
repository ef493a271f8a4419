/*
 * Sends a Win message when the end-of-free-spins state is exited. The message carries the current
 * response's free-spins amount, cast to long, with zero as its second argument. The handler is
 * attached in Subscribe. Unsubscribe detaches it only when GameStateMachine is not null, then
 * calls the base.
 */
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot205.FreeSpin
{
    internal class Slot205FreeSpinsUpdatedBalanceComponent : SlotComponent
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse> _stateMachine;

        public Slot205FreeSpinsUpdatedBalanceComponent(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }
    
        public override void Subscribe()
        {
            base.Subscribe();
        
            GameStateMachine.EndOfFreeSpins.Exited += UpdatedFinalBalance;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.EndOfFreeSpins.Exited -= UpdatedFinalBalance;
            }
            base.Unsubscribe();
        }
        
        private void UpdatedFinalBalance()
        {
            // The cast truncates any fractional part of FreeSpinsAmount.
            _eventAggregator.SendMessage(new Win((long)CurrentResponse.FreeSpinsAmount, 0));
        }
    }
}
