/*
 * Push notification settings in which the SDK key and sender id are read once from dynamic config
 * at construction, using the key names a subclass passes in, while IsEnabled reads and writes the
 * user's stored NotificationsEnabled flag directly.
 */
using Slots.Common.Config;
using Slots.Common.DeviceInfo;

namespace Slots.Common.Notifications.Remote
{
  public class PushNotificationSettings : IPushNotificationSettings
  {
    private readonly UserSettings _userSettings;

    public string ApiSdkKey { get; protected set; }

    public string SenderId { get; protected set; }

    /// <summary>
    /// No local copy is kept, so a change made elsewhere to UserSettings shows up here at once.
    /// </summary>
    public bool IsEnabled
    {
      get => this._userSettings.NotificationsEnabled;
      set => this._userSettings.NotificationsEnabled = value;
    }

    public PushNotificationSettings(
      UserSettings userSettings,
      IDynamicConfig dynamicConfig,
      string dynConfigKey,
      string senderIdKey)
    {
      this._userSettings = userSettings;
      this.ApiSdkKey = dynamicConfig.GetValueSafe<string>(dynConfigKey);
      this.SenderId = dynamicConfig.GetValueSafe<string>(senderIdKey);
    }
  }
}
