/*
 * Empty marker classes for the opened and closed moments of the start and end re-spins popups.
 */
namespace TelmeRia.Shared.Popups.ReSpins.Events
{
    public class StartReSpinsPopupEvents
    {
        public class Opened { }
        public class Closed { }
    }

    public class EndReSpinsPopupEvents
    {
        public class Opened { }
        public class Closed { }
    }
}
