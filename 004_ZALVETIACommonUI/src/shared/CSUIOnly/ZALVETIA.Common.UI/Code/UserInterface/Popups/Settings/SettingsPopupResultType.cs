/*
 * Close is 0 and the default outcome.
 */
namespace ZALVETIA.Common.UI.UserInterface.Popups.Settings
{
  public enum SettingsPopupResultType
  {
    Close,
    ConnectToFacebook,
    ConnectToOne,
    ConnectToApple,
    ConnectToGoogle,
    Logout
  }
}
