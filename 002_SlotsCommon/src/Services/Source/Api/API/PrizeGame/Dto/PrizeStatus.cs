/*
 * Names prize statuses with Value strings. Not_Available is 0, so it is also the default.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.PrizeGame
{
    public enum PrizeStatus
    {
        [Value("NOT_AVAILABLE")]
        Not_Available,
        [Value("ACTIVE")]
        Active,
        [Value("PICKED")]
        Picked,
        [Value("COLLECTED")]
        Collected
    }
}
