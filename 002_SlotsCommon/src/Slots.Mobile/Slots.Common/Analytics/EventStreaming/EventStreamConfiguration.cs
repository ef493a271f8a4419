/*
 * Holds the parsed configuration: the endpoint, a base field template applied to every record, and
 * per-event templates keyed by event name, each carrying its send percentage.
 */
using System.Collections.Generic;
using System.Linq;

namespace Slots.Common.Analytics.EventStreaming
{
	internal class EventStreamConfiguration
	{
		public string BaseUrl { get; private set; }
		public string Version { get; private set; }

		public int BasePercent { get; private set; }
		public EventStreamConfigurationItem BaseConfiguration { get; private set; }

		private readonly Dictionary<string, EventStreamConfigurationItem> _eventsConfiguration;

		public EventStreamConfiguration(EventsConfigurationDto configurationDto)
		{
			BaseUrl = configurationDto.base_url;
			Version = configurationDto.version;
			BasePercent = configurationDto.base_percent; 
			BaseConfiguration = new BaseInfoConfiguration(configurationDto.base_info);

			// Each event dictionary is wrapped, not copied, so the percent removal in
			// EventInfoConfiguration changes the DTO's own dictionaries.
			_eventsConfiguration = new Dictionary<string, EventStreamConfigurationItem>(configurationDto.events.Count);
			foreach (var kvp in configurationDto.events)
				_eventsConfiguration.Add(kvp.Key, new EventInfoConfiguration(kvp.Value));
		}

		public bool ContainsEvent(EventInfo eventInfo)
		{
			return _eventsConfiguration.ContainsKey(eventInfo.EventName);
		}

		public EventInfoConfiguration GetEventConfiguration(EventInfo eventInfo)
		{
			if (!ContainsEvent(eventInfo))
			    return null;

			// The cast holds because the constructor creates every stored item as an
			// EventInfoConfiguration.
			return (EventInfoConfiguration)_eventsConfiguration[eventInfo.EventName];
		}
	}

    /// <summary>
    /// Read-only view over a key/value template. GetValue throws KeyNotFoundException for an absent
    /// key, which is why callers iterate Keys.
    /// </summary>
    internal class EventStreamConfigurationItem
    {
        protected readonly Dictionary<string, string> ConfigValues;

        public IEnumerable<string> Keys { get { return ConfigValues.Keys; } } 

        protected EventStreamConfigurationItem(Dictionary<string, string> configValues)
        {
            ConfigValues = configValues;
        }

        public virtual string GetValue(string key)
        {
            return ConfigValues[key];
        }
    }

	internal class BaseInfoConfiguration : EventStreamConfigurationItem
	{
        public BaseInfoConfiguration(Dictionary<string, string> configValues) 
            : base(configValues) {}
	}

	internal class EventInfoConfiguration : EventStreamConfigurationItem
	{
		private readonly int _percent;
		public int Percent { get { return _percent; } }

		/// <summary>
		/// Reads "percent" and removes it, so it is never emitted as a record field. A missing key
		/// leaves Percent at 0, an unparseable value makes TryParse set 0, and EventFilter drops
		/// events whose percent is 0.
		/// </summary>
		public EventInfoConfiguration(Dictionary<string, string> configValues) : base(configValues)
		{
			const string percentKey = "percent";
			string value;
			if (ConfigValues.TryGetValue(percentKey, out value))
			{
				int.TryParse(value, out _percent);
				configValues.Remove(percentKey);
			}
		}
	}

}
