/*
 * Produces the version code text as the package version code in decimal, e.g. 1234 becomes "1234".
 */
namespace BrivaRix.Android.Common
{
    public class AndroidVersionCodeBuilder : IAndroidVersionCodeBuilder
    {
        public string GetVersionCode(int packageVersionCode, string appVersion)
        {
            return packageVersionCode.ToString();
        }
    }
}
