namespace TelmeRia.Slot.Events
{
    public class SkipEvents
    {
        public class Enabled
        { }

        public class Disabled
        { }

        public class Triggered
        { }
    }
}
