/*
 * Builds random fake reel strips for the seven respin modes. For each mode one pool of icons is
 * assembled and shuffled five times, one copy per reel, and the five reels then go through
 * Transpose into the stored table keyed 1 to 7. Because the property initializer calls
 * SetupFakeReels, every new instance gets a fresh random shuffle.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.FakeReels.Respins;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot366.Configs
{
    public class Slot366RespinsFakeReelsConfig : IRespinsFakeReelsConfig
    {
        /// <summary>
        /// Mode membership decides the extra icons: modes 4 and 7 are in both lists and get both
        /// extras, while mode 3 is in neither and gets only empty and regular icons.
        /// </summary>
        private static List<int> GreenRespinsModes = new List<int> {2, 4, 6, 7};
        private static List<int> BlueRespinsModes = new List<int> {1, 4, 5, 7};
        
        private const int RespinsModes = 7;
        private const int ReelsCount = 5;
        private const int EmptySpacesCount = 30;
        /// <summary>
        /// Kept apart from the icon config, so changing EmptyRespinIcon or cash icon 18 there
        /// leaves these values unchanged.
        /// </summary>
        private const int EmptyIconId = 13;
        private const int GreenIconId = 18;
        public Dictionary<int, List<List<int>>> ReSpinsFakeReels { get; set; } = SetupFakeReels();

        private static Dictionary<int, List<List<int>>> SetupFakeReels()
        {
            return Enumerable.Range(1, RespinsModes)
                             .ToDictionary(i => i, i => GetShuffledReelsForMode(i).Transpose());
        }

        private static List<List<int>> GetShuffledReelsForMode(int i)
        {
            var emptyIcons = Enumerable.Repeat(EmptyIconId, EmptySpacesCount);
            var modeSpecificIcons = GetModeSpecificIcons(i);

            var regularIcons = new Range(21, 33).ToList();

            var fakeReelsIcons = emptyIcons.Concat(regularIcons)
                                           .Concat(modeSpecificIcons)
                                           .ToList();

            return Enumerable.Repeat(0, ReelsCount)
                             .Select(index =>
                                     {
                                         fakeReelsIcons.Shuffle();
                                         // The copy freezes this reel before the shared pool is
                                         // shuffled again for the next one.
                                         return fakeReelsIcons.ToList();
                                     })
                             .ToList();
        }

        private static List<int> GetModeSpecificIcons(int i)
        {
            var modeSpecificIcons = new List<int>();

            if (GreenRespinsModes.Contains(i))
                modeSpecificIcons.AddRange(Enumerable.Repeat(GreenIconId, ReelsCount));
            if (BlueRespinsModes.Contains(i))
                modeSpecificIcons.AddRange(new Range(34, 47).ToList());

            return modeSpecificIcons;
        }
    }
}
