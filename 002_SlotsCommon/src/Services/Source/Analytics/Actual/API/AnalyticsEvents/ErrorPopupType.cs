/*
 * Names the kinds of error popup. RestartApp is 0, and the rest count up to NoInternet at 2.
 */
namespace Slots.Common.Analytics.EventStreaming
{
    public enum ErrorPopupType
    {
        RestartApp = 0,
        Reconnect,
        NoInternet
    }
}
