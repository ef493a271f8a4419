using System;
using System.Collections.Generic;

namespace Core.Http
{
    /// <summary>Reads the query of a link (a deep link, a notification's link) as its parameters, and escapes values for one.</summary>
    public static class UriUtil
    {
        /// <summary>
        /// The parameters of the link's query (the part after '?', up to a '#'; a string without '?' that is no URI
        /// is taken as the query itself), unescaped; a key without a value maps to an empty string, and of a repeated
        /// key the last value stays.
        /// </summary>
        public static Dictionary<string, string> ParseQueryString(string uri)
        {
            var parameters = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(uri))
                return parameters;

            var query = uri;
            var queryStart = query.IndexOf('?');
            if (queryStart >= 0)
                query = query.Substring(queryStart + 1);
            else if (query.Contains("://"))
                return parameters;
            var fragmentStart = query.IndexOf('#');
            if (fragmentStart >= 0)
                query = query.Substring(0, fragmentStart);

            foreach (var pair in query.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var separator = pair.IndexOf('=');
                var key = separator >= 0 ? pair.Substring(0, separator) : pair;
                var value = separator >= 0 ? pair.Substring(separator + 1) : string.Empty;
                parameters[Unescape(key)] = Unescape(value);
            }

            return parameters;
        }

        /// <summary>
        /// The value escaped for a URL (a query parameter's value); spaces become '+' when spaceAsPlus, else "%20".
        /// </summary>
        public static string Encode(string value, bool spaceAsPlus)
        {
            if (string.IsNullOrEmpty(value))
                return string.Empty;
            var escaped = Uri.EscapeDataString(value);
            return spaceAsPlus ? escaped.Replace("%20", "+") : escaped;
        }

        private static string Unescape(string value) => Uri.UnescapeDataString(value.Replace('+', ' '));
    }
}
