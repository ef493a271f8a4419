/*
 * Supplies the GUID of the route currently set in the route service, creating that GUID if needed,
 * and uses "spin" when there is no current route.
 */
using System;
using TelmeRia.Shared.Maas.Services;

namespace TelmeRia.Shared.Maas.Request
{
	public class MaasLastRequestGuidProvider : ILastRequestGuidProvider
	{
		private readonly IRequestRouteService _routeService;
		private readonly IRequestGuidManager _requestGuidManager;

		public MaasLastRequestGuidProvider(IRequestRouteService routeService, IRequestGuidManager requestGuidManager)
		{
			_routeService = routeService;
			_requestGuidManager = requestGuidManager;
		}

		public Guid GetLast()
		{
			// Example: a null CurrentRoute gives "spin", which matches what
			// DefaultLastRequestGuidProvider returns for the same manager.
			var route = _routeService.CurrentRoute ?? "spin";
			return _requestGuidManager.GetOrCreate(route);
		}
	}
}
