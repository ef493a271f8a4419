/*
 * Keeps a set of private identifier constants and exposes just one of them, the Select value,
 * through a static read-only property that callers use.
 */
namespace BrivaRix.Android.Select
{
    public static class SelectHockeyConfig
    {
#pragma warning disable CS0414 // The field 'SelectHockeyConfig.HockeyAppId_CsDev' is assigned but its value is never used
        private const string HockeyAppId_CsDev = "HOCKEYAPP_APP_ID_DEV";

        private const string HockeyAppIdBrivaRixSelect = "HOCKEYAPP_APP_ID_SELECT";

        private const string HockeyAppId_CCMobileAutomationRuns = "HOCKEYAPP_APP_ID_AUTOMATION";
#pragma warning restore CS0414 // The field 'SelectHockeyConfig.HockeyAppId_CsDev' is assigned but its value is never used

        /// <summary>
        /// Each read returns the Select constant; to hand callers a different identifier, point
        /// this expression at one of the other constants.
        /// </summary>
        public static string HockeyAppId => HockeyAppIdBrivaRixSelect;
    }
}
