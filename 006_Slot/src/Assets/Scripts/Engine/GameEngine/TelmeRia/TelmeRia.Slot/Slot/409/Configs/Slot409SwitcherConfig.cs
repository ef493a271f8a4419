/*
 * Maps game modes to the engine indexes they drive. The constructor fills SlotSwitchers with one
 * entry per mode 0–3, giving each mode its engines and its active and inactive state names.
 * SlotModeEngineIndexes repeats that mapping and adds ids 4 and 5 for the left and right halves of
 * a double respin. GetModeEngineIndexes reads from that dictionary.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.Slot.Slot409.Configs
{
    public class Slot409SwitcherConfig : IDefaultSwitcherConfig, TelmeRia.Slot.MultiEngine.SlotSwitch.ISlotSwitcherModesEngineConfig
    {
        /// <summary>
        /// Engines 4–12 come in groups of three: the respin group 4–6, the double-respin left group
        /// 7–9 and the right group 10–12.
        /// </summary>
        public const int RegularRsEngineIndex1 = 4;
        public const int RegularRsEngineIndex2 = 5;
        public const int RegularRsEngineIndex3 = 6;

        public const int DoubleRsEngineIndex1 = 7;
        public const int DoubleRsEngineIndex2 = 8;
        public const int DoubleRsEngineIndex3 = 9;
        public const int DoubleRsEngineIndex4 = 10;
        public const int DoubleRsEngineIndex5 = 11;
        public const int DoubleRsEngineIndex6 = 12;

        public const int BgEngine = 0;

        /// <summary>
        /// Ids 0–3 equal the RegularSlotMode to DoubleRespinSlotMode properties. Ids 4 and 5 extend
        /// the same key space with the two double-respin halves.
        /// </summary>
        public const int BaseGameMode = 0;
        public const int FreeSpinMode = 1;
        public const int ReSpinMode = 2;
        public const int DoubleReSpinMode = 3;
        public const int DoubleReSpinLeftId = 4;
        public const int DoubleReSpinRightId = 5;

        public int RegularSlotMode => 0;

        public int FreeSpinSlotMode => 1;

        public int RespinSlotMode => 2;

        public int DoubleRespinSlotMode => 3;

        public IList<SlotSwitcherConfig> SlotSwitchers { get; set; }
        /// <summary>
        /// These instance fields hold the same values as the DoubleReSpinLeftId and
        /// DoubleReSpinRightId constants.
        /// </summary>
        public int DoubleReSpinsSlotLeftId = 4;
        public int DoubleReSpinsSlotRightId = 5;

        /// <summary>
        /// Gives each respin engine its position within its group of three. For example, engine 11
        /// is the second of 10–12, so it maps to 1. Engines 0–3 have no entry, so using the indexer
        /// on them throws KeyNotFoundException.
        /// </summary>
        public IDictionary<int, int> LineIndexByEngineIndex = new Dictionary<int, int>
        {
            { 4, 0 },
            { 5, 1 },
            { 6, 2 },
            { 7, 0 },
            { 8, 1 },
            { 9, 2 },
            { 10, 0 },
            { 11, 1 },
            { 12, 2 }
        };

        public Slot409SwitcherConfig()
        {
            SlotSwitchers = new List<SlotSwitcherConfig>
            {
                new SlotSwitcherConfig
                {
                    // new int[1] is a one-element array holding 0, which is the BgEngine index.
                    GameMode = RegularSlotMode,
                    EngineIndexes = new int[1],
                    ActiveState = "default",
                    InactiveState = "hide"
                },
                new SlotSwitcherConfig
                {
                    GameMode = FreeSpinSlotMode,
                    EngineIndexes = new[] { 1, 2, 3 },
                    ActiveState = "default",
                    InactiveState = "hide"
                },
                new SlotSwitcherConfig
                {
                    GameMode = RespinSlotMode,
                    EngineIndexes = new[] { 4, 5, 6 },
                    ActiveState = "show",
                    InactiveState = "hide"
                },
                new SlotSwitcherConfig
                {
                    GameMode = DoubleRespinSlotMode,
                    EngineIndexes = new[] { 7, 8, 9, DoubleRsEngineIndex4, DoubleRsEngineIndex5, DoubleRsEngineIndex6 },
                    ActiveState = "show",
                    InactiveState = "hide"
                }
            };
        }

        /// <summary>
        /// Because this property is expression-bodied, each access builds a new dictionary, so
        /// changes made to a returned instance are lost.
        /// </summary>
        public IDictionary<int, IList<int>> SlotModeEngineIndexes => new Dictionary<int, IList<int>>
        {
            { RegularSlotMode, new List<int> { BgEngine } },
            { FreeSpinSlotMode, new List<int> { 1, 2, 3 } },
            { RespinSlotMode, new List<int> { 4, 5, 6 } },
            { DoubleRespinSlotMode, new List<int> { 7, 8, 9, DoubleRsEngineIndex4, DoubleRsEngineIndex5, DoubleRsEngineIndex6 } },

            { DoubleReSpinLeftId, new List<int> { 7, 8, 9 } },
            { DoubleReSpinRightId, new List<int> { DoubleRsEngineIndex4, DoubleRsEngineIndex5, DoubleRsEngineIndex6 } }
        };

        public IList<int> GetModeEngineIndexes(int mode)
        {
            // A key that is not 0–5 throws KeyNotFoundException. For example, mode 5 returns 10,
            // 11 and 12, while mode 3 returns all six engines 7–12.
            return SlotModeEngineIndexes[mode];
        }
    }
}
