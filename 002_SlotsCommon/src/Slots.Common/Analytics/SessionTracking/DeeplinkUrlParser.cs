/*
 * Reads one query parameter from a deep link URL and returns an empty string when the URL is null
 * or empty.
 */
using Core.Http;
using XLog;

namespace Slots.Common.Analytics.SessionTracking {
    public class DeeplinkUrlParser
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        public string TryGetParameterByName(string url, string paramName)
        {
            var res = string.Empty;
            
            if (string.IsNullOrEmpty(url))
            {
                return res;
            }
            
            var urlParameters = UriUtil.ParseQueryString(url);
            
            // The out argument always overwrites res, so a missing key returns whatever
            // TryGetValue assigns, not the empty string, after an error is logged.
            if (!urlParameters.TryGetValue(paramName, out res))
            {
                Log.Error($"Can't get {paramName} key from url: {url}");
            }

            return res;
        }
    }
}
