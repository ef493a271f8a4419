/*
 * Turns a stored referral string into key/value pairs read from the text after its first dot. A
 * null string or one with no dot gives an empty array.
 */
using System;
using System.Linq;

namespace Slots.Common.AdExchange
{
    public class AdXHelper
    {
        public static System.Collections.Generic.KeyValuePair<string, string>[] ParseReferralUrl(string referralUrl)
        {
            if (referralUrl == null)
            {
                return new System.Collections.Generic.KeyValuePair<string, string>[0];
            }
            // Only segment 1 is used, so for "a.x=1.y=2" the pairs come from "x=1" alone and "y=2"
            // is dropped.
            var urlParts = referralUrl.Split('.');
            if (urlParts.Length <= 1)
            {
                return new System.Collections.Generic.KeyValuePair<string, string>[0];
            }

            // For "a.ch=x&p1=&b" only (ch, x) survives: a piece with an empty value or without
            // exactly one '=' is dropped.
            return urlParts[1].Split('&')
                .Select(p => p.Split('='))
                .Where(kv => kv.Length == 2 && !string.IsNullOrEmpty(kv[0]) && !string.IsNullOrEmpty(kv[1]))
                .Select(kv => new System.Collections.Generic.KeyValuePair<string, string>(kv[0], kv[1])).ToArray();
        }
    }
}
