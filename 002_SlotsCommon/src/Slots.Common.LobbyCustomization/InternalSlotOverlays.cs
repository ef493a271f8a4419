using System.Collections.Generic;

namespace Slots.Common.LobbyCustomization
{
    public static class InternalSlotOverlays
    {
        /// <summary>
        /// These are all the slot overlays that will automatically be loaded with the Lobby, any new built in overlays to be loaded automatically need to be added here
        /// </summary>
        public static List<string> InternalSlotOverlaysList { get; } = new List<string>
        {
            "SlotId",
            "SlotIconBackground",
            "SlotIconDefaultBackground",
            "SlotIconIdle",
            "SlotIconShadow",
        }; 
    }
}
