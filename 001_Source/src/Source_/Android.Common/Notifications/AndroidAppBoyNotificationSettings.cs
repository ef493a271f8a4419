/*
 * Push notification settings for Braze over FCM; the class tells its base which dynamic config
 * keys hold the SDK key and the sender id.
 */
using Slots.Common.Config;
using Slots.Common.DeviceInfo;
using Slots.Common.Notifications.Remote;

namespace BrivaRix.Android.Common.Notifications
{
    public class AndroidAppBoyNotificationSettings : PushNotificationSettings
    {
        public AndroidAppBoyNotificationSettings(UserSettings userSettings, IDynamicConfig dynamicConfig)
            : base(userSettings, dynamicConfig, "other:appboy_sdk_key_fcm", "other:appboy_sender_id")
        {
        }
    }
}
