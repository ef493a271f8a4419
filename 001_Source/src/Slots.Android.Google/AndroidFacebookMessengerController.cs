using Android.Content;

using Slots.Common;
using Slots.Common.Config;

namespace Slots.Android.Google
{
    /// <summary>
    /// Opens the game's page in Facebook Messenger (its m.me link, which Android opens in the Messenger app, or in
    /// the browser without it); the page is the dynamic config's.
    /// </summary>
    public class AndroidFacebookMessengerController : IFacebookMessengerController
    {
        public const string FacebookPageIdKey = "other:facebook_page_id";
        private const string MessengerLink = "https://m.me/";

        private readonly Context _context;
        private readonly DynamicConfig _dynamicConfig;

        public AndroidFacebookMessengerController(Context context, DynamicConfig dynamicConfig)
        {
            _context = context;
            _dynamicConfig = dynamicConfig;
        }

        public void OpenMessenger()
        {
            var pageId = _dynamicConfig.GetValueSafe<string>(FacebookPageIdKey);

            var intent = new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(MessengerLink + pageId));
            intent.AddFlags(ActivityFlags.NewTask);

            _context.StartActivity(intent);
        }
    }
}
