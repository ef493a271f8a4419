/*
 * Filter that matches only ParamEvent<string> events whose parameter equals the configured name,
 * raising OnEvent for each match.
 */
using System;
using Monosyne.Events;
using Monosyne.Events.Filters;

namespace Slots.Common
{
	public class EventFilterByEventName : AbstractEventFilter
	{
		/// <summary>
		/// Starts with an empty delegate so invoking OnEvent never hits null, even when no handler
		/// was given.
		/// </summary>
		public event Action OnEvent = delegate()
		{
		};

		public EventFilterByEventName(string eventName, Action eventHandler = null)
		{
			this._eventName = eventName;
			this.OnEvent += eventHandler;
		}

		public override bool FilterEvent(IEventListener listener, Event e)
		{
			ParamEvent<string> paramEvent = e as ParamEvent<string>;
			// Uses ordinal string equality; any other event type makes paramEvent null and returns
			// false.
			bool isMatchingEvent = paramEvent != null && paramEvent.Param == this._eventName;
			bool result;
			if (isMatchingEvent)
			{
				this.OnEvent();
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		private readonly string _eventName;
	}
}
