/*
 * Extends the footer event sender so that leaving the end-of-free-spins state also posts a Win
 * message built from the response's free-spins amount. The extra subscription rides on the base
 * class's win-amount hooks. It is attached after the base subscription and detached before the
 * base unsubscription.
 */
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using Slots.Common;
using System;
using Win = TelmeRia.Shared.Slot.Events.SlotEvents.Win;

namespace TelmeRia.Slot.Slot.Slot311.Footer
{
    internal class Slot311FooterEventSenderComponent : FooterEventSenderComponent
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        public Slot311FooterEventSenderComponent(IEventAggregator eventAggregator, IGameStateMachine<SpinResponse> stateMachine)
        {
            _eventAggregator = eventAggregator;
            _stateMachine = stateMachine;
        }

        protected override void SubscribeWinAmount()
        {
            base.SubscribeWinAmount();
            _stateMachine.GetEndOfFreeSpins().ParamedExited += OnEndOfFreeSpins;
        }

        protected override void UnSubscribeWinAmount()
        {
            _stateMachine.GetEndOfFreeSpins().ParamedExited -= OnEndOfFreeSpins;
            base.UnSubscribeWinAmount();
        }

        private void OnEndOfFreeSpins(SpinResponse current, SpinResponse previous)
        {
            // The first argument drops the fractional part and casts to long, while the second
            // passes the full value, e.g. 12.75 gives 12 and 12.75. Only the current response is
            // read; previous is ignored.
            _eventAggregator.SendMessage(new Win((long) Math.Truncate(current.FreeSpinsAmount), current.FreeSpinsAmount));
        }
    }
}
