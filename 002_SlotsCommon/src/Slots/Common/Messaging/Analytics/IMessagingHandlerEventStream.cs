using System;

namespace Slots.Common.Messaging.Analytics
{
	public interface IMessagingHandlerEventStream : IDisposable
	{
		/// <summary>
		/// After RetriesCount max number reached
		/// </summary>
		void ReconnectFailed(Exception lastException);

		//////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Connection is fine, but we hi the breaking point.
		/// Now we send 4 messages to get know about current state
		/// </summary>
		void Reconnecting();

		//////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// When connection is established
		/// </summary>
		void ConnectSucceeded();

		/// <summary>
		/// Each connection attempt reports about fail
		/// </summary>
		void ConnectAttemptFailed(Exception exception);

		/// <summary>
		/// Connection is lost
		/// </summary>
		void Disconnected();

		/// <summary>
		///  Going to connect to messaging server 
		/// </summary>
		void Connecting(string uriString);
	}
}
