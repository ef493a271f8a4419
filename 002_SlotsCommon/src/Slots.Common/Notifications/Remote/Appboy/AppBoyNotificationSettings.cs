/*
 * Binds the generic push settings to the appboy dynamic config keys, so the SDK key and sender id
 * are read from those entries at construction.
 */
using Slots.Common.Config;
using Slots.Common.DeviceInfo;

namespace Slots.Common.Notifications.Remote.Appboy
{
  public class AppBoyNotificationSettings : PushNotificationSettings
  {
    public AppBoyNotificationSettings(UserSettings userSettings, IDynamicConfig dynamicConfig)
      : base(userSettings, dynamicConfig, "other:appboy_sdk_key", "other:appboy_sender_id")
    {
    }
  }
}
