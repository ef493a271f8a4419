namespace TelmeRia.Slot.SlotCommon.Slot150.Events
{
    /// <summary>Slot 150's bonus game started: the slot hides until the bonus ends.</summary>
    public class BonusStartedEvent
    {
    }
}
