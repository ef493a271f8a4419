// Stand-in for the reel engine's (ReelsEngine) long icon enumerator: a long icon (one that covers several cells of a
// reel) that comes up while a reel spins goes on for as many cells as its length, so the reel shows it whole; the
// cells the reel stops on show the win tapes as given.
using System.Collections.Generic;
using System.Linq;

namespace ReelsEngine
{
    public class LongIconEnumerator : DefaultIconEnumerator
    {
        private readonly Dictionary<int, int> _lengths;
        private readonly int[] _currentIcons;
        private readonly int[] _cellsLeft;

        public LongIconEnumerator(int reelCount, int lineCount, IList<IconDescr> longIcons) : base(reelCount, lineCount)
        {
            _lengths = (longIcons ?? new List<IconDescr>()).GroupBy(icon => icon.IconIndex)
                .ToDictionary(group => group.Key, group => group.Max(icon => icon.Length));
            _currentIcons = new int[reelCount];
            _cellsLeft = new int[reelCount];
        }

        public override int GetNext(int reelIndex, uint enumerationIndex)
        {
            var mapped = mappedWinIndex[reelIndex];
            if (mapped != null && System.Array.IndexOf(mapped, enumerationIndex) >= 0)
            {
                _cellsLeft[reelIndex] = 0;
                return base.GetNext(reelIndex, enumerationIndex);
            }

            if (_cellsLeft[reelIndex] > 0)
            {
                _cellsLeft[reelIndex]--;
                return _currentIcons[reelIndex];
            }

            var icon = base.GetNext(reelIndex, enumerationIndex);
            if (_lengths.TryGetValue(icon, out var length) && length > 1)
            {
                _currentIcons[reelIndex] = icon;
                _cellsLeft[reelIndex] = length - 1;
            }

            return icon;
        }
    }
}
