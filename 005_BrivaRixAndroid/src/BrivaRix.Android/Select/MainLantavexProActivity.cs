/*
 * Launcher activity of the Select build, locked to landscape, that picks the Select bootstrappers
 * by overriding the two factory methods of MainActivity. Android starts it from the launcher, from
 * VIEW intents for http or https links on apps.facebook.com whose path begins with /lantavex, and
 * from any link with the brivarix scheme.
 */
using ZALVETIA.Android.Select;
using Android.App;
using Android.Content.PM;
using ZALVETIA.Common.Bootstrapper;

namespace BrivaRix.Android.Select
{
    /// <summary>
    /// SingleTop hands a link opened while this activity is on top to the running instance instead
    /// of stacking a new one, and the listed configuration changes do not recreate it.
    /// </summary>
    [Activity(
        Label = "BrivaRix Select"
        , Theme = "@style/Theme.Splash"
        , MainLauncher = true
        , Name = "com.playtika.select.lantavexcasino.BrivaRix"
        , LaunchMode = LaunchMode.SingleTop
        , ScreenOrientation = ScreenOrientation.Landscape
        , ConfigurationChanges = ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize
    )]
    [IntentFilter(new[] { "android.intent.action.VIEW" },
        Categories = new[] { "android.intent.category.BROWSABLE", "android.intent.category.DEFAULT" }, DataHost = "apps.facebook.com", DataScheme = "http", DataPathPrefix = "/lantavex")]
    [IntentFilter(new[] { "android.intent.action.VIEW" },
        Categories = new[] { "android.intent.category.BROWSABLE", "android.intent.category.DEFAULT" }, DataHost = "apps.facebook.com", DataScheme = "https", DataPathPrefix = "/lantavex")]
    [IntentFilter(new[] { "android.intent.action.VIEW" },
          Categories = new[] { "android.intent.category.BROWSABLE", "android.intent.category.DEFAULT" }, DataScheme = "brivarix")]
    public class MainLantavexProActivity : MainActivity
    {
        protected override AndroidBootstrapper CreateBootstrapper()
        {
            // SelectBootstrapper and SelectPaymentsModule cast this early bootstrapper to
            // SelectEarlyBootstrapper, so it must be the one made below.
            return new SelectBootstrapper(this, _earlyBootstrapper);
        }
        protected override EarlyBootstrapper CreateEarlyBootstrapper()
        {
            return new SelectEarlyBootstrapper(this);
        }
    }
}
