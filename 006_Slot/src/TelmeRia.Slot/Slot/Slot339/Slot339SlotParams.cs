using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot339
{
    /// <summary>
    /// Slot 339's engines (Slot339Constants): 0 the regular five reels of three rows; in free spins 1 and 3 the giant icons
    /// over the left and right two reels (one cell each, read at their top left cell) and 2 the middle reel; 4 to 6 the
    /// re-spin rows, one row of five cells each (the re-spins stop provider reads engine e's reel r at ViewReels[r][e - 4]).
    /// Its builder module makes it without arguments and calls no PostConstruction, so the constructor defines the engines.
    /// The rows, the giant cells and the wild and scatter icons 2 and 1 are guesses.
    /// </summary>
    public class Slot339SlotParams : MultiEngineSlotParams
    {
        private const int Rows = 3;

        protected override Size ViewReelsSize => new Size(Slot339Constants.ReelCount, Rows);

        public Slot339SlotParams() : base(-1, -1)
        {
            UseGlobalProviderFactory = true;
            ReelCount = Slot339Constants.ReelCount;
            LineCount = Rows;
            ScatterIcons = new List<IconDescr> { new IconDescr(1, 1) };
            WildIcons = new List<IconDescr> { new IconDescr(2, 1) };

            PostConstruction();
        }

        protected override void DefineSlotParams()
        {
            Params.Add(GetEngineParams(Slot339Constants.ReelCount, Rows));

            Params.Add(GetEngineParams(1, 1));
            Params.Add(GetEngineParams(1, Rows));
            Params.Add(GetEngineParams(1, 1));

            foreach (var _ in Slot339Constants.ReSpinsEngineIndexes)
            {
                Params.Add(GetEngineParams(Slot339Constants.ReelCount, 1));
            }
        }

        protected override void DefineMapReels()
        {
            // the free spins engines play from the first free spin: the spin that wins them stops on the regular reels (the
            // free spins animation's scatter gives every active engine the whole view)
            var freeSpinsDetector = new FreeSpinsActivityEngineDetector();
            var freeSpins = new FuncActivityEngineDetector((v, c, p) => freeSpinsDetector.IsActive(v, c, p) && !c.FreeSpins.IsBegin);
            var reSpins = new ReSpinsActivityEngineDetector();
            var baseGame = new FuncActivityEngineDetector((v, c, p) => !freeSpins.IsActive(v, c, p) && !reSpins.IsActive(v, c, p));

            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(ViewReelsSize), ViewReelsSize, new WinLinesMapping(1, 50), baseGame));

            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 1, 1), new Size(1, 1), WinLinesMapping.Wrong, freeSpins));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(2, 0, 1, Rows), new Size(1, Rows), WinLinesMapping.Wrong, freeSpins));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(3, 0, 1, 1), new Size(1, 1), WinLinesMapping.Wrong, freeSpins));

            for (var row = 0; row < Slot339Constants.ReSpinsEngineIndexes.Length; row++)
            {
                ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, row, Slot339Constants.ReelCount, 1),
                    new Size(Slot339Constants.ReelCount, 1), WinLinesMapping.Wrong, reSpins));
            }
        }

        public override IResourceNameConvention CreateResourceConvention() => new SeparatedResourceNameConvention();

        private static IGraphicsSlotParams GetEngineParams(int reelCount, int lineCount)
        {
            return new DefaultGraphicsSlotParams
            {
                ReelCount = reelCount,
                LineCount = lineCount,
                BonusIcons = new List<IconDescr>(),
                ScatterIcons = new List<IconDescr> { new IconDescr(1, 1) },
                WildIcons = new List<IconDescr> { new IconDescr(2, 1) },
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }
    }
}
