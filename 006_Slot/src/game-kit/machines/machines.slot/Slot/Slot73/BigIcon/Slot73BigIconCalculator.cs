/*
 * Works out whether the current spin's visible reels form a big icon. This is checked only when
 * the spin has win lines. CheckRow reduces each reel's column to one icon id, or to -1 when its
 * non-wild cells differ. CreateBigIconData then looks for at least three adjacent reels sharing an
 * id, with wild reels joining any run. The match becomes one BigIconDto that is as wide as the
 * run, three rows tall and placed at the run's first reel. GetIcons drops the null result, so it
 * yields at most one icon.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.BigIcon;
using TelmeRia.Slot.Components.BigIcon.Calculator;
using Monosyne;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot73.BigIcon
{
    /// <summary>
    /// Class calculate big icons for slot73:
    /// 2 - wildsIcon
    /// should determine for the result if there are three or more icons in a row
    /// </summary>
    public class Slot73BigIconCalculator : IBigIconCalculator
    {
        /// <summary>
        /// Wild cells match any icon, both inside a column and across reels.
        /// </summary>
        private const int WildIconId = 2;
        private readonly IReelsConfig _reelConfig;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot73BigIconCalculator(IReelsConfig reelConfig, IResponseProvider<SpinResponse> responseProvider)
        {
            _reelConfig = reelConfig;
            _responseProvider = responseProvider;
        }

        public IEnumerable<BigIconDto> GetIcons() => GetIconsInternal().Where(i => i != null);

        private IEnumerable<BigIconDto> GetIconsInternal()
        {
            var response = _responseProvider.Current;

            // A spin without win lines yields nothing.
            if (response.WinLines.Count == 0)
            {
                yield break;
            }
            
            var viewReels = _responseProvider.Current.ViewReels;
            var icons = new int[_reelConfig.ReelCount];
            for (var i = 0; i < _reelConfig.ReelCount; i++)
            {
                icons[i] = CheckRow(viewReels, i);
            }

            yield return CreateBigIconData(icons);
        }

        /// <summary>
        /// Leading wilds are skipped, and the first non-wild cell sets the column's id. Every later
        /// cell must be wild or equal to that id, or the column gives -1. A column that is all wild
        /// returns the wild id 2. Examples: [2,5,5] gives 5, [5,2,7] gives -1, and [2,2,2] gives 2.
        /// </summary>
        private int CheckRow(List<List<int>> viewReels, int reelId)
        {
            var nextCell = -1;

            for (var j = 0; j < _reelConfig.LineCount; j++)
            {
                nextCell = viewReels[reelId][j];
                if (nextCell == WildIconId)
                {
                    continue;
                }

                // When the non-wild cell is the column's last cell, it decides the result on its
                // own.
                j++;
                if (j == _reelConfig.LineCount)
                {
                    return nextCell;
                }

                for (var i = j; i < _reelConfig.LineCount; i++)
                {
                    // Moves the outer index to the end, so the outer loop finishes after this
                    // single pass.
                    j = i;
                    if (viewReels[reelId][i] != WildIconId && nextCell != viewReels[reelId][i])
                    {
                        return -1;
                    }
                }
            }

            return nextCell;
        }
        
        private BigIconDto CreateBigIconData(int[] iconId)
        {
            var start = 0;
            var width = 1;
            var current = -1;
            for (var i = 0; i < iconId.Length;)
            {
                current = iconId[i];
                start = i;
                i++;

                // Reels with an id below 1, such as mixed columns at -1, never start a run.
                if (current < 1)
                {
                    continue;
                }

                for (var j = i; j < iconId.Length; j++)
                {
                    // A run that starts on a wild reel takes the first real icon after it as its
                    // id.
                    if (current == WildIconId && iconId[j] > 1)
                    {
                        current = iconId[j];
                    }

                    if (iconId[j] == WildIconId || iconId[j] == current)
                    {
                        width++;
                    }
                    else
                    {
                        // A mismatch ends the run. A run of three or more with an id above 1 is
                        // returned straight away. Otherwise width resets, and the outer loop
                        // resumes at the mismatched reel. Example: [-1,2,5,5,7] gives id 5, width
                        // 3, start 1.
                        if (width >= 3 && current > 1)
                        {
                            var data = CreateBigIconData(current, width, start);
                            return data;
                        }

                        width = 1;
                        break;
                    }

                    // Moves the outer index past every reel this run has taken in.
                    i = j + 1;
                }
            }

            // Reports a run that reached the last reel, since no mismatch triggered the early
            // return for it.
            return width >= 3 && current > 1 ? CreateBigIconData(current, width, start) : null;
        }

        private BigIconDto CreateBigIconData(int currentIcon, int width, int start)
        {
            return new BigIconDto
            {
                Id = currentIcon,
                Size = new Size(width, 3),
                Position = new Point(start, 0),
                Type = "BigIcon"
            };
        }

        /// <summary>
        /// Each call runs the whole scan again on the current response.
        /// </summary>
        public bool IsBigIcons() => GetIcons().Any();
    }
}
