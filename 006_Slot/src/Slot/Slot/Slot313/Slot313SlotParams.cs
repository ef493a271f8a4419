/*
 * Describes the Slot313 reel layout for the multi-engine setup. Graphics parameters, view size and
 * reel mapping all come from the slot config, with a single scatter icon, no bonus icons and no
 * line model.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Models;
using Monosyne.Scene.V3;
using TelmeRia.Shared;
using TelmeRia.Core.Lines;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.Slot.Slot313.Config;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot313
{
    internal class Slot313SlotParams : MultiEngineSlotParams
    {
        private readonly Slot313SlotConfig _slotConfig;

        /// <summary>
        /// Width is the reel count and height is the line count, so LineCount acts as the number of
        /// rows.
        /// </summary>
        protected override Size ViewReelsSize => new (_slotConfig.ReelCount, _slotConfig.LineCount);

        public Slot313SlotParams(Slot313SlotConfig slotConfig) : base(-1, -1)
        {
            _slotConfig = slotConfig;
        }
        
        protected override void DefineSlotParams()
        {
            Params.Add(new DefaultGraphicsSlotParams
            {
                LineCount = _slotConfig.LineCount,
                ReelCount = _slotConfig.ReelCount,
                BonusIcons = new List<IconDescr>(),
                ScatterIcons = new List<IconDescr>
                {
                    new(_slotConfig.ScatterIconId, 1)
                },
                ResourceConvention = new MultiEngineResourceNameConvention()
            });
        }

        protected override void DefineMapReels()
        {
            // The win line count is rows raised to the power of reels. Example: 3 rows and 5 reels
            // give 3^5 = 243.
            int winlineCount = Utils.Pow(_slotConfig.LineCount, _slotConfig.ReelCount);
            // One mapping covers the whole view with one always-active engine detector.
            ReelMappings.Add(new MultiEngineReelMapping(
                new Rectangle(ViewReelsSize), 
                ViewReelsSize,
                new WinLinesMapping(1, winlineCount), 
                new AlwaysActiveEngineDetector()));
        }

        public override ILineModel? CreateLineModel(ContainerNode scene, IResourceFactory resourceFactory)
        {
            // No line model is created for this slot.
            return null;
        }
    }
}
