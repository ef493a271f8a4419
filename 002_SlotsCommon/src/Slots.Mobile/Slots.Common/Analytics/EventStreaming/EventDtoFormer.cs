/*
 * Turns an accepted event into the flat string dictionary that is sent: the event name, then the
 * event's configured fields, then the base fields. Each '#' placeholder is resolved from the
 * event's arguments first and from RuntimeValues second.
 */
using System.Collections.Generic;
using System.Linq;
using Slots.Common.DeviceInfo;

namespace Slots.Common.Analytics.EventStreaming
{
	internal class EventDtoFormer
	{
		private readonly EventStreamConfiguration _configuration;
		private readonly RuntimeValues _runtimeValues;

		public EventDtoFormer(EventStreamConfiguration configuration, IDeviceInfo deviceInfo, IGameSession gameSession, UserSettings userSettings, IIdService idService)
		{
			_configuration = configuration;
			_runtimeValues = new RuntimeValues(deviceInfo, gameSession, userSettings, idService);

		}

		public Dictionary<string, string> GetEventDto(EventInfo eventInfo)
		{
			var dto = new Dictionary<string, string>
			{
				{"EventName", eventInfo.EventName}
			};
			// The event item is applied before the base item, and FillDto skips keys already
			// present, so event values win. For a RECONNECTION event, event_type becomes
			// "RECONNECTION" rather than the base "cs_mobile_logs". GetEventConfiguration returns
			// null for unknown names, so this must only run for events that passed EventFilter.
			FillDto(dto, _configuration.GetEventConfiguration(eventInfo), eventInfo);
			FillDto(dto, _configuration.BaseConfiguration, eventInfo);
			return dto;
		}

		private void FillDto(IDictionary<string, string> dto, EventStreamConfigurationItem configurationItem, EventInfo eventInfo)
		{
			foreach (var key in configurationItem.Keys.Where(key => !dto.ContainsKey(key)))
			{
				var value = configurationItem.GetValue(key);
				if (value[0] != '#')
				{
					dto.Add(key, value);
					continue;
				}

				// A placeholder such as "#user_id" looks up "user_id". If neither the event nor
				// the runtime values have it, the key is left out of the record rather than sent
				// empty.
				string argument;
				var argumentName = value.Substring(1);
				var hasArgument = eventInfo.TryGetArgument(argumentName, out argument);
				if (!hasArgument)
				{
					argument = _runtimeValues.TryGetArgument(argumentName);
					hasArgument = (argument != null);
				}

				if (hasArgument)
				{
					dto.Add(key, argument);
				}
			}
		}
	}
}
