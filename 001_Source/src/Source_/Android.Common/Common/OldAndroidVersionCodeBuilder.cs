/*
 * Produces the version code text as the package version code in decimal, e.g. 57 becomes "57".
 */
namespace BrivaRix.Android.Common
{
    public class OldAndroidVersionCodeBuilder : IAndroidVersionCodeBuilder
    {
        public string GetVersionCode(int packageVersionCode, string appVersion)
        {
            return packageVersionCode.ToString();
        }
    }
}
