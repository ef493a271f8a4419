/*
 * Empty nested marker types, where the type alone names each popup's opened or closed event.
 */
namespace TelmeRia.Shared.Popups.FreeSpins.Events
{
    public class StartFreeSpinsPopupEvents
    {
        public class Opened { }
        public class Closed { }
    }

    public class EndFreeSpinsPopupEvents
    {
        public class Opened { }
        public class Closed { }
    }
}
