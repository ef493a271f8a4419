/*
 * Maps slot modes to the reel engine indexes they drive, and names the two sides of the double
 * respin layout. Engine index 0 holds the regular reels, 1 to 3 the regular respins and 4 their
 * bonus reel. Engines 5 to 7 and 8 are the left double slot and its bonus reel; 9 to 11 and 12 are
 * the right ones. The constructor fills every lookup table once from the mode fields as they stand
 * then, so changing a public mode field later leaves the tables unchanged.
 */
using System.Collections.Generic;
using TelmeRia.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.Slot.Slot356.Configs
{
    public class Slot356SlotSwitcherConfig : ISlotSwitcherEngineConfig
    {
        public const string Left = "left";
        public const string Right = "right";
        
        public int RegularSlotMode = 0;
        public int FreeSpinsSlotMode = 6;
        public int RegularReSpinsSlotMode = 1;
        public int DoubleReSpinsSlotMode = 2;
        public int RegularReSpinsBonusReelId = 3;
        public int DoubleReSpinsSlotLeftId = 4;
        public int DoubleReSpinsSlotRightId = 5;
        public IList<int> DoubleSlotRsModeIds = new List<int>() { 1, 3 };

        /// <summary>
        /// Keys are mode ids and bonus reel ids. DoubleReSpinsSlotMode lists both sides' engines
        /// (5, 6, 7, 9, 10, 11), while DoubleReSpinsSlotLeftId and DoubleReSpinsSlotRightId list
        /// one side each.
        /// </summary>
        public IDictionary<int, IList<int>> SlotModeEngineIndexes { get; }

        /// <summary>
        /// Key 0 gives ("left", 4) and key 1 gives ("right", 5).
        /// </summary>
        public IDictionary<int, (string, int)> SlotTagById;
        public IDictionary<string, int> SlotIdByTag { get; }
        public IDictionary<int, string> SlotTagByMode { get; }
        
        /// <summary>
        /// These constants fix the bonus reel ids at compile time, and the instance fields further
        /// down copy them.
        /// </summary>
        public const int DoubleReSpinsBonusReelLeftIdConst = 8;
        public const int DoubleReSpinsBonusReelRightIdConst = 12;
        public IDictionary<string, int> BonusReelIdByTag { get; }

        
        public const int DoubleLeftRsEngineIndex1 = 5;
        public const int DoubleLeftRsEngineIndex2 = 6;
        public const int DoubleLeftRsEngineIndex3 = 7;
        public const int DoubleRightRsEngineIndex1 = 9;
        public const int DoubleRightRsEngineIndex2 = 10;
        public const int DoubleRightRsEngineIndex3 = 11;
        /// <summary>
        /// This has the same value as Slot356DoubleRsReelConfig.LeftSlotReelCountWithoutBonusReel.
        /// </summary>
        public const int ReelsCountWithoutBonusReel = 4;
        
        public int DoubleReSpinsBonusReelLeftId = DoubleReSpinsBonusReelLeftIdConst;
        public int DoubleReSpinsBonusReelRightId = DoubleReSpinsBonusReelRightIdConst;
        public IDictionary<int, int> LineIndexByEngineIndex { get; }

        public Slot356SlotSwitcherConfig()
        {
            // Field initializers have already run, so the keys are 0, 1, 3, 2, 8, 12, 4 and 5.
            // They must all be distinct, or the collection initializer throws ArgumentException.
            // FreeSpinsSlotMode 6 gets no entry.
            SlotModeEngineIndexes = new Dictionary<int, IList<int>>
            {
                {RegularSlotMode, new List<int> {0}},
                {RegularReSpinsSlotMode, new List<int> {1, 2, 3}},
                {RegularReSpinsBonusReelId, new List<int> {4}},
                {DoubleReSpinsSlotMode, new List<int> {5, 6, 7, 9, DoubleRightRsEngineIndex2, DoubleRightRsEngineIndex3}},
                {DoubleReSpinsBonusReelLeftId, new List<int> {DoubleReSpinsBonusReelLeftIdConst}},
                {DoubleReSpinsBonusReelRightId, new List<int> {DoubleReSpinsBonusReelRightIdConst}},
                {DoubleReSpinsSlotLeftId, new List<int> {5, 6, 7}},
                {DoubleReSpinsSlotRightId, new List<int> {9, DoubleRightRsEngineIndex2, DoubleRightRsEngineIndex3}},
            };
            
            LineIndexByEngineIndex = new Dictionary<int, int>
            {
                {DoubleLeftRsEngineIndex1, 0},
                {DoubleLeftRsEngineIndex2, 1},
                {DoubleLeftRsEngineIndex3, 2},
                {DoubleRightRsEngineIndex1, 0},
                {DoubleRightRsEngineIndex2, 1},
                {DoubleRightRsEngineIndex3, 2},
            };
            
            SlotTagById = new Dictionary<int, (string, int)>
            {
                {0, (Left, DoubleReSpinsSlotLeftId)},
                {1, (Right, DoubleReSpinsSlotRightId)}
            };

            SlotIdByTag = new Dictionary<string, int>
            {
                {Left, DoubleReSpinsSlotLeftId},
                {Right, DoubleReSpinsSlotRightId}
            };

            SlotTagByMode = new Dictionary<int, string>
            {
                {DoubleReSpinsSlotLeftId, Left},
                {DoubleReSpinsSlotRightId, Right},
            };
            
            BonusReelIdByTag = new Dictionary<string, int>
            {
                {Left, DoubleReSpinsBonusReelLeftIdConst},
                {Right, DoubleReSpinsBonusReelRightIdConst},
            };
        }

        /// <summary>
        /// This is a plain dictionary indexer, so a mode without an entry, such as
        /// FreeSpinsSlotMode, throws KeyNotFoundException. The caller gets the stored list itself.
        /// </summary>
        public IList<int> GetModeEngineIndexes(int mode)
        {
            return SlotModeEngineIndexes[mode];
        }
    }
}
