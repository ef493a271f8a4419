/*
 * Video content for an in-app popup that never offers a replay: both the replay hook and the
 * end-of-stream handler call HandleClose from VideoContent, so the popup closes when the video
 * finishes.
 */
using ZALVETIA.Common.Model.VideoStreaming;
using ZALVETIA.Common.UI.UserInterface.Popups.VideoPlayer;

using Monosyne;
using Monosyne.Scene.V3;

using Slots.Common.DeviceInfo;

namespace ZALVETIA.Common.UI.UserInterface.Popups.InApp
{
    public class DepositBoxVideoStreamingInAppContent : VideoContent
    {
        public DepositBoxVideoStreamingInAppContent(AbstractNode rootNode, Game game, IWebLoader webLoader, UserSettings userSettings, IVideoViewFactory videoViewFactory)
            : base(rootNode, game, webLoader, userSettings, videoViewFactory) { }

        protected override void ShowReplay()
        {
            HandleClose();
        }

        protected void StreamEnded()
        {
            HandleClose();
        }
    }
}
