/*
 * When an external bonus game ends, re-queues the route kept in shared storage under "NextRoute"
 * so requests continue from it. The listener is added after base subscription and removed before
 * base unsubscription, so it is active only while the component is subscribed.
 */
using TelmeRia.Shared.ExternalBonusGame;
using static TelmeRia.Shared.ExternalBonusGame.ExternalBonusGameMachineEvents;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Shared.SharedServices;
using TelmeRia.Slot.Components;
using Slots.Common;

namespace TelmeRia.Slot.Slot.VellaTix
{
	public class ZentebexRouteUpdateComponent : SlotComponent, IListener<ExternalBonusGameMachineEvents.Ended>
	{
		private readonly IEventAggregator _eventAggregator;
		private readonly IRequestRouteService _nextRouteProvider;
		private readonly ISlotSharedDataStorage _sharedDataStorage;

		public ZentebexRouteUpdateComponent(
			IEventAggregator eventAggregator,
			IRequestRouteService nextRouteProvider,
			ISlotSharedDataStorage sharedDataStorage)
		{
			_eventAggregator = eventAggregator;
			_nextRouteProvider = nextRouteProvider;
			_sharedDataStorage = sharedDataStorage;
		}

		public override void Subscribe()
		{
			base.Subscribe();
			_eventAggregator.AddListener(this);
		}

		public override void Unsubscribe()
		{
			_eventAggregator.RemoveListener(this);
			base.Unsubscribe();
		}

		public void Handle(ExternalBonusGameMachineEvents.Ended message)
		{
			// Requires that a route string was stored under this key before the bonus game ended.
			_nextRouteProvider.PushNext(_sharedDataStorage.Get<string>("NextRoute"));
		}
	}
}
