/*
 * Sends batches of event-stream events to the server API and reports the outcome through a
 * callback. Before sending, each event's fields are flattened into a dictionary of string keys and
 * string values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EventStream;
using EventStream.Abstractions;
using Slots.Common.API;
using XLog;

namespace Slots.Common.Analytics.EventStreaming
{
    public class EventSender : IEventSender
    {
        protected static readonly Logger Log = LogManager.Default.GetLogger(nameof(EventSender));
        
        private readonly Func<EventStreamApi> _eventStreamApiFunc;

        private EventStreamApi _api;
        /// <summary>
        /// Resolves the API from the factory on first use and reuses that instance afterwards.
        /// </summary>
        private EventStreamApi Api => _api ?? (_api = _eventStreamApiFunc.Invoke());

        public EventSender
        (
            Func<EventStreamApi> eventStreamApiFunc
        )
        {
            _eventStreamApiFunc = eventStreamApiFunc;
        }

        private static string ConvertValue(object value)
        {
            // Strings pass through unchanged; other values use the invariant culture, so 1.5
            // becomes "1.5" whatever the device locale is.
            return (value as string) ?? Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public async void SendEvents(IList<Event> events, Action<bool> callback)
        {
            // With an empty list the method returns without invoking the callback at all.
            if (!events.Any())
            {
                return;
            }

            try
            {
                // Because the method is async void, the caller gets control back at this await and
                // learns the result only through the callback: true once the send completes, and
                // false after any exception, which is logged.
                await Api.SendEvents(events.Select(ev =>
                    ev.Fields.ToDictionary(kv => kv.Key, kv => ConvertValue(kv.Value))).ToList());
                callback(true);
            }
            catch (Exception e)
            {
                Log.Error($"Event Stream SendEvents Exception: {e.Message}");
                callback(false);
            }
        }
    }
}
