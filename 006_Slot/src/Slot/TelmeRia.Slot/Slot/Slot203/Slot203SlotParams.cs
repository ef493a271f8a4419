/*
 * Describes the Slot203 reel layout for the multi-engine slot framework: a single parameter set of
 * 5 lines on 5 reels, and a single reel mapping over a 5×5 grid. That mapping uses a detector of
 * the type named AlwaysActiveEngineDetector. The constructor fixes the footer type and suppresses
 * redraw when lines change.
 */
using TelmeRia.Core.Lines;
using TelmeRia.Shared;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.V3;
using Slots.Common.Machines;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot203
{
    class Slot203SlotParams : MultiEngineSlotParams
    {
        public Slot203SlotParams() : base(-1, -1)
        {
            FooterType = FooterType.Standard;
            SuppressLinesChangedReDraw = true;
        }

        protected override void DefineSlotParams()
        {
            Params.Add(GetSlotParams(5, 5));
        }

        private DefaultGraphicsSlotParams GetSlotParams(int lineCount, int reelCount)
        {
            return new DefaultGraphicsSlotParams
                   {
                       LineCount = lineCount
                     , ReelCount = reelCount
                     , ResourceConvention = new MultiEngineResourceNameConvention()
                   };
        }

        protected override void DefineMapReels()
        {
            var reelGridRectangle = new Monosyne.Rectangle(0, 0, 5, 5);
            // The upper bound for the win-line mapping comes from Utils.Pow applied to 5 and 5,
            // matching the grid size.
            var maxMatriciesCountForReel = Utils.Pow(5, 5);
            var reelMapping = new WinLinesMapping(1, maxMatriciesCountForReel);
            // The grid rectangle and the view size are both 5×5, so the mapping places the whole
            // grid into the view.
            ReelMappings.Add(new MultiEngineReelMapping(reelGridRectangle, ViewReelsSize, reelMapping, new AlwaysActiveEngineDetector()));
        }

        protected override Monosyne.Size ViewReelsSize => new Monosyne.Size(5, 5);

        /// <summary>
        /// Returns null rather than building a line model.
        /// </summary>
        public override ILineModel CreateLineModel(ContainerNode scene, IResourceFactory resourceFactory)
        {
            return null;
        }
    }
}
