/*
 * Results of the reconnect popup: close or reconnect.
 */
namespace ZALVETIA.Common.UserInterface.Popups
{
    public enum ReconnectPopupResult
    {
        Close,
        Reconnect
    }
}
