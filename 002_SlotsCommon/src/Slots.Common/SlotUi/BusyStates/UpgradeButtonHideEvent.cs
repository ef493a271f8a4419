namespace Slots.Common.SlotUi.BusyStates
{
    /// <summary>Asks the slot footer to hide its upgrade (chest) button.</summary>
    public class UpgradeButtonHideEvent
    {
    }
}
