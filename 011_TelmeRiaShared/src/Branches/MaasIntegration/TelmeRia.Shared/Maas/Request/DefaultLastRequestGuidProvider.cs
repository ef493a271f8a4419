/*
 * Supplies the last request GUID by always reading the one kept for the "spin" route, creating it
 * on first use.
 */
using System;

namespace TelmeRia.Shared.Maas.Request
{
	public class DefaultLastRequestGuidProvider : ILastRequestGuidProvider
	{
		private readonly IRequestGuidManager _requestGuidManager;

		public DefaultLastRequestGuidProvider(IRequestGuidManager requestGuidManager)
		{
			_requestGuidManager = requestGuidManager;
		}

		public Guid GetLast()
		{
			// The current route is not consulted, unlike in MaasLastRequestGuidProvider.
			return _requestGuidManager.GetOrCreate("spin");
		}
	}
}
