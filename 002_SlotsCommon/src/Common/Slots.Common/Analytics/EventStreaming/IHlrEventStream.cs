/*
 * Reports entering the lobby, with its HlrEnteringSource, and leaving the lobby.
 */
using Slots.Common.Analytics.EventStreaming.Enums;

namespace Slots.Common.Analytics.EventStreaming
{
    public interface IHlrEventStream
    {
        void ReportEnteringLobby(HlrEnteringSource source);
        void ReportLeavingLobby();
    }
}
