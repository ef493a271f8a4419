/*
 * Holds the session's tracking parameters, keyed by the names in Keys.KeysList. Initial values
 * come from application settings under a "SessionTracking_" prefix, and later values come from
 * deep link or push data. RemoveParameters blanks them. The dictionary is public and is read and
 * written directly by the session tracking service.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext;
using Slots.Common.Settings;

namespace Slots.Common.Analytics.SessionTracking
{
    public class SessionTrackingParameters
    {
        public readonly Dictionary<string, string> ParametersDictionary = new Dictionary<string, string>();
        public bool IsCoupon { get; set; }

        public bool IsAnyKeyListParams => ParametersDictionary.Any(p => !string.IsNullOrEmpty(p.Value));

        public SessionTrackingParameters(ApplicationSettingsProvider provider)
        {
            // Keys.KeysList must hold no duplicates, because Dictionary.Add throws on a repeated
            // key. Every listed key is present afterwards, even when the setting value is null.
            foreach (var key in Keys.KeysList)
            {
                ParametersDictionary.Add(key, provider.GetProperty<string>(AddPrefix(key)));
            }
        }

        public void SetParameters(Dictionary<string, string> dict)
        {
            // IsCoupon is recomputed on each call, so data without a coupon_token key clears a
            // flag that an earlier call set.
            IsCoupon = dict.Keys.Any(k => k == "coupon_token");

            foreach (var key in Keys.KeysList)
            {
                // Only non-empty incoming values overwrite existing ones. Keys whose looked-up
                // value is null or empty keep their previous value.
                if (!string.IsNullOrEmpty(dict.GetWithDefault(key)))
                {
                    ParametersDictionary[key] = dict.GetWithDefault(key);
                }
            }
        }

        public void RemoveParameters()
        {
            if (!ParametersDictionary.Keys.Any())
            {
                return;
            }

            foreach (var key in Keys.KeysList)
            {
                // Keys are set to null rather than removed, so later indexer reads of these keys
                // still succeed.
                ParametersDictionary[key] = null;
            }
        }

        private string AddPrefix(string key)
        {
            // Example: the key "src" becomes "SessionTracking_src".
            return $"{"SessionTracking"}_{key}";
        }
    }

    public class DeeplinkInfo
    {
        public string Link { get; set; }
        public string LinkType { get; set; }
        public string Channel { get; set; }
        public string Src { get; set; }
        public string Campaign { get; set; }
        public string Affiliate { get; set; }
        public string CreativeString { get; set; }
        public string Param1 { get; set; }
        public string Param2 { get; set; }
        public string Param3 { get; set; }
    }
}
