/*
 * Collects route-to-DTO factories from registered configurations and builds a new DTO for a route
 * on each request, returning a plain new object for routes with no factory.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;

namespace TelmeRia.Shared.Maas.Request
{
	public class MaasRequestDtoProvider : IMaasRequestDtoProvider, IMaasRequestDtoRegistrar
	{
		private readonly IDictionary<string, Func<object>> _requestDtoFactories
			= new Dictionary<string, Func<object>>();

		public object GetDto(string route)
		{
			if (_requestDtoFactories.TryGetValue(route, out var builder))
			{
				return builder();
			}

			return new object();
		}

		public void Register(IMaasRequestDtoConfiguration configuration)
		{
			foreach (var route in configuration.RequestDtoRoutes)
			{
				// Add throws ArgumentException when two configurations register the same route,
				// and the entries added before the duplicate stay registered.
				_requestDtoFactories.Add(route.Key, route.Value);
			}
		}
	}
}
