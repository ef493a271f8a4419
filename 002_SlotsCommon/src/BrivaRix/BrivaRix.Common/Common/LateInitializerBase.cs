/*
 * Performs work deferred until after startup. Initialize starts deep-link handling and the ad
 * tracker, which may be absent, and Refresh reloads the social profile.
 */
using System.Runtime.CompilerServices;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.DeepLinks;
using Slots.Common.DeviceInfo;
using Slots.Common.GoogleAdWords;
using XLog;

namespace Slots.Common
{
    public class LateInitializerBase : ILateInitializer
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(LateInitializerBase));
        private readonly ISocialService _socialService;
        private readonly UserSettings _userSettings;
        private readonly IGoogleAdWords _googleAdWords;
        private readonly IDeepLinkController _deeplinkController;

        public LateInitializerBase(ISocialService socialService, UserSettings userSettings, IGoogleAdWords googleAdWords, IDeepLinkController deeplinkController)
        {
            _socialService = socialService;
            _userSettings = userSettings;
            _googleAdWords = googleAdWords;
            _deeplinkController = deeplinkController;
        }

        public void Initialize()
        {
            // The deep-link controller is required; only the ad tracker is null-checked.
            _deeplinkController.Start();
            _googleAdWords?.Initialize();
        }

        /// <summary>
        /// This is async void, so the caller cannot await it or see its failures; every exception
        /// is caught and logged here instead.
        /// </summary>
        public async void Refresh()
        {
            try
            {
                // Only refreshes when a social profile is already stored; the fetched profile then
                // replaces it wholesale.
                if (_userSettings.SocialNetworkUserInfo != null)
                {
                    _userSettings.SocialNetworkUserInfo = await _socialService.GetMe();
                }
            }
            catch (System.Exception e)
            {
                Log.Warn("Error occured during LateInitializer refreshing data", e);
            }
        }
    }
}
