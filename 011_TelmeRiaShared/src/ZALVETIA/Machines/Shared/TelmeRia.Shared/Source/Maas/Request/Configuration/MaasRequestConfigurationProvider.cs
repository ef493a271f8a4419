/*
 * Looks up a registered request by alias across all route configurations. It returns the first
 * match in enumeration order and throws InvalidOperationException when no configuration holds that
 * alias.
 */
using System;
using System.Collections.Generic;

namespace TelmeRia.Shared.Maas.Request.Configuration
{
    public class MaasRequestConfigurationProvider
    {
        private readonly IEnumerable<IMaasRequestRouteConfiguration> _configurations;

        public MaasRequestConfigurationProvider(IEnumerable<IMaasRequestRouteConfiguration> configurations)
        {
            _configurations = configurations;
        }

        public IMaasRequest GetRequest(string alias)
        {
            foreach (var configuration in _configurations)
            {
                // If two configurations register the same alias, the one that comes first in the
                // sequence wins and later ones are never checked.
                if (configuration.RouteRequests.TryGetValue(alias, out var request))
                {
                    return request;
                }
            }

            throw new InvalidOperationException($"Request with alias {alias} not found");
        }
    }
}
