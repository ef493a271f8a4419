/*
 * Describes the reel layout for the slot's multi-engine setup: reel and line counts come from the
 * main config, one scatter and one wild icon descriptor are declared, and a single always-active
 * engine mapping covers the whole view. The graphics parameters and the win-lines value are built
 * from fixed 5 and 3 rather than from the config.
 */
using System.Collections.Generic;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Slot.Slot.Slot408.Configs;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot408 {
    internal class Slot408SlotParams : MultiEngineSlotParams {
        private readonly Slot408MainConfig _config;
        private readonly IConditionProvider _conditionProvider;

        public Slot408SlotParams(Slot408MainConfig config, IConditionProvider conditionProvider) : base(-1, -1) {
          _config            = config;
          _conditionProvider = conditionProvider;

          UseGlobalProviderFactory = true;
          FooterType = FooterType.Zima;

          ReelCount = _config.ParamsConfig.ReelCount;
          LineCount = _config.ParamsConfig.LineCount;

          ScatterIcons = new List<IconDescr>
          {
              new IconDescr(1, 1)
          };

          WildIcons = new List<IconDescr>
          {
              new IconDescr(2, 1)
          };
        }

        /// <summary>
        /// Width is ReelCount and height LineCount, the same config counts used in the constructor.
        /// </summary>
        protected override Size ViewReelsSize => new Size(_config.ParamsConfig.ReelCount, _config.ParamsConfig.LineCount);

        protected override void DefineSlotParams()
        {
            Params.Add(GetSymbolGraphicsSlotParams(5, 3));
        }
        
        protected override void DefineMapReels()
        {
            Size size = ViewReelsSize;
            // Utils.Pow(3, 5) gives 243, which is passed with 1 to WinLinesMapping.
            int p = Utils.Pow(3, 5);
            // The rectangle spans the whole view size, so this single mapping owns every cell.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(size), size, new WinLinesMapping(1, p), new AlwaysActiveEngineDetector()));
        }
        
        private IGraphicsSlotParams GetSymbolGraphicsSlotParams(int reelCount, int lineCount)
        {
            return new DefaultGraphicsSlotParams
            {
                ReelCount = reelCount,
                LineCount = lineCount,
                BonusIcons = new List<IconDescr>(),
                ScatterIcons = new List<IconDescr>() { new IconDescr(1, 1) },
                WildIcons = new List<IconDescr>() { new IconDescr(2, 1) },
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }
  }
}
