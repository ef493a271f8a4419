/*
 * Keeps the player's latest pick as a reel-position key, rewriting each incoming item id into
 * "P_reel_row" form when it is updated.
 */
using System;

namespace TelmeRia.Slot.Slot.Slot377.Providers.PickBonus
{
    public class Slot377UserCurrentPickProvider : ISlot377UserCurrentPickProvider
    {
        /// <summary>
        /// Null until the first UpdateUserCurrentPick call; each update overwrites it.
        /// </summary>
        private string _currentPick;
        public string GetUserCurrentPick()
        {
            return _currentPick;
        }

        public void UpdateUserCurrentPick(string pickItemId)
        {
            _currentPick = ConvertToReelPosition(pickItemId);
        }

        /// <summary>
        /// Parses the second and third underscore-separated segments as integers, so "item_02_1"
        /// becomes "P_2_1". An id with fewer than three segments throws IndexOutOfRangeException,
        /// and a non-numeric segment throws FormatException.
        /// </summary>
        private string ConvertToReelPosition(string id)
        {
            var parts = id.Split('_');

            var reel = Int32.Parse(parts[1]);
            var row = Int32.Parse(parts[2]);

            return $"P_{reel}_{row}";
        }
    }
}
