/*
 * Configures game 135 with five lines, a wild enumerator, four wild icon descriptors, no footer in
 * mini games, and the game-specific icon enumerator and line model. CreateReelConfig stores the
 * symbol size that CreateLineModel later passes to the line model provider, so the reel config
 * must be created before the line model.
 */
using System.Collections.Generic;
using Monosyne;
using ReelsEngine;
using TelmeRia.Core.Lines;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot135
{
    public class Slot135SlotParams : SeparatedResourceSlotParams
    {
        public Slot135SlotParams()
        {
            LineCount = 5;

            WildEnumerator = new Slot135WildEnumerator(3);

            // Icon 2 is listed among the wilds here, but the expandable-wild component and
            // operations remove it again before use.
            WildIcons = new List<IconDescr> { new IconDescr(15, 3), new IconDescr(16, 3), new IconDescr(14, 3), new IconDescr(2, 1) };

            ShowFooterInMiniGame = false;
        }

        public override IIconEnumerator CreateIconEnumerator()
        {
            return new Slot135IconEnumerator(ReelCount, LineCount);
        }

        public override IReelsConfig CreateReelConfig(ContainerNode so)
        {
            var reelConfig = base.CreateReelConfig(so);
            // Captured here because the line model needs it to shift the reel bound.
            _symbolSize = reelConfig.SymbolSize;
            return reelConfig;
        }

        /// <summary>
        /// Holds no meaningful size until CreateReelConfig has run.
        /// </summary>
        private Vector2D _symbolSize;

        public override ILineModel CreateLineModel(ContainerNode scene,
            IResourceFactory resourceFactory)
        {
            var provider = new Slot135LineModelProvider(_symbolSize);

            return provider.Create(scene, resourceFactory, ResourceConvention);
        }
    }
}
