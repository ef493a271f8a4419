namespace TelmeRia.Shared.Slot.SlotCommon
{
    /// <summary>
    /// An icon to put on a stopped reel in place of the one there: its cell (reel, line), the icon put there, and the
    /// cell's position counted line by line (line * reel count + reel).
    /// </summary>
    public class ReplaceableIcon
    {
        public int ReelId { get; }

        public int LineId { get; }

        public int IconId { get; }

        public int Position { get; }

        public ReplaceableIcon(int reelId, int lineId, int iconId, int reelCount)
        {
            ReelId = reelId;
            LineId = lineId;
            IconId = iconId;
            Position = lineId * reelCount + reelId;
        }
    }

    /// <summary>Creates the <see cref="ReplaceableIcon"/>s of a slot with this many reels.</summary>
    public class ReplaceableIconFactory
    {
        private readonly int _reelCount;

        public ReplaceableIconFactory(int reelCount)
        {
            _reelCount = reelCount;
        }

        public ReplaceableIcon Create(int reelId, int lineId, int iconId)
        {
            return new ReplaceableIcon(reelId, lineId, iconId, _reelCount);
        }

        /// <summary>The icon at the position (counted line by line) of the reels.</summary>
        public ReplaceableIcon Create(int position, int iconId)
        {
            return Create(position % _reelCount, position / _reelCount, iconId);
        }

        /// <summary>The icon at the cell of the reels.</summary>
        public ReplaceableIcon Create(TelmeRia.Core.BaseGame.IconIndex index, int iconId)
        {
            return Create(index.Reel, index.Line, iconId);
        }
    }
}
