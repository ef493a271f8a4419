/*
 * Blanks the entities above the visible reels after a force stop. For each reel up to the
 * configured reel count, it writes the empty icon id into the drawable-index component of the
 * force-stopped entities at negative positions.
 */
using System;
using TelmeRia.Core;
using TelmeRia.Slot.Slot.Slot390.Config;
using ReelsEngine;
using ReelsEngine.Components;

namespace TelmeRia.Slot.Slot.Slot390.Icons
{
    public class Slot390TopTapesReplacer
    {
        /// <summary>
        /// The loop runs from this value up to 0, excluding 0. With -1 it touches exactly one
        /// entity per reel, the one at position -1.
        /// </summary>
        private const int TopTapesComponentIndex = -1;
        private readonly Slot390IconsConfig _config;
        private readonly Slot390ParamsConfig _paramsConfig;
        
        public Slot390TopTapesReplacer(Slot390IconsConfig config, Slot390ParamsConfig paramsConfig)
        {
            _config = config;
            _paramsConfig = paramsConfig;
        }

        public void ReplaceTopTapes(ReelEngine reelEngine)
        {
            try
            {
                // The component index is resolved once and reused for every reel and entity.
                var drawableIndexIndexer = reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
                
                for (var reel = 0; reel < _paramsConfig.ReelCount; reel++)
                {
                    for (var component = TopTapesComponentIndex; component < 0; component++)
                    {
                        reelEngine.GetForceStopedEntity(reel, component).Set(drawableIndexIndexer, _config.EmptyIconId);
                    }
                }
            }
            catch (Exception)
            {
            }
           
        }
    }
}
