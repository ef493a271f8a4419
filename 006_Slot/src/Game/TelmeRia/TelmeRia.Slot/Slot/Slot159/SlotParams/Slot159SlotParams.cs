/*
 * Describes a single-reel, three-row layout with footer type Four and no bonus, scatter or wild
 * icons. It turns every id in Slot159Constants.LongIcons into a super symbol. It builds the reel
 * geometry from the start and end holder nodes in the scene. Replacement icons are drawn at random
 * from Slot159Constants.NotLandedIcons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot159;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot159
{
    internal class Slot159SlotParams : SymbolIconsSlotParams
    {
        public Slot159SlotParams()
        {
            FooterType = FooterType.Four;
            LineCount = 3;
            ReelCount = 1;
            BonusIcons = new List<IconDescr>();
            ScatterIcons = new List<IconDescr>();

            WildIcons = new List<IconDescr>();

            SuperSymbols = new List<global::ReelsEngine.Symbol>();

            foreach (var iconId in Slot159Constants.LongIcons)
            {
                // Each long icon becomes a Symbol built from the icon id plus this layout's
                // LineCount and ReelCount.
                SuperSymbols.Add(new global::ReelsEngine.Symbol(iconId, LineCount, ReelCount));
            }
        }
        public override IReelsConfig CreateReelConfig(ContainerNode so)
        {
            AbstractNode icons = so.BfSearch<ControlNode>(ResourceConvention.IconsHolderName);

            var startPoint = icons.BfSearch<ControlNode>(ResourceConvention.SlotStartHolderName).TransformModel;
            var endPoint = icons.BfSearch<ControlNode>(ResourceConvention.SlotEndHolderName).TransformModel;

            // The horizontal step is the span divided by reels, and the vertical step is the span
            // divided by the gaps between rows. For example, with a start at (0,0), an end at
            // (200,400), 1 reel and 3 lines, the offset is (200,200).
            var offset = new Monosyne.Vector2D((endPoint.Position.X - startPoint.Position.X) / ReelCount, (endPoint.Position.Y - startPoint.Position.Y) / (LineCount - 1));

            var reelsConfig = new DefaultReelsConfig(new Monosyne.Vector2D(icons.TransformModel.Position), new Monosyne.Vector2D(offset.X * ReelCount, offset.Y * LineCount),
                offset, ReelCount, LineCount);

            // LongIcons must be non-empty, because Max throws on an empty sequence.
            int maxSymbolHeight = SuperSymbols.Max(symbol => symbol.Height) - 1;

            // Shifts the reels up by (tallest super symbol height − 1) symbol heights. For
            // example, a height of 3 with a symbol height of 200 gives an offset of −400.
            reelsConfig.Offset = new Monosyne.Vector2D(0, -reelsConfig.SymbolSize.Y * maxSymbolHeight);

            return reelsConfig;
        }

        protected override int CorrectionFunc(int index)
        {
            // The index argument is not used. Any entry of NotLandedIcons can be returned.
            int indexOfIcon = Monosyne.Ext.Utils.RandomUtils.Next(0, Slot159Constants.NotLandedIcons.Count);
            return Slot159Constants.NotLandedIcons[indexOfIcon];
        }
    }
}
