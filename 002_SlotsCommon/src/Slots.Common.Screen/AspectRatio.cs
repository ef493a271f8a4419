/*
 * Fixes a closed set of aspect ratios. The constructor is private, so the static instances are the
 * only ones there are, and two of them are equal only when they are the same object. Each pairs
 * its enum type with width divided by height as a float.
 */
using System.Collections.Generic;

namespace Slots.Common.Screen
{
    /// <summary>
    /// An aspect ratio the scenes are made for: its type and its width to height ratio; All lists them from the
    /// narrowest to the widest.
    /// </summary>
    public sealed class AspectRatio
    {
        public static readonly AspectRatio Aspect4X3 = new AspectRatio(AspectType.Ratio4X3, 4f / 3f);
        public static readonly AspectRatio Aspect3X2 = new AspectRatio(AspectType.Ratio3X2, 3f / 2f);
        public static readonly AspectRatio Aspect5X3 = new AspectRatio(AspectType.Ratio5X3, 5f / 3f);
        public static readonly AspectRatio Aspect16X9 = new AspectRatio(AspectType.Ratio16X9, 16f / 9f);
        public static readonly AspectRatio Aspect18X9 = new AspectRatio(AspectType.Ratio18X9, 18f / 9f);
        public static readonly AspectRatio Aspect19_35X9 = new AspectRatio(AspectType.Ratio19_35X9, 19.35f / 9f);
        /// <summary>
        /// 19.35 / 9 is about 2.15 and 20.5 / 9 about 2.28, both wider than 18 / 9 = 2, which keeps
        /// All in order.
        /// </summary>
        public static readonly AspectRatio Aspect20_5X9 = new AspectRatio(AspectType.Ratio20_5X9, 20.5f / 9f);

        /// <summary>
        /// Static initializers run in textual order, so the instances above exist before this array
        /// is built; placed above them, it would hold nulls.
        /// </summary>
        public static readonly IReadOnlyList<AspectRatio> All = new[]
        {
            Aspect4X3, Aspect3X2, Aspect5X3, Aspect16X9, Aspect18X9, Aspect19_35X9, Aspect20_5X9
        };

        private AspectRatio(AspectType type, float ratio)
        {
            Type = type;
            Ratio = ratio;
        }

        public AspectType Type { get; }

        public float Ratio { get; }

        /// <summary>
        /// Prints the enum name, for example Ratio16X9.
        /// </summary>
        public override string ToString() => Type.ToString();
    }
}
