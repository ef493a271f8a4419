/*
 * Formula text colours, each tagged with a Value string equal to its own member name.
 */
namespace Slots.Common.RewardsCommon.FormulaBuilder
{
    using Monosyne.Ext;

    public enum FormulaTextColors
    {
        [Value("White")]
        White,
        [Value("Yellow")]
        Yellow
    }
}
