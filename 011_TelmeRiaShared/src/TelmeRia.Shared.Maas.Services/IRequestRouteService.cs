/*
 * Reads the current route, reads or sets the next one, and pushes further routes through PushNext.
 */
namespace TelmeRia.Shared.Maas.Services
{
    public interface IRequestRouteService
    {
        string CurrentRoute { get; }

        string NextRoute { get; set; }

        void PushNext(string route);
    }
}
