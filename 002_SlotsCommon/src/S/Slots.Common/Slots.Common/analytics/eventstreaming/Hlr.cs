using System;
using EventStreaming;
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
    /// <summary>
    /// The event sent when entering an hlr room.
    /// </summary>
    public class HlrEnteringRoomEvent : ESEventBase
    {
        public string source;

        public HlrEnteringRoomEvent(
            object source) : base("hlr_entering_room")
        {
            this.source = source != null ? Convert.ToString(source, CultureInfo.InvariantCulture) : null;
        }
    }
    /// <summary>
    /// The event sent when leaving an hlr room.
    /// </summary>
    public class HlrLeavingRoomEvent : ESEventBase
    {
        public HlrLeavingRoomEvent() : base("hlr_leaving_room")
        {
        }
    }
}
