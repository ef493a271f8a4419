// Stand-in for the maker's older EventStreaming analytics library: events declared as classes whose
// public fields are the event's fields; they go out through the EventStream library.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace EventStreaming
{
    public abstract class ESEventBase
    {
        protected ESEventBase(string eventName)
        {
            EventName = eventName;
        }

        public string EventName { get; }

        // The public fields and properties of the event (its own data) as an EventStream event.
        public EventStream.Event ToEvent()
        {
            var type = GetType();
            var fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance)
                .Select(f => new KeyValuePair<string, object>(f.Name, f.GetValue(this)))
                .Concat(type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.Name != nameof(EventName) && p.GetIndexParameters().Length == 0)
                    .Select(p => new KeyValuePair<string, object>(p.Name, p.GetValue(this))));
            return new EventStream.Event(EventName, fields);
        }

        public override string ToString() => ToEvent().ToString();
    }

    public interface IEventStreaming
    {
        void SetVariable(string name, Func<string> value);
        void SendEvent(ESEventBase eventInfo);
    }

    // Sends ESEventBase events through an EventStream stream, with the variables set here as ambient values.
    public class EventStreamingService : IEventStreaming, EventStream.IAmbientContext
    {
        private readonly Dictionary<string, Func<string>> _variables = new Dictionary<string, Func<string>>();
        private readonly EventStream.IEventStream _stream;

        public EventStreamingService(EventStream.Abstractions.IEventDispatcher dispatcher, EventStream.Configuration.EventsConfiguration configuration)
        {
            _stream = new EventStream.EventStream(this, dispatcher, new EventStream.EventStreamSettings { SendUnconfiguredEvents = true }, configuration);
        }

        public int DispatchSize { get; set; } = 1;
        public int UserSeed { get; set; }

        public object GetValue(string key)
        {
            lock (_variables) return _variables.TryGetValue(key, out var value) ? value() : null;
        }

        public void SetVariable(string name, Func<string> value)
        {
            lock (_variables) _variables[name] = value;
        }

        public void SendEvent(ESEventBase eventInfo) => _stream.SendAsync(eventInfo.ToEvent());
    }
}
