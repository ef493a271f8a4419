/*
 * Rewrites the three positions with indices -3 to -1 on each reel of engine 0 so that they hold
 * only free-spin fake icons. For every reel up to ReelCount, it reads those positions from the
 * force-stopped entities. An id already in FreeSpinFakeIcons stays, and any other id is replaced
 * by a random id from that list.
 */
using System.Linq;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot349.Configs;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using ReelsEngine.Components;

namespace TelmeRia.Slot.Slot.Slot349.FakeReels
{
    public class Slot349TopTapesReplacer
    {
        private const int TopTapesComponentIndex = -3;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly Slot349Config _config;
        private readonly IGraphicsSlotParams _slotParams;

        public Slot349TopTapesReplacer(IMultiReelEngine multiReelEngine, IGraphicsSlotParams slotParams, Slot349Config config)
        {
            _multiReelEngine = multiReelEngine;
            _slotParams = slotParams;
            _config = config;
        }

        public void ReplaceTopTapes()
        {
            var iconsEngine = _multiReelEngine.ReelEngines[0];

            var drawableIndex = iconsEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

            for (int reelIndex = 0; reelIndex < _slotParams.ReelCount; reelIndex++)
            {
                for (int index = TopTapesComponentIndex; index < 0; index++)
                {
                    var entity = iconsEngine.GetForceStopedEntity(reelIndex, index);
                    var iconId = entity.Get<int>(drawableIndex);
                    if (!_config.Icons.FreeSpinFakeIcons.Contains(iconId))
                    {
                        // With five reels this checks 15 entities; a regular icon such as 8
                        // becomes one of 4, 5, 6, 7, 16, 17 or 43.
                        entity.Set(drawableIndex, _config.Icons.FreeSpinFakeIcons.RandomElement());
                    }
                }
            }
        }
    }
}
