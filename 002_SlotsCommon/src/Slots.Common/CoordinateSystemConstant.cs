/*
 * Fixed width and height of 1136 by 640, exposed as compile-time integer constants.
 */
using Slots.Common.Config;

namespace Slots.Common
{
    public class CoordinateSystemConstant
    {
        public const int Width = 1136;
        public const int Height = 640;
    }
}
