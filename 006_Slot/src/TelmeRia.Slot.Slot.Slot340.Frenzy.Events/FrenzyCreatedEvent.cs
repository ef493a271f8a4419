/*
 * Carries one read-only flag, IsRestored, fixed when the event is created.
 */
namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Events
{
    public class FrenzyCreatedEvent
    {
        public bool IsRestored { get; }
        public FrenzyCreatedEvent(bool isRestored)
        {
            IsRestored = isRestored;
        }
    }
}
