using Android.Content;
using Com.Appboy;

namespace ZALVETIA.Android.Common.Notifications.Remote
{
    // Firebase Cloud Messaging of the app: registered once by the application; the push token it gets goes to Appboy (Braze).
    public class FirebaseCloudMessaging
    {
        public static FirebaseCloudMessaging Instance { get; } = new FirebaseCloudMessaging();

        public Context Context { get; private set; }
        public string Token { get; private set; }

        public void Register(Context context)
        {
            Context = context;
            if (Token != null)
                Appboy.RegisterAppboyPushMessages(Token);
        }

        public void OnNewToken(string token)
        {
            Token = token;
            if (Context != null)
                Appboy.RegisterAppboyPushMessages(token);
        }
    }
}
