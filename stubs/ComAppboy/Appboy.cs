// Stand-in for the Appboy (Braze) push SDK binding: plain - no pushes arrive here; it keeps the
// notification factory and the settings the game gives it.
using System.Collections.Generic;

namespace Com.Appboy
{
    public static class Appboy
    {
        // The game's factory for push notifications (an IBrazeNotificationFactory on a device).
        public static object CustomBrazeNotificationFactory { get; set; }

        public static string RegisteredPushToken { get; private set; }
        public static IDictionary<string, string> CustomUserAttributes { get; } = new Dictionary<string, string>();

        public static void RegisterAppboyPushMessages(string token) => RegisteredPushToken = token;
    }
}
