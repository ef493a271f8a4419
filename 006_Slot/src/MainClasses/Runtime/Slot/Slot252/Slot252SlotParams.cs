/*
 * Describes slot 252's layout as several reel engines: one base game, twelve single-line respin
 * strips and five single-cell giant reels. DefineSlotParams registers each engine's graphics
 * params, and DefineMapReels places each one on a shared grid with an activity detector that
 * decides when it runs. Both lists are built in the same order (base, respin lines, giant reels)
 * with matching counts. The config supplies reel and line counts and scatter icons, and the
 * fake-reels data provider feeds the icon enumerator that every engine gets.
 */
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using Monosyne;
using ReelsEngine;
using System.Collections.Generic;
using TelmeRia.Slot.SlotCommon.Slot252;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot252.DataProviders.FakeReels;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.Slot.Slot141.Engine;

namespace TelmeRia.Slot.Slot.Slot252
{
    internal class Slot252SlotParams : MultiEngineSlotParams
    {
        private readonly Slot252Config _slotConfig;
        private readonly ISlot252FakeReelsDataProvider _dataProvider;

        protected override Size ViewReelsSize => new Size(0, 0);

        /// <summary>
        /// The reel and line counts passed to the base constructor come from the regular game
        /// section of the config.
        /// </summary>
        public Slot252SlotParams(Slot252Config slotConfig, ISlot252FakeReelsDataProvider dataProvider) 
            : base(slotConfig.Regular.ReelCount, slotConfig.Regular.LineCount)
        {
            _slotConfig = slotConfig;
            _dataProvider = dataProvider;
            FooterType = FooterType.WithTotalWinWithoutLines;
            UseGlobalProviderFactory = true;
        }

        public override IResourceNameConvention CreateResourceConvention() => new SeparatedResourceNameConvention();

        protected override void DefineSlotParams()
        {
            Params.Add(GetBaseGameParams(ReelCount, LineCount));

            // Twelve respin-line engines, matching the twelve respin strip mappings in
            // DefineMapReels.
            for (var i = 0; i < 12; i++)
            {
                Params.Add(GetRespinLineGameParams());
            }

            // Five giant-reel engines, matching the five giant reel mappings in DefineMapReels.
            for (var i = 0; i < 5; i++)
            {
                Params.Add(GetGiantReelGameParams());
            }
        }

        /// <summary>
        /// Only the base game lists scatter icons: the regular and the giant scatter ids from the
        /// config.
        /// </summary>
        private IGraphicsSlotParams GetBaseGameParams(int reelsCount, int linesCount)
        {
            return new DefaultGraphicsSlotParams
            {
                ReelCount = reelsCount,
                LineCount = linesCount,
                ScatterIcons = new List<IconDescr>
                {
                    new IconDescr(_slotConfig.Regular.ScatterIconId, 1),
                    new IconDescr(_slotConfig.Regular.GiantScatterIconId, 1),
                },
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }

        /// <summary>
        /// Shared template for the feature engines, which have no scatter icons.
        /// </summary>
        private IGraphicsSlotParams GetGameParams(int reelsCount, int linesCount)
        {
            return new DefaultGraphicsSlotParams
            {
                ReelCount = reelsCount,
                LineCount = linesCount,
                ScatterIcons = new List<IconDescr>(),
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }

        private IGraphicsSlotParams GetRespinLineGameParams()
        {
            // A respin strip is as wide as the base game but holds a single line.
            return GetGameParams(ReelCount, 1);
        }

        private IGraphicsSlotParams GetGiantReelGameParams()
        {
            return GetGameParams(1, 1);
        }

        /// <summary>
        /// Every engine gets a new Slot252IconEnumerator built from the same config and data
        /// provider; the engine index and grid size are not used.
        /// </summary>
        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            return new IconEnumerator.Slot252IconEnumerator(_slotConfig, _dataProvider);
        }

        protected override void DefineMapReels()
        {
            // The plain respin activity and inactivity detectors gate the strips and the regular
            // reels. The two composites combine the respin check, or its InActivityEngineDetector
            // wrapper, with a free-spins detector for the giant reels.
            var reSpinInactivityDetector = new ReSpinsInactivityEngineDetector();
            var reSpinActivityDetector = new ReSpinsActivityEngineDetector();
            var reSpinCompositeDetector = new CompositeActivityEngineDetector(reSpinActivityDetector, new FreeSpinsActivityEngineDetector());
            var reSpinInactivityCompositeDetector = new CompositeActivityEngineDetector(new InActivityEngineDetector(reSpinActivityDetector), new FreeSpinsActivityEngineDetector());
            // Every mapping uses a win-line size of double the base game's counts; for example, 5
            // reels and 10 lines would give 10 by 20.
            var normalWinLine = new Size(ReelCount * 2, LineCount * 2);

            // Regular reels
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 3), normalWinLine, new WinLinesMapping(1, 50), reSpinInactivityDetector));

            // Respin Lines
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 1), normalWinLine, WinLinesMapping.Wrong, reSpinActivityDetector));
            // Counting the strip above, the twelve strips are 5 wide and 1 tall. They run rows 0
            // to 2 at x 0, then rows 0 to 2 at x 5, then rows 3 to 5 at x 0 and then at x 5,
            // covering a 10 by 6 grid.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 1, 5, 1), normalWinLine, WinLinesMapping.Wrong, reSpinActivityDetector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 2, 5, 1), normalWinLine, WinLinesMapping.Wrong, reSpinActivityDetector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(5, 0, 5, 1), normalWinLine, WinLinesMapping.Wrong, reSpinActivityDetector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(5, 1, 5, 1), normalWinLine, WinLinesMapping.Wrong, reSpinActivityDetector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(5, 2, 5, 1), normalWinLine, WinLinesMapping.Wrong, reSpinActivityDetector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 3, 5, 1), normalWinLine, WinLinesMapping.Wrong, reSpinActivityDetector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 4, 5, 1), normalWinLine, WinLinesMapping.Wrong, reSpinActivityDetector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 5, 5, 1), normalWinLine, WinLinesMapping.Wrong, reSpinActivityDetector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(5, 3, 5, 1), normalWinLine, WinLinesMapping.Wrong, reSpinActivityDetector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(5, 4, 5, 1), normalWinLine, WinLinesMapping.Wrong, reSpinActivityDetector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(5, 5, 5, 1), normalWinLine, WinLinesMapping.Wrong, reSpinActivityDetector));

            // Giant Reels
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(1, 0, 1, 1), normalWinLine, WinLinesMapping.Wrong, reSpinInactivityCompositeDetector));
            // The cell at (1,0) is mapped twice, once with the inverted-respin composite and once
            // with the respin composite. The other giant cells at (6,0), (1,3) and (6,3) have only
            // the respin composite.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(1, 0, 1, 1), normalWinLine, WinLinesMapping.Wrong, reSpinCompositeDetector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(6, 0, 1, 1), normalWinLine, WinLinesMapping.Wrong, reSpinCompositeDetector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(1, 3, 1, 1), normalWinLine, WinLinesMapping.Wrong, reSpinCompositeDetector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(6, 3, 1, 1), normalWinLine, WinLinesMapping.Wrong, reSpinCompositeDetector));
        }
    }
}
