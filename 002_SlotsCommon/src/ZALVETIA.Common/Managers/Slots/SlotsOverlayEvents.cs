/*
 * String constants naming overlay events and the keys of their payloads; nameof makes each value
 * equal to its own field name, e.g. SlotIds is "SlotIds".
 */
using Monosyne.Core;

namespace ZALVETIA.Common.Managers.Slot
{
    public class SlotsOverlayEvents
    {
        public const string
            SlotLockedAnimation = nameof(SlotLockedAnimation),
            SlotsAddOverlay = nameof(SlotsAddOverlay),
            SlotsRemoveOverlay = nameof(SlotsRemoveOverlay);
    }

    public class SlotsOverlayEventKeys
    {
        public const string
            SlotIds = nameof(SlotIds),
            OverlayType = nameof(OverlayType),
            SlotModel = nameof(SlotModel);
    }
}
