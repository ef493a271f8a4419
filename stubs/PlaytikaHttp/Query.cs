// Stand-in for the maker's PlaytikaHttp query helpers: builds URL query strings.
using System;
using System.Collections.Generic;
using System.Linq;

namespace PlaytikaHttp.Query
{
    public static class QueryString
    {
        public static string Build(IEnumerable<KeyValuePair<string, string>> parameters)
        {
            return string.Join("&", parameters.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? string.Empty)));
        }

        public static string Append(string url, IEnumerable<KeyValuePair<string, string>> parameters)
        {
            var query = Build(parameters);
            return query.Length == 0 ? url : url + (url.Contains("?") ? "&" : "?") + query;
        }
    }
}
