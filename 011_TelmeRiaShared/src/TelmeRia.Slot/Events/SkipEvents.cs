/*
 * Data-less messages for the skip control being enabled, disabled or triggered.
 */
namespace TelmeRia.Slot.Events
{
    namespace SkipEvents
    {
        public class Enabled
        { }

        public class Disabled
        { }

        public class Triggered
        { }
    }
}
