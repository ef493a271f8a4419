/*
 * Video variant of the in-app item; the URL comes from the message data, and playback flags are
 * set by callers.
 */
using Slots.Common.API.Model.LobbyService.InApp;

namespace ZALVETIA.Common.UI.Model.VipCenter
{
    public class VipCenterVideoInAppItemModel: VipCenterInAppItemModel, IVipCenterVideoItemModel
    {
        public bool IsVideoClicked { get; set; }

        public bool IsStopped { get; set; }

        /// <summary>
        /// Read from the message data on each access rather than stored.
        /// </summary>
        public VideoUrl VideoUrl => UserMessage.Data.VideoUrl;

        public bool IsCurrentVideo { get; set; }

        public VipCenterVideoInAppItemModel(int id, UserMessage userMessage, bool isEliteUser) : base(id, userMessage, isEliteUser)
        {
        }
    }
}
