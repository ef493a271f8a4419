/*
 * Same shape as IFeatureDataResponseProcessor: a route string plus an untyped response, with no
 * return value.
 */
namespace TelmeRia.Shared.Maas.Response.Processing
{
    public interface IRawResponseProcessor
    {
        void ProcessResponse(string currentRoute, object response);
    }
}
