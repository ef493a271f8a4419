/*
 * Keeps one GUID per route. The first request for a route creates it, and later requests return
 * the same GUID until that route or all routes are cleared.
 */
using System;
using System.Collections.Generic;

namespace TelmeRia.Shared.Maas.Request
{
	public class RequestGuidManager : IRequestGuidManager
	{
		private IDictionary<string, Guid> _requestGuids = new Dictionary<string, Guid>();

		public Guid GetOrCreate(string route)
		{
			if (_requestGuids.TryGetValue(route, out var guid))
			{
				return guid;
			}

			var newGuid = Guid.NewGuid();
			_requestGuids.Add(route, newGuid);
			return newGuid;
		}

		public void Clear(string route)
		{
			// Removing a route that has no GUID does nothing.
			_requestGuids.Remove(route);
		}

		public void ClearAll()
		{
			_requestGuids.Clear();
		}
	}
}
