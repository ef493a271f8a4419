/*
 * Names the tailored ads consent statuses. Unknown is 0, so it is the default, and each member is
 * paired with a Value string.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.TailoredAds
{
    public enum TailoredAdsStatus
    {
        [Value("UNKNOWN")] Unknown = 0,
        [Value("ACCEPTED")] Accepted = 1,
        [Value("REJECTED")] Rejected = 2,
        [Value("NOT_INIT")] NotInit = 3,
        [Value("RESETTING")] Resetting = 4,
        [Value("INAPPLICABLE")] Inapplicable = 5
    }
}
