/*
 * Video item state: settable stop, click and current flags, plus a read-only video URL and user
 * message.
 */
using Slots.Common.API.Model.LobbyService.InApp;

namespace ZALVETIA.Common.UI.Model.VipCenter
{
    public interface IVipCenterVideoItemModel
    {
        bool IsStopped { get; set; }
        bool IsVideoClicked { get; set; }
        VideoUrl VideoUrl { get; }
        bool IsCurrentVideo { get; set; }
        UserMessage UserMessage { get; }
    }
}
