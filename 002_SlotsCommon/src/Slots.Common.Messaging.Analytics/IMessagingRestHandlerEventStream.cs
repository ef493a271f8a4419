using System;

namespace Slots.Common.Messaging.Analytics
{
	/// <summary>
	/// For each new rest subscription we have this.
	/// It is scoped to subscription
	/// </summary>
	public interface IMessagingRestHandlerEventStream : IDisposable
	{
		void Activated(int failConnectionAttempCount);

		void DeActivated(int failConnectionAttempCount);

		void MessageReceived(string message);
	}
}
