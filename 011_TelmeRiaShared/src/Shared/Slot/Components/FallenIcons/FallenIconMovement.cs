/*
 * Immutable record of one icon moving from a source cell to a target cell, with X as the reel and
 * Y as the line.
 */
using TelmeRia.Core.BaseGame;
using Monosyne;

namespace TelmeRia.Shared.Slot.Components.FallenIcons
{
    public struct FallenIconMovement
    {
        public readonly Point Source;
        public readonly Point Target;
        public readonly int IconId;

        public FallenIconMovement(int iconId, Point source, Point target)
        {
            this.IconId = iconId;
            this.Source = source;
            this.Target = target;
        }

        /// <summary>
        /// Converts to an index at the source cell, not the target, and carries the moved icon id.
        /// </summary>
        public IconIndex ToIconIndex()
        {
            return new IconIndex(Source.X, Source.Y, IconId, true);
        }
    }
}
