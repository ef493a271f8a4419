namespace TelmeRia.Shared.Maas.Services
{
    /// <summary>
    /// The Maas machine's routes: the route of the request last made (CurrentRoute) and the route its response
    /// names for the next request (NextRoute). A response's next route is pushed: the next route till then
    /// becomes the current one.
    /// </summary>
    public class RequestRouteService : IRequestRouteService
    {
        public string CurrentRoute { get; private set; }

        public string NextRoute { get; set; }

        public void PushNext(string route)
        {
            CurrentRoute = NextRoute;
            NextRoute = route;
        }
    }
}
