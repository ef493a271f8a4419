/*
 * Sets the top-tape icons of the first reel engine to the config's empty icon. For each reel it
 * writes EmptyIconId into the drawable-index component of the force-stopped entities at negative
 * component indices, from TopTapesComponentIndex up to -1. Any exception is swallowed, so a
 * failure can leave the tapes partly or wholly unchanged.
 */
using System;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot377.Configs;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine.Components;

namespace TelmeRia.Slot.Slot.Slot377.Icons
{
    public class Slot377TopTapesReplacer
    {
        /// <summary>
        /// With -1 the inner loop runs once, covering only index -1; a value of -2 would cover -2
        /// and -1.
        /// </summary>
        private const int TopTapesComponentIndex = -1;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IGraphicsSlotParams _slotParams;
        private readonly Slot377IconsConfig _config;
        public Slot377TopTapesReplacer(IMultiReelEngine multiReelEngine, IGraphicsSlotParams slotParams, Slot377IconsConfig config)
        {
            _multiReelEngine = multiReelEngine;
            _slotParams = slotParams;
            _config = config;
        }
        
        public void ReplaceTopTapes()
        {
            try
            {
                // Only engine 0 is changed; other engines keep their top icons.
                Core.ReelEngine reelEngine = _multiReelEngine.ReelEngines[0];
                Monosyne.Entities.Index iconIndexer = reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

                for (int reelIndex = 0; reelIndex < _slotParams.ReelCount; reelIndex++)
                {
                    for (int compIndex = TopTapesComponentIndex; compIndex < 0; compIndex++)
                    {
                        reelEngine.GetForceStopedEntity(reelIndex, compIndex).Set(iconIndexer, _config.EmptyIconId);
                    }
                }
                
            }
            catch (Exception) { }
        }
    }
}
