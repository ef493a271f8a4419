/*
 * Reel engine for the non-extended engines. Its ChangeVelocity override does nothing, so any
 * velocity change sent to it has no effect.
 */
using Monosyne;
using ReelsEngine;
using ReelsEngine.ReelsSceneObjects;

namespace TelmeRia.Slot.Slot.Slot315.ExtendedReel
{
    internal class Slot315SteadyReelEngine : TelmeRia.Core.ReelEngine
    {
        public Slot315SteadyReelEngine(Game game, IReelsIconsObject iconRenderObject, IReelsIconsObject animIconRenderObject,
            IIconModel iconModel, IReelsConfig config, IIconEnumerator iconEnumerator, bool fixFirstLineShift = false)
            : base(game, iconRenderObject, animIconRenderObject, iconModel, config, iconEnumerator, fixFirstLineShift)
        {
        }

        public override void ChangeVelocity(int reelIndex, Vector2D velocity, float time)
        {
            // Disable changing velocity of this reel
        }
    }
}
