// Stand-in for Google Play services' advertising id client (Xamarin.GooglePlayServices.Ads.Identifier):
// the device here has opted out of ad tracking, as Android reports it: an all-zero id with tracking limited.
using Android.Content;

namespace Android.Gms.Ads.Identifier
{
    public static partial class AdvertisingIdClient
    {
        public static Info GetAdvertisingIdInfo(Context context) => new Info("00000000-0000-0000-0000-000000000000", true);

        public partial class Info : Java.Lang.Object
        {
            public Info(string id, bool isLimitAdTrackingEnabled) { Id = id; IsLimitAdTrackingEnabled = isLimitAdTrackingEnabled; }
            public string Id { get; }
            public bool IsLimitAdTrackingEnabled { get; }
        }
    }
}
