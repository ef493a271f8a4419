/*
 * Has no members; the event type alone signals a frenzy expiry.
 */
namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Events
{
    public class FrenzyExpiredEvent
    {
    }
}
