/*
 * Gives a non-generic name to the image in-app popup whose result type is Unit, for popups that
 * return no data. Every argument is passed on unchanged to the generic base. alwaysAcceptAction
 * defaults to false.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.InApp.Config;
using Monosyne;
using Slots.Common.API.Model.LobbyService.InApp;
using Slots.Common.Models;
using Slots.Common.RemoteResource.Assets;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UserInterface.Popups.InApp
{
    public class ImageInAppPopup : ImageInAppPopup<Unit>
    {
        public ImageInAppPopup(
            Game game, UserMessage message, WebImageLoader webImageLoader, bool fullScreen, ScreenManager screenManager
            , IInAppMultiCtaConfigProvider multiCtaProvider, IUiControlFactory uiControlFactory
            , IRemoteAssetsCommander remoteAssetsCommander, bool dynamicLabelsAvailable
            , bool alwaysAcceptAction = false
        ) : base(game, message, webImageLoader, fullScreen, screenManager, multiCtaProvider, uiControlFactory, remoteAssetsCommander, dynamicLabelsAvailable, alwaysAcceptAction)
        {
        }
    }
}
