/*
 * Sets up a slot view with two engines that share a 5 by 3 view size. DefineSlotParams adds one
 * graphics params entry per engine, and DefineMapReels adds one reel mapping per engine, in the
 * same order. Entry 0 is the regular engine and entry 1 is the free spins engine. Both mappings
 * depend on the one IsFreeSpins condition: the free spins detector adapts it directly, and the
 * regular detector wraps that same detector.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.Regular;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using TelmeRia.Slot.Slot.Slot141.Engine;

namespace TelmeRia.Slot.Slot.Slot277
{
    /// <summary>
    /// Slot 277's two engines, five reels of three rows each (a guess: the config gives no size): the regular one
    /// (engine 0), active out of free spins, and the free spins one (engine 1).
    /// </summary>
    public class Slot277SlotParams : MultiEngineSlotParams
    {
        private readonly Slot277RegularConfig _regularConfig;
        private readonly IConditionProvider _conditionProvider;

        /// <summary>
        /// The condition provider is only read later, in DefineMapReels, so it must be able to
        /// supply "IsFreeSpins" by the time the reel mappings are defined.
        /// </summary>
        public Slot277SlotParams(Slot277RegularConfig regularConfig, IConditionProvider conditionProvider) : base(-1, -1)
        {
            _regularConfig = regularConfig;
            _conditionProvider = conditionProvider;
        }

        /// <summary>
        /// Width is the number of reels and Height the number of rows. The same size feeds
        /// ReelCount and LineCount in the graphics params and the rectangle of each reel mapping.
        /// </summary>
        protected override Size ViewReelsSize => new Size(5, 3);

        protected override void DefineSlotParams()
        {
            // The two identical calls give one entry per engine, lined up by index with the two
            // mappings added in DefineMapReels.
            Params.Add(GetSymbolGraphicsSlotParams(ViewReelsSize));
            Params.Add(GetSymbolGraphicsSlotParams(ViewReelsSize));
        }

        protected override void DefineMapReels()
        {
            var freeSpinsDetector = new ActivityConditionEngineAdapter(_conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsFreeSpins"));
            var regularDetector = new InActivityEngineDetector(freeSpinsDetector);

            // The regular mapping is added first, so it becomes engine 0 and the free spins
            // mapping becomes engine 1. Swapping these two lines would swap the engines' indices.
            ReelMappings.Add(CreateReelMapping(ViewReelsSize, regularDetector));
            ReelMappings.Add(CreateReelMapping(ViewReelsSize, freeSpinsDetector));
        }

        private IGraphicsSlotParams GetSymbolGraphicsSlotParams(Size size)
        {
            return new DefaultGraphicsSlotParams
            {
                LineCount = size.Height,
                ReelCount = size.Width,
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }

        private MultiEngineReelMapping CreateReelMapping(Size size, IActivityEngineDetector detector)
        {
            // The rectangle starts at (0, 0) and spans the whole size, so each engine's mapping
            // covers the full 5 by 3 view.
            return new MultiEngineReelMapping(new Rectangle(0, 0, size.Width, size.Height), size, new WinLinesMapping(1, 50), detector);
        }
    }
}
