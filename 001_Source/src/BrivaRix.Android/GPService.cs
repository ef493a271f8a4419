using System;
using System.Threading.Tasks;

using Android.Content;
using Android.Gms.Ads.Identifier;

using XLog;

namespace BrivaRix.Android
{
    /// <summary>
    /// Google Play services: the advertising id and whether the user limits ad tracking. The id is read once,
    /// off the main thread (Play services refuse it there); until it is known, tracking counts as limited.
    /// </summary>
    public class GPService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(GPService));

        private volatile bool _isLimitAdTrackingEnabled = true;
        private Task _initialization;

        public static GPService Instance { get; } = new GPService();

        public string AdvertisingId { get; private set; }

        public Task Initialize(Context context)
        {
            return _initialization ?? (_initialization = Task.Run(() =>
            {
                try
                {
                    var info = AdvertisingIdClient.GetAdvertisingIdInfo(context);
                    AdvertisingId = info.Id;
                    _isLimitAdTrackingEnabled = info.IsLimitAdTrackingEnabled;
                }
                catch (Exception e)
                {
                    Log.Warn("Advertising id is not available.", e);
                }
            }));
        }

        public bool IsLimitAdTrackingEnabled() => _isLimitAdTrackingEnabled;
    }
}
