/*
 * Draws a given number of distinct random ids from a consecutive range that starts at a given id,
 * redrawing whenever an id is already taken.
 */
using System;
using System.Collections.Generic;

namespace TelmeRia.Slot.Components.ProgressPanel.IconsFinders
{
    public class RandomIconsRangeHelper
    {
        private readonly int _startIconId;
        private readonly int _maxIconId;
        private readonly int _iconsCount;
        private readonly Random _random = new Random();


        public RandomIconsRangeHelper(int startIconId, int iconsCount)
        {
            _startIconId = startIconId;
            _iconsCount = iconsCount;
            // This is the exclusive upper bound for Random.Next: a start of 0 with 15 icons gives
            // ids 0 to 14.
            _maxIconId = _startIconId + iconsCount;
        }

        /// <summary>
        /// Get list with random icons ids. If count greater than available icons, return empty list
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public IList<int> GetRandomIcons(int count)
        {
            IList<int> result = new List<int>();
            // A count of zero or less also returns an empty list, since the loop never runs.
            if (count <= _iconsCount)
            {
                while (result.Count < count)
                {
                    int iconId = _random.Next(_startIconId, _maxIconId);

                    // Duplicates are redrawn, so a count close to the range size can take many
                    // draws.
                    if (!result.Contains(iconId))
                    {
                        result.Add(iconId);
                    }
                }
            }
            return result;
        }
    }
}
