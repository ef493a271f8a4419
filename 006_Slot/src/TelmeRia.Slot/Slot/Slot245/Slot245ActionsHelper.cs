using TelmeRia.Slot.Slot.Slot191;

namespace TelmeRia.Slot.Slot.Slot245
{
    /// <summary>What slot 245 plays on the reels around a nudge: nothing.</summary>
    public class Slot245ActionsHelper : NullSlotActionsHelper
    {
    }
}
