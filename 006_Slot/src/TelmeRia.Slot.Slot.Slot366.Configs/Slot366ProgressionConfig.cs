/*
 * Settings for the chest progression: which icons feed which chest, the state played as an icon
 * flies, and timing and naming values for the fly and the wild substitution. Chests 0, 1 and 2
 * take disjoint blocks of fourteen icon ids each. Only FlyDuration and the three id lists have
 * setters; the other values are fixed at construction.
 */
using TelmeRia.Slot.SlotCommon.Slot237;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot366.Configs
{
    public class Slot366ProgressionConfig : ISlot366ProgressionConfig, ISlot237ChestConfig
    {
        /// <summary>
        /// A composite format string with one placeholder; formatting it with 1 gives
        /// "item_1_fly_holder".
        /// </summary>
        public string ChestHolderFormat { get; } = "item_{0}_fly_holder";

        /// <summary>
        /// Chest 0 takes 48 to 61, chest 1 takes 62 to 75 and chest 2 takes 34 to 47, so an icon id
        /// belongs to at most one chest.
        /// </summary>
        public Dictionary<int, List<int>> IconsToChestMapping { get; }
            = new Dictionary<int, List<int>>
              {
                  {
                      0,
                      new List<int>
                      {48, 49, 50, 51, 52, 53, 54, 55, 56, 57, 58, 59, 60, 61}
                  },
                  {
                      1,
                      new List<int>
                      {62, 63, 64, 65, 66, 67, 68, 69, 70, 71, 72, 73, 74, 75}
                  },
                  {
                      2,
                      new List<int>
                      {34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 46, 47}
                  },
              };

        /// <summary>
        /// Keys match the chest ids above, so chest 2 plays "showBlue".
        /// </summary>
        public Dictionary<int, string> IconsToFlyStateMapping { get; } = new Dictionary<int, string>
                                                                  {
                                                                      {0, "showRed"},
                                                                      {1, "showGreen"},
                                                                      {2, "showBlue"},
                                                                  };

        public int FlyDuration { get; set; } = 500;

        public IList<int> ChestProgressiveIds { get; set; } = new List<int>
                                                          {
                                                              0, 1, 2
                                                          };
        
        /// <summary>
        /// Both wild lists hold 71, 72 and 73, which fall inside chest 1's icon block.
        /// </summary>
        public IList<int> ChestWildIds { get; set; } = new List<int>
                                                       {
                                                           71, 72, 73
                                                       };
        
        public IList<int> ChestWildSubstituteIds { get; set; } = new List<int>
                                                      {
                                                          71, 72, 73
                                                      };

        public string SoundHolderName { get; } = "wild_sound";
        
        public string IconAnimationName { get; } = "anticipation";
        
        public int DelayBeforeFly { get; } = 500;
        
        public int DelayBeforeSubstitute { get; } = 200;
    }
}
