/*
 * Two complementary icon filters split the reels at a reel count. The left filter keeps reels
 * below it and the right keeps reels at or above it, so with a count of 5, reel 4 passes left and
 * reel 5 passes right.
 */
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot214.Progress
{
    internal class LeftIconFilter : IIconFilter
    {
        private readonly int _reelCount;

        public LeftIconFilter(int reelCount)
        {
            _reelCount = reelCount;
        }

        public bool Check(IconIndex icon)
        {
            return icon.Reel < _reelCount;
        }
    }

    internal class RightIconFilter : IIconFilter
    {
        private readonly int _reelCount;

        public RightIconFilter(int reelCount)
        {
            _reelCount = reelCount;
        }

        public bool Check(IconIndex icon)
        {
            return icon.Reel >= _reelCount;
        }
    }
}
