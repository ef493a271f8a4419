/*
 * Screen aspect ratios, each tagged with a Value string equal to its name without "Ratio" and with
 * X in lower case, so Ratio19_35X9 maps to "19_35x9".
 */
namespace Slots.Common.Screen
{
    using Monosyne.Ext;

    public enum AspectType
    {
        [Value("4x3")]
        Ratio4X3,

        [Value("3x2")]
        Ratio3X2,

        [Value("5x3")]
        Ratio5X3,

        [Value("16x9")]
        Ratio16X9,

        [Value("18x9")]
        Ratio18X9,

        [Value("19_35x9")]
        Ratio19_35X9,

        [Value("20_5x9")]
        Ratio20_5X9
    }
}
