/*
 * Exposes a bonus type as a string for Slot369 feature code.
 */
namespace TelmeRia.Slot.Slot.Slot369.Features
{
    public interface ISlot369BonusType
    {
        string Type { get; }
    }
}
