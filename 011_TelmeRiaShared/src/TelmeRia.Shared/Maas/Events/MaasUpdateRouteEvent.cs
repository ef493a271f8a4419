namespace TelmeRia.Shared.Maas.Events
{
    // Asks the slot to send its next requests to another Maas route (e.g. "freeSpin").
    public class MaasUpdateRouteEvent
    {
        public string Route { get; }
        public MaasUpdateRouteEvent(string route) { Route = route; }
    }
}
