/*
 * Sends an Ended free-spins message through the event aggregator each time the state machine
 * enters its "EndOfFreeSpins" state, attaching the handler in Subscribe and detaching it in
 * Unsubscribe.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using Monosyne.Fsm;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot276
{
	public class Slot276FreeSpinsEndEventSenderComponent : SlotComponent
	{
		private readonly IEventAggregator _eventAggregator;
		private readonly BaseState _freeSpinsEnd;

		public Slot276FreeSpinsEndEventSenderComponent(IEventAggregator eventAggregator, IGameStateMachine<SpinResponse> stm)
		{
			_eventAggregator = eventAggregator;
			// Looked up once, so Subscribe and Unsubscribe add and remove the handler on the same
			// state object.
			_freeSpinsEnd = stm.GetState<BaseState>("EndOfFreeSpins");
		}

		public override void Subscribe()
		{
			base.Subscribe();
			_freeSpinsEnd.Entered += SendFreeSpinsEndMessage;
		}
		
		public override void Unsubscribe()
		{
			// Detaches in the reverse order of Subscribe, before the base unsubscribes.
			_freeSpinsEnd.Entered -= SendFreeSpinsEndMessage;
			base.Unsubscribe();
		}

		private void SendFreeSpinsEndMessage()
		{
			_eventAggregator.SendMessage<Ended>();
		}
	}
}
