using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UserInterface.Popups
{
    /// <summary>
    /// Tells the player the connection is lost; closes with the player's choice: reconnect or close.
    /// </summary>
    public interface IReconnectPopup : IPopupV3<ReconnectPopupResult>
    {
    }
}
