/*
 * Holds two standalone key names and eight parameter keys for session tracking; the parameter keys
 * are also collected in KeysList.
 */
using System.Collections.Generic;

namespace Slots.Common.Analytics.SessionTracking {
    public class Keys
    {
        public const string SessionTrackingKey = "SessionTracking";
        public const string CouponTokenKey = "coupon_token";

        public const string ChKey = "ch";
        public const string SrcKey = "src";
        public const string CmpKey = "cmp";
        public const string AfpKey = "afp";
        public const string CrtKey = "crt";

        public const string P1Key = "p1";
        public const string P2Key = "p2";
        public const string P3Key = "p3";

        /// <summary>
        /// Holds the eight parameter keys in declaration order, leaving out SessionTrackingKey and
        /// CouponTokenKey.
        /// </summary>
        public static readonly List<string> KeysList = new List<string>
        {
            ChKey
            , SrcKey
            , CmpKey
            , AfpKey
            , CrtKey
            , P1Key
            , P2Key
            , P3Key
        };
    }
}
