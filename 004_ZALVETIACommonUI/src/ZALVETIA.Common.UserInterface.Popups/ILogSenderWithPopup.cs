using System.Threading.Tasks;
using Slots.Common;

namespace ZALVETIA.Common.UserInterface.Popups
{
    /// <summary>
    /// Sends the game's logs to support and tells the player in a popup whether they were sent.
    /// </summary>
    public interface ILogSenderWithPopup : ILogSender
    {
        Task SendLogsWithPopupAsync();
    }
}
