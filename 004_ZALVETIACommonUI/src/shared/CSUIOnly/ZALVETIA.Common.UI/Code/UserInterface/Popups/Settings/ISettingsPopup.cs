/*
 * Settings popup contract. Each optional setting has a Show method that takes its current on/off
 * value and a matching Hide method. Toggles for notifications, sounds and lobby beta report back
 * through bool events. Connect, sign-out and delete-account buttons are shown or hidden the same
 * way.
 */
using System;

namespace ZALVETIA.Common.UI.UserInterface.Popups.Settings
{
  public interface ISettingsPopup
  {
    event Action<bool> NotificationsSwitched;

    /// <summary>
    /// Write-only, like UserId below: both can be set but not read back through this interface.
    /// </summary>
    bool ShowTitle { set; }

    event Action<bool> SoundsSwitched;

    event Action<bool> LobbyBetaSwitched;

    long UserId { set; }

    void ShowSoundsOption(bool isActive);

    void HideSoundsOption();

    void ShowNotificationsOption(bool isActive);

    void HideNotificationsOption();

    void ShowBetaOption(bool isActive);

    void HideBetaOption();

    void ShowKeepScreenOption(bool isActive);

    void HideKeepScreenOption();

    void ShowPersonalAdsOption(bool isActive);

    void HidePersonalAdsOption();

    event Action FreeUpStorageInfoClicked;

    void ShowFreeUpStorageOption();

    void HideFreeUpStorageOption();

    event Action CopyUserIdClicked;

    void ShowFacebookConnectButton();

    /// <summary>
    /// showActiveState defaults to true, so calling this or the other Hide...ConnectButton methods
    /// with no argument passes true.
    /// </summary>
    void HideFacebookConnectButton(bool showActiveState = true);

    /// <summary>
    /// bonusValue defaults to 0 when omitted.
    /// </summary>
    void ShowOneConnectButton(long bonusValue = 0);

    void HideOneConnectButton(bool showActiveState = true);

    void ShowAppleConnectButton();

    void HideAppleConnectButton(bool showActiveState = true);

    void ShowGoogleConnectButton();

    void HideGoogleConnectButton(bool showActiveState = true);

    void ShowSignOutButton();

    void HideSignOutButton();

    void ShowDeleteAccountButton();

    event Action OnDeleteAccount;
  }
}
