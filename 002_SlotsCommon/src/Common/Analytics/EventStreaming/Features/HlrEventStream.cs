/*
 * Writes lobby entry and exit events to the injected event stream, turning the entry source enum
 * into a fixed text label.
 */
using Slots.Common.Analytics.EventStreaming.Enums;
using Slots.Common.Analytics.EventStreaming.Events;

namespace Slots.Common.Analytics.EventStreaming
{
    public class HlrEventStream : IHlrEventStream
    {
        private readonly IEventStream _eventStream;

        public HlrEventStream(IEventStream eventStream)
        {
            _eventStream = eventStream;
        }

        public void ReportEnteringLobby(HlrEnteringSource source)
        {
            var sourceString = string.Empty;
            // Only InAppPopup maps to "inapp_popup". Every other enum value is reported as
            // "lobby_icon".
            if (source == HlrEnteringSource.InAppPopup)
            {
                sourceString = "inapp_popup";
            }
            else
            {
                sourceString = "lobby_icon";
            }

            _eventStream.Write(EsEvents.HlrEnteringRoom(sourceString));
        }

        /// <summary>
        /// Carries no data and keeps no state, so repeated calls write repeated events.
        /// </summary>
        public void ReportLeavingLobby()
        {
            _eventStream.Write(EsEvents.HlrLeavingRoom());
        }
    }
}
