/*
 * Immutable event recording the HlrEnteringSource value given when the room is opened.
 */
using Slots.Common.Analytics.EventStreaming.Enums;

namespace Slots.Common.Events
{
    public class OpenHighLimitRoomEvent
    {
        public HlrEnteringSource EnterFrom { get; }

        public OpenHighLimitRoomEvent(HlrEnteringSource source)
        {
            EnterFrom = source;
        }
    }
}
