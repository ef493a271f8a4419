/*
 * Blanks reel icons, setting them to id 0, while remembering each original id by its "P_col_row"
 * position string, so the icons can be put back later. ResetAndShowHiden writes the saved ids back
 * and forgets them. ResetAndStayHiden only forgets them, which leaves the cells blank.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using Monosyne;
using Monosyne.Maths;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Icons
{
    public class Slot369HideIconsController
    {
        readonly IReelEngine _reelEngine;
        /// <summary>
        /// Maps a position string to the icon id that was at that cell before it was blanked.
        /// </summary>
        Dictionary<string, int> _hidenIcons;

        public Slot369HideIconsController(IReelEngine reelEngine)
        {
            _reelEngine = reelEngine;
            _hidenIcons = new Dictionary<string, int>();
        }

        /// <summary>
        /// Builds "P_i_j" for every reel i and line j, and hides each one. Any cell that is already
        /// recorded makes Dictionary.Add throw, so clear first with one of the Reset methods.
        /// </summary>
        public void HideAllIcons()
        {
            for(int i = 0; i < _reelEngine.ReelConfig.ReelCount; i++)
            {
                for(int j = 0; j < _reelEngine.ReelConfig.LineCount; j++)
                {
                    HideIconOnPosition($"P_{i}_{j}");
                }
            }
        }

        public void HideIconOnPosition(string position)
        {
            var pos = ConvertToVector(position);
            var i = _reelEngine.GetStopedIconIndex((int)pos.X,(int)pos.Y);
            _hidenIcons.Add(position, i);
            _reelEngine.ForceSetIconId((int)pos.X, (int)pos.Y, 0);
        }

        /// <summary>
        /// Reads the icon at the given cell. If its id is 14 that same cell is blanked, otherwise
        /// the cell one row below is blanked. The saved id is keyed by the given position, so a
        /// restore writes it back to that position.
        /// </summary>
        public void HideWindMillIcons(string position)
        {
            var pos = ConvertToVector(position);
            var i = _reelEngine.GetStopedIconIndex((int)pos.X, (int)pos.Y);
            int plus = i == 14 ? 0 : 1;
            _hidenIcons.Add(position, i);
            _reelEngine.ForceSetIconId((int)pos.X, (int)pos.Y + plus, 0);
        }

        /// <summary>
        /// Restores every recorded cell to its saved id, then clears the record so the same
        /// positions can be hidden again.
        /// </summary>
        public void ResetAndShowHiden()
        {
            foreach(var hide in _hidenIcons)
            {
                var pos = ConvertToVector(hide.Key);
                _reelEngine.ForceSetIconId((int)pos.X, (int)pos.Y, hide.Value);
            }

            _hidenIcons.Clear();
        }

        public void ResetAndStayHiden()
        {
            _hidenIcons.Clear();
        }

        /// <summary>
        /// Unlike the frame processor, this parses grid indices without scaling: "P_2_1" gives (2,
        /// 1).
        /// </summary>
        private Vector2D ConvertToVector(string point)
        {
            var parts = point.Split(new[] { '_' }, 3);
            var i = int.Parse(parts[1]);
            var j = int.Parse(parts[2]);
            return new Vector2D(i, j);
        }
    }
}
