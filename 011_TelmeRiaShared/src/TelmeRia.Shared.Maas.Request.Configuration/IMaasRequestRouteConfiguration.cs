/*
 * Keeps IMaasRequest instances in a string-keyed dictionary that is read-only to callers, so
 * through this interface only Register can add to it.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Maas.Request.Configuration
{
    public interface IMaasRequestRouteConfiguration
    {
        IReadOnlyDictionary<string, IMaasRequest> RouteRequests { get; }

        void Register(IMaasRequest request);
    }
}
