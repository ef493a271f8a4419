/*
 * Runs the pipeline for each posted event. It builds the configuration on first use, then filters
 * the event and, if the event passes, forms its record and hands it to the sender, with all three
 * components sharing one configuration.
 */
using Slots.Common.DeviceInfo;

namespace Slots.Common.Analytics.EventStreaming
{
	internal class EventStreamLogger
	{
		private bool _configured;
		private readonly IDeviceInfo _deviceInfo;
		private readonly IGameSession _gameSession;
		private readonly UserSettings _userSettings;
	    private readonly IIdService _idService;

		private EventFilter _eventFilter;
		private EventDtoFormer _eventFormer;
		private EventStreamSender _eventSender;

		private object _lockObject = new object();

		public EventStreamLogger(IDeviceInfo deviceInfo, IGameSession gameSession, UserSettings userSettings, IIdService idService)
		{
			_deviceInfo = deviceInfo;
			_gameSession = gameSession;
			_userSettings = userSettings;
            _idService = idService;
		}

		#region Public functions

		public void PostEvent(EventInfo eventInfo)
		{
			// The lock serializes the lazy setup and the filter's per-name counters, which live in
			// a plain dictionary.
			lock (_lockObject)
			{
				// If ConfigurationHandler throws, for example on an unsupported client type,
				// _configured stays false, and every later PostEvent retries and throws again.
				if (!_configured)
					Configure();

				if (_eventFilter.Apply(eventInfo))
					WriteEvent(eventInfo);
			}
		}

		#endregion

		#region Private functions

		private void WriteEvent(EventInfo eventInfo)
		{
			var dto = _eventFormer.GetEventDto(eventInfo);
			_eventSender.Send(dto);
		}

		private void Configure()
		{
			var configurationHandler = new ConfigurationHandler(_gameSession);
			_eventFilter = new EventFilter(configurationHandler.Configuration);
			_eventFormer = new EventDtoFormer(configurationHandler.Configuration, _deviceInfo, _gameSession, _userSettings, _idService);
			_eventSender = new EventStreamSender(configurationHandler.Configuration.BaseUrl);
			_configured = true;
		}

		#endregion
	}
}
