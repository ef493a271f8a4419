/*
 * Reel engine for the extended reel; it differs from the core ReelEngine only in the internal
 * config it builds.
 */
using Monosyne;
using ReelsEngine;
using ReelsEngine.ReelsSceneObjects;

// ReSharper disable once CheckNamespace
namespace TelmeRia.Slot.Slot.Slot315.ExtendedReel
{
    public class Slot315BattleReelEngine : TelmeRia.Core.ReelEngine
    {
        public Slot315BattleReelEngine(Game game, IReelsIconsObject iconRenderObject, IReelsIconsObject animIconRenderObject,
            IIconModel iconModel, IReelsConfig config, IIconEnumerator iconEnumerator, bool fixFirstLineShift = false) 
            : base(game, iconRenderObject, animIconRenderObject, iconModel, config, iconEnumerator, fixFirstLineShift)
        {
        }

        /// <summary>
        /// Replaces the base internal config with Slot315InternalReelsConfig, which adds one line.
        /// </summary>
        protected override void CreateInternalConfig(IReelsConfig config)
        {
            InternalConfig = new Slot315InternalReelsConfig(config);
        }
    }
}
