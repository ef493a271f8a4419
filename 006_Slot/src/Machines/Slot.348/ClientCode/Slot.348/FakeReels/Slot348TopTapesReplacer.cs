/*
 * After a reel engine is force-stopped, this randomizes the three entries above the visible area
 * on each reel, replacing every icon except the high icon with a random regular icon.
 */
using TelmeRia.Core;
using TelmeRia.Slot.Slot.Slot348.CashIcons;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Ext.Utils;
using ReelsEngine.Components;

namespace TelmeRia.Slot.Slot.Slot348.FakeReels
{
    public class Slot348TopTapesReplacer
    {
        /// <summary>
        /// The loop covers component indexes -3, -2 and -1 on each reel.
        /// </summary>
        private const int TopTapesComponentIndex = -3;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ISlot348IconsConfig _iconsConfig;
        private readonly IGraphicsSlotParams _slotParams;

        public Slot348TopTapesReplacer(IMultiReelEngine multiReelEngine, ISlot348IconsConfig iconsConfig, IGraphicsSlotParams slotParams)
        {
            _multiReelEngine = multiReelEngine;
            _iconsConfig = iconsConfig;
            _slotParams = slotParams;
        }

        public void ReplaceTopTapes(int engineIndex)
        {
            ReelEngine reelEngine = _multiReelEngine.ReelEngines[engineIndex];
            var drawableIndex = reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

            for (int reel = 0; reel < _slotParams.ReelCount; reel++)
            {
                for (int visibleComponentIndex = TopTapesComponentIndex; visibleComponentIndex < 0; visibleComponentIndex++)
                {
                    var entity = reelEngine.GetForceStopedEntity(reel, visibleComponentIndex);
                    
                    // High icons are left in place. Every other drawable index is overwritten with
                    // a random id from RegularIconsIds.
                    if (entity.Get<int>(drawableIndex) != _iconsConfig.HighIconId)
                    {
                        entity.Set(drawableIndex, _iconsConfig.RegularIconsIds.RandomElement());
                    }
                }
            }
        }
    }
}
