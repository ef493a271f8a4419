/*
 * Holds eight optional tracking strings for a session, with a precomputed flag for whether all of
 * them are null or empty. It also provides a dictionary lookup helper that falls back to a default
 * value.
 */
using System.Collections.Generic;

namespace Slots.Common.Analytics.SessionTracking
{
    public class SessionTrackingInfo
    {
        public readonly string Ch;
        public readonly string Src;
        public readonly string Cmp;
        public readonly string Afp;
        public readonly string Crt;
        public readonly string P1;
        public readonly string P2;
        public readonly string P3;

        /// <summary>
        /// Set once in each constructor from the readonly fields, so it stays correct for the
        /// object's lifetime. The private constructor leaves every field null, which makes it true.
        /// </summary>
        public readonly bool IsAllEmpty;
        private SessionTrackingInfo() { IsAllEmpty = CheckIsAllEmpty(); }

        public SessionTrackingInfo(string ch, string src, string cmp, string afp, string crt, string p1, string p2, string p3)
        {
            Ch = ch;
            Src = src;
            Cmp = cmp;
            Afp = afp;
            Crt = crt;
            P1 = p1;
            P2 = p2;
            P3 = p3;

            IsAllEmpty = CheckIsAllEmpty();
        }

        private bool CheckIsAllEmpty()
        {
            return string.IsNullOrEmpty(Ch) &&
                   string.IsNullOrEmpty(Src) &&
                   string.IsNullOrEmpty(Cmp) &&
                   string.IsNullOrEmpty(Afp) &&
                   string.IsNullOrEmpty(Crt) &&
                   string.IsNullOrEmpty(P1)  &&
                   string.IsNullOrEmpty(P2)  &&
                   string.IsNullOrEmpty(P3);
        }

        /// <summary>
        /// Shared instance with every field null and IsAllEmpty true.
        /// </summary>
        public static readonly SessionTrackingInfo Empty = new SessionTrackingInfo();
    }

    public static class TypeExtensions
    {
        /// <summary>
        /// Returns the stored value whenever the key is present, even if that value is null or
        /// default; only a missing key yields defVal.
        /// </summary>
        public static TValue GetWithDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defVal = default(TValue))
        {
            TValue value;
            if (dictionary.TryGetValue(key, out value))
            {
                return value;
            }
            return defVal;
        }
    }
}
