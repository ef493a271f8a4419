/*
 * Builds random fake reels for each re-spin mode once, at construction. For each of the modes 1 to
 * 7 it takes a strip of 30 empty icons plus that mode's icons and makes ten independently shuffled
 * copies of it. It then applies Transpose and stores the result in ReSpinsFakeReels under the mode
 * number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.FakeReels.Respins;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot390.Config
{
    public class Slot390RespinsFakeReelsConfig : IRespinsFakeReelsConfig
    {
        private const int RespinsModes = 7;
        private const int ReelsCount = 10;
        private const int EmptySpacesCount = 30;
        /// <summary>
        /// A fixed id used here in place of IconsConfig.EmptyIconId.
        /// </summary>
        private const int EmptyIconId = 46;
        
        private readonly Slot390IconsConfig _iconsConfig;
        public Dictionary<int, List<List<int>>> ReSpinsFakeReels { get; set; } 
        public Slot390RespinsFakeReelsConfig(Slot390IconsConfig iconsConfig)
        {
            _iconsConfig = iconsConfig;
            ReSpinsFakeReels = SetupFakeReels();
        }

        private Dictionary<int, List<List<int>>> SetupFakeReels()
        {
            // Range(1, 7) yields keys 1 through 7, the same ids as the re-spin modes in
            // Slot390ReSpinsConfig.
            return Enumerable
                .Range(1, RespinsModes)
                .ToDictionary(i => i, i => GetShuffledReelsForMode(i).Transpose());
        }

        private List<List<int>> GetShuffledReelsForMode(int i)
        {
            // For example, a mode with 4 configured icons gives a 34-entry strip, so it builds ten
            // 34-entry lists before Transpose.
            var emptyReel = Enumerable.Repeat(EmptyIconId, EmptySpacesCount);
            var modeIcons = GetModeSpecificIcons(i);
            var fakeReelsIcons = emptyReel.Concat(modeIcons).ToList();
            return Enumerable
                .Repeat(0, ReelsCount)
                .Select(index =>
                {
                    // The shared list is shuffled in place, and ToList then copies it, so each
                    // reel keeps its own order. Without the copy, all ten entries would be the
                    // same list object. Each shuffle starts from the order left by the previous
                    // one.
                    fakeReelsIcons.Shuffle();
                    return fakeReelsIcons.ToList();
                }).ToList();
        }

        private List<int> GetModeSpecificIcons(int i)
        {
            var modeIcons = new List<int>();
            // A mode missing from IconsByRespinMode gives an empty list, so its reels hold only
            // empty icons.
            if (_iconsConfig.IconsByRespinMode.TryGetValue(i, out var icons))
            {
                modeIcons.AddRange(icons);
            }
            return modeIcons;
        }
    }
}
