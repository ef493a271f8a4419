// Stand-in for the maker's EventStream analytics library: events, the config that says which events
// go out and with which ambient fields, the stream that samples and completes them, and the
// buffering dispatcher that hands batches to the game's sender (which posts them to the collector).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EventStream.Abstractions;
using EventStream.Configuration;
using EventStream.Tokens;
using Newtonsoft.Json.Linq;

namespace EventStream
{
    public class Event
    {
        public Event(string name, IEnumerable<KeyValuePair<string, object>> fields)
        {
            Name = name;
            Fields = new Dictionary<string, object>();
            foreach (var field in fields ?? Enumerable.Empty<KeyValuePair<string, object>>())
            {
                Fields[field.Key] = field.Value;
            }
        }

        public Event(string name, params KeyValuePair<string, object>[] fields)
            : this(name, (IEnumerable<KeyValuePair<string, object>>)fields)
        {
        }

        public string Name { get; }
        public IDictionary<string, object> Fields { get; }

        public override string ToString() => Name + " {" + string.Join(", ", Fields.Select(f => f.Key + "=" + f.Value)) + "}";
    }

    // Values that every event carries (user, session, device...), by key.
    public interface IAmbientContext
    {
        int UserSeed { get; }
        object GetValue(string key);
    }

    public interface IEventStream
    {
        void SendAsync(Event eventInfo);
        void Flush();
    }

    public class EventStreamSettings
    {
        public bool SendUnconfiguredEvents { get; set; }
        public int DefaultPercent { get; set; } = 100;
    }

    public class EventStream : IEventStream
    {
        private readonly IAmbientContext _ambientContext;
        private readonly IEventDispatcher _dispatcher;
        private readonly EventStreamSettings _settings;
        private readonly Dictionary<string, EventDefinition> _events;
        private readonly EventsConfiguration _configuration;

        public EventStream(IAmbientContext ambientContext, IEventDispatcher dispatcher, EventStreamSettings settings, EventsConfiguration configuration)
        {
            _ambientContext = ambientContext;
            _dispatcher = dispatcher;
            _settings = settings ?? new EventStreamSettings();
            _configuration = configuration;
            _events = new Dictionary<string, EventDefinition>(configuration.AllEvents, StringComparer.OrdinalIgnoreCase);
        }

        public void SendAsync(Event eventInfo)
        {
            _events.TryGetValue(eventInfo.Name, out var definition);
            if (definition == null && !_settings.SendUnconfiguredEvents)
            {
                return;
            }

            var percent = definition?.Percent ?? _settings.DefaultPercent;
            if (Math.Abs(_ambientContext.UserSeed % 100) >= percent)
            {
                return;
            }

            var fields = new List<KeyValuePair<string, object>>();
            foreach (var ambient in _configuration.AmbientFieldDefinitions)
            {
                fields.Add(new KeyValuePair<string, object>(ambient.Key, AmbientToken.Resolve(ambient.Value, _ambientContext)));
            }

            if (definition != null)
            {
                fields.AddRange(definition.Fields.Select(f => new KeyValuePair<string, object>(f.Key, AmbientToken.Resolve(f.Value, _ambientContext))));
            }

            fields.AddRange(eventInfo.Fields);
            _dispatcher.Dispatch(new Event(eventInfo.Name, fields));
        }

        public void Flush() => _dispatcher.Flush();
    }
}

namespace EventStream.Tokens
{
    // A configured value "#key" stands for the ambient context's value of key; others are literal.
    public static class AmbientToken
    {
        public static object Resolve(string value, IAmbientContext context)
        {
            return value != null && value.Length > 1 && value[0] == '#' ? context.GetValue(value.Substring(1)) : value;
        }
    }
}

namespace EventStream.Abstractions
{
    public interface IEventSender
    {
        // Sends a batch; callback(true) when the collector took it.
        void SendEvents(IList<Event> events, Action<bool> callback);
    }

    public interface IEventDispatcher
    {
        void Dispatch(Event completeEvent);
        void Flush();
    }
}

namespace EventStream.Dispatchers
{
    // Collects events and sends them in batches of MaxQueueSize; a failed batch is kept for the next send.
    public class BufferingEventDispatcher : IEventDispatcher
    {
        private readonly IEventSender _sender;
        private readonly List<Event> _queue = new List<Event>();

        public BufferingEventDispatcher(IEventSender sender)
        {
            _sender = sender;
        }

        public int MaxQueueSize { get; set; } = 20;
        public int MaxKeptEvents { get; set; } = 1000;

        public void Dispatch(Event completeEvent)
        {
            bool full;
            lock (_queue)
            {
                _queue.Add(completeEvent);
                full = _queue.Count >= MaxQueueSize;
            }

            if (full)
            {
                Flush();
            }
        }

        public void Flush()
        {
            List<Event> batch;
            lock (_queue)
            {
                if (_queue.Count == 0) return;
                batch = new List<Event>(_queue);
                _queue.Clear();
            }

            _sender.SendEvents(batch, ok =>
            {
                if (ok) return;
                lock (_queue)
                {
                    _queue.InsertRange(0, batch.Take(Math.Max(0, MaxKeptEvents - _queue.Count)));
                }
            });
        }
    }
}

namespace EventStream.Configuration
{
    public class EventDefinition
    {
        public EventDefinition(int percent, IDictionary<string, string> fields)
        {
            Percent = percent;
            Fields = fields;
        }

        public int Percent { get; }
        public IDictionary<string, string> Fields { get; }
    }

    public class EventsConfiguration
    {
        public EventsConfiguration(IDictionary<string, EventDefinition> allEvents, IDictionary<string, string> ambientFieldDefinitions)
        {
            AllEvents = allEvents;
            AmbientFieldDefinitions = ambientFieldDefinitions;
        }

        public IDictionary<string, EventDefinition> AllEvents { get; }
        public IDictionary<string, string> AmbientFieldDefinitions { get; }
    }

    // Reads a config: {"base_percent":100, "base_info":{"user_id":"#user_id",...},
    //                  "events":{"reconnection":{"percent":"100","event_group":"...",...},...}}
    public class ConfigParser
    {
        private readonly Stream _stream;

        public ConfigParser(Stream stream)
        {
            _stream = stream;
        }

        public EventsConfiguration ReadFullConfig()
        {
            JObject root;
            using (var reader = new StreamReader(_stream))
            {
                root = JObject.Parse(reader.ReadToEnd());
            }

            var basePercent = (int?)root["base_percent"] ?? 100;
            var ambient = (root["base_info"] as JObject)?.Properties().ToDictionary(p => p.Name, p => (string)p.Value)
                          ?? new Dictionary<string, string>();
            var events = new Dictionary<string, EventDefinition>(StringComparer.OrdinalIgnoreCase);
            foreach (var property in (root["events"] as JObject)?.Properties() ?? Enumerable.Empty<JProperty>())
            {
                var fields = (property.Value as JObject)?.Properties().ToDictionary(p => p.Name, p => (string)p.Value)
                             ?? new Dictionary<string, string>();
                var percent = fields.TryGetValue("percent", out var p) && int.TryParse(p, out var parsed) ? parsed : basePercent;
                fields.Remove("percent");
                events[property.Name] = new EventDefinition(percent, fields);
            }

            return new EventsConfiguration(events, ambient);
        }
    }
}
