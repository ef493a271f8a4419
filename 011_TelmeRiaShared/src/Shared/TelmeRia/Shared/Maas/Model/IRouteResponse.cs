/*
 * Response contract exposing the next route as a read-only string.
 */
namespace TelmeRia.Shared.Maas.Model
{
    public interface IRouteResponse
    {
        string NextRoute { get; }
    }
}
