/*
 * Lists the more-info kinds. Every member except Unknown is paired with a camelCase string through
 * the Value attribute.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.Model.BenefitIcons
{
    public enum MoreInfoType
    {
        Unknown,
        [Value("goldenWheel")] GoldenWheel,
        [Value("legacyBonus")] LegacyBonus,
        [Value("luckyScratch")] LuckyScratch
    }
}
