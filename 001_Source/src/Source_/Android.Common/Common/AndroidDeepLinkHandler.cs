/*
 * Turns Android intents into deep links for the shared handler. An intent that arrives before the
 * game is initialized is recorded as LastLink and kept, and OnGameInitialized replays it. After
 * that, each intent is checked first as a push link and then as a Facebook or browser link, and
 * each match is passed to HandleLink.
 */
using Android.Content;

using ZALVETIA.Common.DeepLinks;

using Slots.Common.DeepLinks;
using Slots.Common.DeviceInfo;
using Slots.Common.Events;
using Slots.Common.Utils;


namespace BrivaRix.Android.Common
{
    public class AndroidDeepLinkHandler: DeepLinkHandler
    {
        private const string FbPackageName = "com.facebook.application";
        private bool _gameInitialized;
        /// <summary>
        /// Only the latest intent received before initialization is kept, because each new one
        /// overwrites the earlier one.
        /// </summary>
        private Intent _intent;

        public AndroidDeepLinkHandler(IKeyValueStorage userSettings) : base(userSettings)
        { }

        public void OnGameInitialized()
        {
            // Set before the replay, so the replayed HandleIntent takes the handling branch
            // instead of storing the intent again.
            _gameInitialized = true;
            if(_intent!=null)
            {
                HandleIntent(_intent);
                _intent = null;

            }
        }
        
        public void HandleIntent(Intent intent)
        {
            if(intent == null)
                return;

            if (!_gameInitialized)
            {
                // Records the link with the default source until the game can act on it.
                LastLink = new DeepLinkData(intent.DataString, default(DeepLinkSources), GetLinkType());
                _intent = intent;
            }
            else
            {
                HandleAppboy(intent);
                HandleFacebook(intent);
            }
        }

        private void HandleFacebook(Intent intent)
        {
            if(!string.IsNullOrEmpty(intent.DataString) && intent.Action != null)
            {
                var linkType = GetLinkType();
                // In-app Facebook links are recognized by an action that starts with
                // FbPackageName. External links are recognized by a VIEW action with the BROWSABLE
                // category.
                bool isFbInApp = intent.Action.StartsWith(FbPackageName);
                bool isExUrl = intent.Action == Intent.ActionView && intent.HasCategory(Intent.CategoryBrowsable);

                if (isFbInApp || isExUrl)
                    HandleLink(new DeepLinkData(intent.DataString, DeepLinkSources.DeepLink, linkType));
            }
        }

        private void HandleAppboy(Intent intent)
        {
            string uri = string.Empty;
            var linkType = GetLinkType();

            // Data containing the app's own URI scheme wins over a uri extra; with neither, uri
            // stays empty and nothing is handled.
            if(!string.IsNullOrEmpty(intent.DataString) && intent.DataString.Contains("brivarix://"))
            {
                uri = intent.DataString;
            }
            else if(intent.Extras != null && intent.Extras.ContainsKey("uri"))
            {
                uri = intent.Extras.GetString("uri");
            }

            if(!string.IsNullOrEmpty(uri))
                HandleLink(new DeepLinkData(uri, DeepLinkSources.Push, linkType));
        }
    }
}
