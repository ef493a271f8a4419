/*
 * Whether something needs to be shown, each state tagged with an uppercase string through the
 * Value attribute.
 */
using Slots.Common.Helpers;

namespace Slots.Common.Plugin.Model
{
    public enum RateStatus
    {
        [Value("DONT_NEED_TO_SHOW")]
        DontNeedToShow = 0,

        [Value("NEED_TO_SHOW")]
        NeedToShow = 1,

        [Value("UNDEFINED")]
        Undefined = 2
    }
}
