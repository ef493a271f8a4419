/*
 * Declares empty nested marker classes for bonus start, bonus end and free-spin start.
 */
namespace TelmeRia.Slot.Slot.Slot377.Events
{
    public class Slot377Events
    {
        public class BonusStart
        {
        }

        public class BonusEnd
        {
        }

        public class StartFreeSpins
        {
        }
    }
}
