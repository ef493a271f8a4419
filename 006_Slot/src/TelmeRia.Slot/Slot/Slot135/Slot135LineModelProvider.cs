/*
 * Builds the default line model for game 135, but first moves some points of one reel bound line
 * down by two symbol heights. The symbol size comes from the constructor, and the reel bounds
 * sheet is changed in place before the model receives it.
 */
using Monosyne;
using Monosyne.Polyline;
using Monosyne.Scene.V3;
using TelmeRia.Core.Lines;
using TelmeRia.Slot.Common.LineModel;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot135
{
    /// <summary>
    /// LineModelProvider для игры 135
    /// </summary>
    internal class Slot135LineModelProvider : DefaultLineModelProvider
    {
        /// <summary>
        /// Serves both as the index of the adjusted line in the reel bounds sheet and as the number
        /// of symbol heights to shift.
        /// </summary>
        private const int ReelBoundShift = 2;

        private readonly Vector2D _symbolSize;

        /// <summary>
        /// Only these point indexes of that line are moved; all other points keep their positions.
        /// </summary>
        private static readonly int[] TopPointsIndexes = { 0, 3, 4 };

        public Slot135LineModelProvider(Vector2D symbolSize)
        {
            _symbolSize = symbolSize;
        }

        protected override ILineModel CreateModel(PolylineSheet lines, PolylineSheet symbolBounds,
            PolylineSheet reelBounds,
            int lineWidth)
        {
            return new DefaultLineModel(lines, symbolBounds, CorrectReelBound(reelBounds), lineWidth);
        }

        private PolylineSheet CorrectReelBound(PolylineSheet reelBounds)
        {
            var topBound = reelBounds.Lines[ReelBoundShift];
            foreach (var index in TopPointsIndexes)
            {
                // Example: with a symbol height of 100, each listed point's Y grows by 200 while X
                // stays the same.
                topBound.Points[index].Point = new Vector2D(topBound.Points[index].Point.X,
                    topBound.Points[index].Point.Y + ReelBoundShift * _symbolSize.Y);
            }

            return reelBounds;
        }
    }
}
