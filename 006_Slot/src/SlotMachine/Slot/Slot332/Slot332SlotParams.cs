/*
 * Builds the Slot332 slot parameters from the regular config: reel and line counts come from the
 * config, scatters are a fixed set of four icon descriptors, and wilds are the config's wild icon
 * ids. DefineSlotParams also adds a graphics parameter object that repeats the reel and line
 * counts but has empty symbol lists. DefineMapReels maps the whole visible reel area to a single
 * engine with an always-active detector.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using System.Linq;
using TelmeRia.Slot.Actions;
using Monosyne;
using ReelsEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot332.Configs;

namespace TelmeRia.Slot.Slot.Slot332
{
    public class Slot332SlotParams : MultiEngineSlotParams
    {
        private readonly Slot332RegularConfig _regularConfig;
        /// <summary>
        /// The visible grid is ReelCount wide by LineCount tall, read from _regularConfig each time
        /// the property is accessed.
        /// </summary>
        protected override Size ViewReelsSize => new Size(_regularConfig.ReelCount, _regularConfig.LineCount);
        
        public Slot332SlotParams(Slot332RegularConfig regularConfig)
            : base(-1, -1)
        {
            _regularConfig = regularConfig;            
        }

        protected override void DefineSlotParams()
        {
            ReelCount = _regularConfig.ReelCount;
            LineCount = _regularConfig.LineCount;

            UseGlobalProviderFactory = true;
            SuperSymbols = new List<Symbol>();
            ScatterIcons = new List<IconDescr>
            {
                new IconDescr(1, 1),
                new IconDescr(16, 1),
                new IconDescr(17, 1),
                new IconDescr(18, 1),
            };
            // Each configured wild id becomes an icon descriptor with the same second argument as
            // the scatter entries, keeping the config order.
            WildIcons = _regularConfig.WildIcons.Select(i => new IconDescr(i, 1)).ToList();

            // The graphics parameters carry empty scatter, wild and super symbol lists, separate
            // from the lists set on this object above.
            Params.Add(GetSymbolGraphicsSlotParams());
        }

        private IGraphicsSlotParams GetSymbolGraphicsSlotParams()
        {
            return new SymbolIconsSlotParams
            {
                ResourceConvention = new MultiEngineResourceNameConvention(),
                SuperSymbols = new List<Symbol>(),
                ScatterIcons = new List<IconDescr>(),
                WildIcons = new List<IconDescr>(),
                ReelCount = _regularConfig.ReelCount,
                LineCount = _regularConfig.LineCount,
            };
        }

        public override IResourceNameConvention CreateResourceConvention()
        {
            return new MultiEngineResourceNameConvention();
        }

        protected override void DefineMapReels()
        {
            // One mapping whose rectangle covers all of ViewReelsSize, so every visible cell
            // belongs to this one engine.
            ReelMappings.Add(new MultiEngineReelMapping(
                new Rectangle(ViewReelsSize),
                ViewReelsSize,
                new WinLinesMapping(1, 50),
                new AlwaysActiveEngineDetector()));
        }
    }
}
