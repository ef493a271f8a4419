/*
 * Declares a network monitor that exposes the current connection type, rechecks it on demand and
 * raises Changed with a NetworkConnection.
 */
using System;
using Core.Network;

namespace Slots.Common.Network
{
	public interface INetworkConnectionManager
	{
		event Action<NetworkConnection> Changed;

		NetworkConnection ConnectionType { get; }

		void CheckConnection();
	}
}
