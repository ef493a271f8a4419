/*
 * Declares a disposable messaging connection. It can connect and disconnect with optional
 * cancellation, report its state, security and latency, and take pause and resume hooks. It also
 * offers typed subscriptions that return a token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Messaging;

namespace Slots.Common.Messaging
{
	public interface ILantavexMessagingService : IDisposable
	{
		bool IsEnabled { get; }

		Task<bool> IsConnected();

		bool IsSecureConnection { get; }

		MessagingClient Messenger { get; }

		Task<MessagingClientState> GetState();

		string ProtocolName { get; }

		/// <summary>
		/// Nullable, so it may hold no value at all.
		/// </summary>
		TimeSpan? Latency { get; }

		bool PersistentConnection { get; set; }

		Task Connect(CancellationToken cancellationToken = default(CancellationToken));
		Task Disconnect(CancellationToken cancellationToken = default(CancellationToken));

		Task FromMessagingConnected();
		Task FromMessagingDisconnected();

		void HandleGameResumed();

		void HandleGamePaused();

		/// <summary>
		/// The handler gets the typed message and an Action and returns Task&lt;bool&gt;. The
		/// replayMode argument takes one of the MessageReplayMode values.
		/// </summary>
		Task<MessagingSubscriptionToken> Subscribe<TDto>(string type,
		                                                 Func<TDto, Action, Task<bool>> handler,
		                                                 MessageReplayMode replayMode);
	}
}
