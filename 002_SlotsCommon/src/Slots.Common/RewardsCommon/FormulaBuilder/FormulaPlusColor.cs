/*
 * Colour choices for the plus sign in a reward formula; Black, value 0, is the builders' default.
 */
namespace Slots.Common.RewardsCommon.FormulaBuilder
{
    public enum FormulaPlusColor
    {
        Black,
        White,
        ExtraWhite,
        Yellow,
    }
}
