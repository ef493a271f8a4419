/*
 * Holds the custom-field key name used for a custom notification background.
 */
namespace BrivaRix.Android.Common.Notifications
{
    internal class AppboyCustomFieldConstants
    {
        public const string AppboyCustomNotificationBackground = "ab_sbg";
    }
}
