/*
 * Accepts a route string and an untyped response object; ProcessData returns nothing, so any
 * outcome stays inside the implementation.
 */
using TelmeRia.Shared.Maas.Request.DtoConfiguration;

namespace TelmeRia.Shared.Maas.Response.Processing
{
    public interface IFeatureDataResponseProcessor
    {
        void ProcessData(string currentRoute, object response);
    }
}
