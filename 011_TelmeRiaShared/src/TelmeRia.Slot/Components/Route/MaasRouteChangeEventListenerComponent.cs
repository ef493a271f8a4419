/*
 * Listens for MaasUpdateRouteEvent while subscribed to the event aggregator. It replaces the route
 * service's NextRoute with the event's route only when NextRoute is currently "spin", so a route
 * already set to something else is kept.
 */
using TelmeRia.Shared.Maas.Events;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Slot.Components;
using Slots.Common;

namespace TelmeRia.Shared.Slot.Components.Route
{
    public class MaasRouteChangeEventListenerComponent : SlotComponent,
        IListener<MaasUpdateRouteEvent>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IRequestRouteService _requestRouteService;

        public MaasRouteChangeEventListenerComponent(IEventAggregator eventAggregator,
            IRequestRouteService requestRouteService)
        {
            _eventAggregator = eventAggregator;
            _requestRouteService = requestRouteService;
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

        public void Handle(MaasUpdateRouteEvent message)
        {
            // The check is case-sensitive. Example: a NextRoute of "spin" takes the event's route,
            // while any other value, "Spin" included, stays unchanged.
            if (_requestRouteService.NextRoute == "spin")
            {
                _requestRouteService.NextRoute = message.Route;
            }
        }
    }
}
