/*
 * Named screen aspect ratios, each tagged through the Value attribute with a width-by-height
 * string such as 16x9; default(AspectRatio) is Ratio4X3.
 */
using Slots.Common.Helpers;

namespace Slots.Common.Utils
{
    /// <summary>
    /// Screen resolution aspect ratio.
    /// </summary>
    public enum AspectRatio
    {
        // http://en.wikipedia.org/wiki/List_of_common_resolutions

        [Value("4x3")]
        Ratio4X3 = 0,

        [Value("3x2")]
        Ratio3X2 = 1,

        [Value("5x3")]
        Ratio5X3 = 2,

        [Value("16x9")]
        Ratio16X9 = 3,
    }
}
