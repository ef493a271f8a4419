/*
 * Represents one way point, the reels it serves and a count of items sent through it. It builds a
 * path of grid points that steps through those reels with a circular iterator, one point per row
 * from the top row down to the target row.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot236.FlyingWild
{
    public class Slot236WayPointController
    {
        public readonly AbstractNode WayPoint;
        public readonly IList<int> ReelIndexes;
        
        private readonly CircularIterator<int> _reeIterator;
        public int ItemsCount { get; private set; }

        public Slot236WayPointController(AbstractNode wayPoint,IList<int> reelIndexes)
        {
            WayPoint = wayPoint;
            ReelIndexes = reelIndexes;
            _reeIterator = new CircularIterator<int>(ReelIndexes, -1);
        }

        public bool ContainsReel(int reelIndex) 
            => ReelIndexes.Contains(reelIndex);

        public void PutItem() => ItemsCount++;

        public void Reset() => ItemsCount = 0;

        public IList<Point> CalculatePath(IconIndex position)
        {
            var path = new List<Point>();
            // The iterator is shared by every call, so it is rewound first to keep each path
            // independent of earlier ones.
            _reeIterator.Reset();

            var locatorReelIndex = ReelIndexes.IndexOf(position.Reel);
            // The offset is 0 when the target's position in the reel list and its row have the
            // same parity, and 1 otherwise. For the list [2, 3], reel 3 at row 2 is at position 1,
            // which is odd against an even row, so there is one extra step.
            var startReelIndex = CalculateStartReelIndex(locatorReelIndex, position.Line);
            for (var i = 0; i < startReelIndex; i++)
            {
                _reeIterator.MoveNext();
            }
            
            for (var line = 0; line <= position.Line; line++)
            {
                _reeIterator.MoveNext();
                var reel = _reeIterator.Current;
                path.Add(new Point(reel, line));
            }

            return path;
        }

        private int CalculateStartReelIndex(int reelIndex, int lineIndex)
            => IsOdd(reelIndex) == IsOdd(lineIndex) ? 0 : 1;

        private bool IsOdd(int value) => value % 2 != 0;
    }
}
