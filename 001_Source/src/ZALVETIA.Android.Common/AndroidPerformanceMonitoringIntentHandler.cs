using Android.Content;

using Slots.Common.DeviceInfo;

namespace ZALVETIA.Android.Common
{
    /// <summary>
    /// Turns performance monitoring on or off from the launching intent (an automation run starts the app with
    /// the extra "performance_monitoring") and keeps the choice in the settings for the next starts.
    /// </summary>
    public class AndroidPerformanceMonitoringIntentHandler
    {
        public const string IntentExtraKey = "performance_monitoring";
        public const string SettingsKey = "PerformanceMonitoringEnabled";

        private readonly IKeyValueStorage _settings;

        public AndroidPerformanceMonitoringIntentHandler(IKeyValueStorage settings)
        {
            _settings = settings;
            IsEnabled = settings?.Get(SettingsKey, false) ?? false;
        }

        public bool IsEnabled { get; private set; }

        public void HandleIntent(Intent intent)
        {
            if (intent == null || !intent.HasExtra(IntentExtraKey))
                return;

            IsEnabled = intent.GetBooleanExtra(IntentExtraKey, false);
            _settings?.Put(SettingsKey, IsEnabled);
        }
    }
}
