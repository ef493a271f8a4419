/*
 * Base class for streamed events, made of an event name plus named string arguments that fill '#'
 * placeholders when the record is built.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Slots.Common.Analytics.EventStreaming
{
	public abstract class EventInfo
	{
		private readonly Dictionary<string, string> _eventSpecificArguments;

		public string EventName { get; private set; }

		protected EventInfo(string eventName)
		{
			EventName = eventName;
			_eventSpecificArguments = new Dictionary<string, string>();
		}

		/// <summary>
		/// CallerMemberName keys the value by the calling member's name. A property named ErrorCode
		/// that calls AddArgument(value) therefore fills the "#ErrorCode" placeholder, and a
		/// repeated call overwrites the earlier value.
		/// </summary>
		protected void AddArgument(string value, [CallerMemberName] string callerName = "")
		{
			_eventSpecificArguments[callerName] = value;
		}

		public bool TryGetArgument(string key, out string argument)
		{
			return _eventSpecificArguments.TryGetValue(key, out argument);
		}
	}
}
