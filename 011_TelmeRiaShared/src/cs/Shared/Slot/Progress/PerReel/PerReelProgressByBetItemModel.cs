/*
 * Bet item that pairs a bet value with an int-to-int map of per-reel progress, stored as passed
 * in.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Models;

namespace TelmeRia.Shared.Slot.Progress.PerReel
{
    public class PerReelProgressByBetItemModel : BetItemModel
    {
        public Dictionary<int, int> Items { get; }

        public PerReelProgressByBetItemModel(double betValue, Dictionary<int, int> items) : base(betValue)
        {
            Items = items;
        }
    }
}
