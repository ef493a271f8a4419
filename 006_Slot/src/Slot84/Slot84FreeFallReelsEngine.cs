/*
 * Free-fall reels engine whose after-acceleration system is created with an offset of minus half
 * the symbol height. All other behaviour comes from the base engine.
 */
using Monosyne;
using ReelsEngine;
using ReelsEngine.ReelsSceneObjects;
using Monosyne.Scene.V3;
using TelmeRia.Shared.Slot.SlotCommon.Slot57;

namespace TelmeRia.Slot.Slot.Slot84
{
    internal class Slot84FreeFallReelsEngine : FreeFallReelsEngine
    {
        public Slot84FreeFallReelsEngine(Game game,
            IReelsIconsObject iconRenderObject, IReelsIconsObject animIconRenderObject, 
            IIconModel iconModel, IReelsConfig config, 
            IIconEnumerator iconEnumerator, bool fixFirstLineShift)
            : base(game, iconRenderObject, animIconRenderObject, iconModel, config, iconEnumerator, fixFirstLineShift)
        {
        }

        protected override AfterAccelerationSystem CreateAfterAccelerationSystem()
        {
            // With a symbol height of 200, the offset passed is -100.
            return new AfterAccelerationSystem(EntitiesEngine, InternalConfig, 
                -ReelConfig.SymbolSize.Y / 2f);
        }
    }
}
