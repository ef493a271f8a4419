/*
 * Follows the same pattern as the other configuration class, with its own separate identifier
 * strings, and gives callers only the Select one through the property.
 */
namespace BrivaRix.Android.Select
{
    public static class SelectNativeCrashesHockeyConfig
    {
#pragma warning disable CS0414 // The field 'SelectNativeCrashesHockeyConfig.HockeyAppId_CsDev' is assigned but its value is never used
        private const string HockeyAppId_CsDev = "HOCKEYAPP_NATIVE_APP_ID_DEV";

        private const string HockeyAppIdBrivaRixSelect = "HOCKEYAPP_NATIVE_APP_ID_SELECT";

        private const string HockeyAppId_CCMobileAutomationRuns = "HOCKEYAPP_NATIVE_APP_ID_AUTOMATION";
#pragma warning restore CS0414 // The field 'SelectNativeCrashesHockeyConfig.HockeyAppId_CsDev' is assigned but its value is never used

        /// <summary>
        /// The constants are private, so callers reach an identifier only through this property,
        /// and because it returns a const its value is fixed at compile time.
        /// </summary>
        public static string HockeyAppId => HockeyAppIdBrivaRixSelect;
    }
}
