/*
 * Power item status tags; Undefined is 0 and the default, and the integer values rise from
 * Uncollected through Diamond.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.CollectiblesRuleEngine
{
    public enum PowerItemStatusType
    {
        [Value("")]
        Undefined,
        [Value("UNCOLLECTED")]
        Uncollected,
        [Value("SILVER")]
        Silver,
        [Value("GOLD")]
        Gold,
        [Value("DIAMOND")]
        Diamond
    }
}
