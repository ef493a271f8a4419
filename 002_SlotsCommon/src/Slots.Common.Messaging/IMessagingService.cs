using System;
using System.Threading.Tasks;
using Messaging;

namespace Slots.Common.Messaging
{
	public interface IMessagingService
	{
		/// <summary>
		/// This method subscribes to a specific message type.
		///
		/// Example:
		///  await Subscribe("com.telrania", HandleDateTest);
		///  async Task<bool> HandleDateTest(DateTime data, Action ack) { ack(); return false; }
		/// </summary>
		Task<MessagingSubscriptionToken> Subscribe<TDto>(string type,
			Func<TDto, Action, Task<bool>> handler, MessageReplayMode replayMode = MessageReplayMode.NoReplay);

		event Action MessagingServiceReady;

		bool IsReady { get; }

		MessagingClient Messenger { get; }
	}
}
