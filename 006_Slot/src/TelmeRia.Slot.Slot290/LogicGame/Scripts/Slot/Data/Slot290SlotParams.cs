/*
 * Describes the reel layout for a multi-engine slot with one main engine on a 5x8 grid and ten 5x1
 * engines for re-spins. DefineSlotParams and DefineMapReels each add eleven entries: first the
 * main grid, then the ten single-row ones. Every engine's params repeat the same super symbol,
 * scatter and wild settings. Engine 0 gets a custom icon enumerator whose correction step picks a
 * random regular icon id from the config.
 */
using System.Collections.Generic;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.Slot.Slot290.Config.Regular;
using TelmeRia.Slot.Slot.Slot290.Icons;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Ext.Utils;
using Monosyne.Scene.Common;
using ReelsEngine;
using Monosyne;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot290
{
    internal class Slot290SlotParams : MultiEngineSlotParams
    {
        /// <summary>
        /// Read only by CorrectionFunc, which draws from its RegularIconIds list.
        /// </summary>
        private readonly Slot290RegularConfig _config;

        /// <summary>
        /// Size of each re-spin engine. GetSlotParams turns Width 5 into ReelCount and Height 1
        /// into LineCount.
        /// </summary>
        protected Size RespinsViewReelsSize => new Size(5, 1);
        /// <summary>
        /// Main grid size, 5 by 8. It is also the view size passed to every reel mapping, including
        /// the single-row ones.
        /// </summary>
        protected override Size ViewReelsSize => new Size(5, 8);

        /// <summary>
        /// The meaning of the two -1 arguments belongs to the base constructor. The symbol settings
        /// set here on the object itself are built again for each engine in GetSlotParams.
        /// </summary>
        public Slot290SlotParams(Slot290RegularConfig config) : base(-1, -1)
        {
            _config = config;
            SuperSymbols = CreateSuperSymbols();
            ScatterIcons = new List<IconDescr> { new IconDescr(1, 1) };
            WildIcons = new List<IconDescr> { new IconDescr(2, 1) };
            ResourceConvention = new MultiEngineResourceNameConvention();
        }

        public override GameOrientation InitialSlotOrientation => GameOrientation.VERTICAL;

        protected override void DefineSlotParams()
        {
            // The first entry is the main 5x8 engine, and each of the ten that follow uses the 5x1
            // re-spin size.
            Params.Add(GetSlotParams(ViewReelsSize));
            Params.Add(GetSlotParams(RespinsViewReelsSize));
            Params.Add(GetSlotParams(RespinsViewReelsSize));
            Params.Add(GetSlotParams(RespinsViewReelsSize));
            Params.Add(GetSlotParams(RespinsViewReelsSize));
            Params.Add(GetSlotParams(RespinsViewReelsSize));
            Params.Add(GetSlotParams(RespinsViewReelsSize));
            Params.Add(GetSlotParams(RespinsViewReelsSize));
            Params.Add(GetSlotParams(RespinsViewReelsSize));
            Params.Add(GetSlotParams(RespinsViewReelsSize));
            Params.Add(GetSlotParams(RespinsViewReelsSize));
        }

        protected override void DefineMapReels()
        {
            // The main mapping covers the whole 5x8 rectangle with win-line mapping (1, 80) and
            // carries the re-spin inactivity detector.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 8), ViewReelsSize,
                new WinLinesMapping(1, 80),
                new ReSpinsInactivityEngineDetector()));
            // Each re-spin mapping covers a 5-wide, 1-high rectangle whose top row goes from 0 up
            // to 9, has WinLinesMapping.Wrong and carries a re-spin activity detector.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 1), ViewReelsSize, WinLinesMapping.Wrong,
                new ReSpinsActivityEngineDetector()));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 1, 5, 1), ViewReelsSize, WinLinesMapping.Wrong,
                new ReSpinsActivityEngineDetector()));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 2, 5, 1), ViewReelsSize, WinLinesMapping.Wrong,
                new ReSpinsActivityEngineDetector()));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 3, 5, 1), ViewReelsSize, WinLinesMapping.Wrong,
                new ReSpinsActivityEngineDetector()));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 4, 5, 1), ViewReelsSize, WinLinesMapping.Wrong,
                new ReSpinsActivityEngineDetector()));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 5, 5, 1), ViewReelsSize, WinLinesMapping.Wrong,
                new ReSpinsActivityEngineDetector()));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 6, 5, 1), ViewReelsSize, WinLinesMapping.Wrong,
                new ReSpinsActivityEngineDetector()));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 7, 5, 1), ViewReelsSize, WinLinesMapping.Wrong,
                new ReSpinsActivityEngineDetector()));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 8, 5, 1), ViewReelsSize, WinLinesMapping.Wrong,
                new ReSpinsActivityEngineDetector()));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 9, 5, 1), ViewReelsSize, WinLinesMapping.Wrong,
                new ReSpinsActivityEngineDetector()));
        }

        /// <summary>
        /// Builds one engine's graphics params from a size. For RespinsViewReelsSize this gives 5
        /// reels and 1 line. Each call creates fresh symbol, scatter and wild lists rather than
        /// sharing the ones set in the constructor.
        /// </summary>
        private DefaultGraphicsSlotParams GetSlotParams(Size slotSize)
        {
            return new DefaultGraphicsSlotParams
            {
                ReelCount = slotSize.Width,
                LineCount = slotSize.Height,
                SuperSymbols = CreateSuperSymbols(),
                ScatterIcons = new List<IconDescr> { new IconDescr(1, 1) },
                WildIcons = new List<IconDescr> { new IconDescr(2, 1) },
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }

        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            // Only engine 0, the main grid, gets Slot290SymbolEnumerator; all other engines fall
            // back to the base enumerator.
            if (engineIndex != 0)
                return base.CreateIconEnumerator(engineIndex, slotColumns, slotRows);
            IIconEnumerator enumerator =
                new Slot290SymbolEnumerator(slotColumns, slotRows, SuperSymbols, CorrectionFunc);
            return enumerator;
        }
        
        /// <summary>
        /// Ignores index and returns a random entry of RegularIconIds. For example, with ids [3, 5,
        /// 7], if Next(0, 3) returns 2 the result is 7.
        /// </summary>
        private int CorrectionFunc(int index)
        {
            int randomIndex = RandomUtils.Next(0, _config.RegularIconIds.Count);
            return _config.RegularIconIds[randomIndex];
        }

        /// <summary>
        /// Returns a new one-element list holding Symbol(1, 3, 1) on each call.
        /// </summary>
        private List<Symbol> CreateSuperSymbols()
        {
            return new List<Symbol>()
            {
                new Symbol(1, 3, 1)
            };
        }
    }
}
