/*
 * Contract that builds a string version code from an integer package version code and an app
 * version.
 */
namespace BrivaRix.Android.Common
{
    public interface IAndroidVersionCodeBuilder
    {
        string GetVersionCode(int packageVersionCode, string appVersion);
    }
}
