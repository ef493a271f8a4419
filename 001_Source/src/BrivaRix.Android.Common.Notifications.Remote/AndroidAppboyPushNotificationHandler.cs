namespace BrivaRix.Android.Common.Notifications.Remote
{
    // The app's factory for Appboy (Braze) push notifications, handed to Appboy by the application.
    public class AndroidAppboyPushNotificationHandler
    {
    }
}
