/*
 * Declares an empty class with no members, data or behaviour.
 */
namespace TelmeRia.Slot.Slot.Slot283
{
    public class Slot283BonusScreenLoadedEvent
    {
    }
}
