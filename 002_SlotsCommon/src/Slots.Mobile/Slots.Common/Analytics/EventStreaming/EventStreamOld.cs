/*
 * Static entry point that owns a single EventStreamLogger. Events posted before Initialize are
 * queued in arrival order and replayed once Initialize runs. After that, each event is given
 * device info if it implements IUseDeviceInfo and is passed straight to the logger.
 */
using System.Collections.Generic;
using System;
using Slots.Common.DeviceInfo;

namespace Slots.Common.Analytics.EventStreaming
{
    #region EXPERIMENTAL!!!
    [Obsolete("Old Implementation")]
    public static class EventStreamOld
	{
		#region EventStream Logger initialization

		private static IDeviceInfo _deviceInfo;
		private static EventStreamLogger _logger;
		private static List<EventInfo> _preinitializeEvents;

		public static void Initialize(IDeviceInfo deviceInfo, IGameSession session, UserSettings userSettings, IIdService idService)
		{
			_deviceInfo = deviceInfo;
			// The logger is assigned before the replay so that replayed events take the logger
			// path instead of being queued again.
			_logger = new EventStreamLogger(deviceInfo, session, userSettings, idService);
		    if (_preinitializeEvents != null)
		    {
		        foreach (var eventInfo in _preinitializeEvents)
		        {
		            PostEvent(eventInfo);
                }
		        // A second Initialize call replaces the logger, and with it the filter counters
		        // and the send buffer.
		        _preinitializeEvents = null;
		    }
		}

		#endregion

		#region Public properties

		static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(typeof(EventStreamOld).Name);

        public static void PostEvent(EventInfo eventInfo)
		{
			if (_logger != null)
			{
				DeferredEventInit(eventInfo);
				_logger.PostEvent(eventInfo);
			}
		    else
		    {
		        Log.Warn("Event stream tries to send event before initializing", null);
                if (_preinitializeEvents == null)
		            _preinitializeEvents = new List<EventInfo>();
                _preinitializeEvents.Add(eventInfo);
		    }
		}
		#endregion

		private static void DeferredEventInit(EventInfo eventInfo)
		{
			// Only events implementing IUseDeviceInfo are touched, and all others are posted
			// unchanged.
			var useDeviceInfo = eventInfo as IUseDeviceInfo;
			if (useDeviceInfo != null && _deviceInfo != null)
				useDeviceInfo.Initialize(_deviceInfo);
		}
	}
    #endregion
}
