/*
 * A popup that offers a OneSignUp sign-in. It takes its image, layout and buttons from the shared
 * image popup base, and its only job is to turn a button press into a relogin request. Whether
 * dynamic labels are used is read once from the feature checker when the popup is built.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.InApp.Config;
using Monosyne;
using Slots.Common.API.Model.LobbyService.InApp;
using Slots.Common.Authentication.Model;
using Slots.Common.Events;
using Slots.Common.FeatureChecker;
using Slots.Common.Images;
using Slots.Common.Models;
using Slots.Common.RemoteResource.Assets;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UserInterface.Popups.InApp
{
    public class ConnectToOneSignUpInAppPopup : ImageInAppPopup<ReloginEvent>
    {
        public ConnectToOneSignUpInAppPopup(
            Game game,
            UserMessage message,
            WebImageLoader webImageLoader,
            bool fullScreen,
            ScreenManager screenManager,
            IUiControlFactory uiControlFactory,
            IRemoteAssetsCommander remoteAssetsCommander,
            IFeaturesChecker featuresChecker,
            IInAppMultiCtaConfigProvider multiCtaProvider)
            : base(game,
                message,
                webImageLoader,
                fullScreen,
                screenManager,
                multiCtaProvider,
                uiControlFactory,
                remoteAssetsCommander,
                featuresChecker.IsEnabled(FeatureType.DynamicLabels))
        {
        }

        /// <inheritdoc />
        protected override ReloginEvent GetResult(int ctaIndex)
        {
            // Any call-to-action index of zero or above returns a relogin event with the OneSignUp
            // credential type, whichever button was pressed; a negative index returns null.
            return ctaIndex >= 0 ? new ReloginEvent(CredentialType.OneSignUp) : null;
        }
    }
}
