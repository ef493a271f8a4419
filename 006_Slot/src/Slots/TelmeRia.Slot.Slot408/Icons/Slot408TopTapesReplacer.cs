/*
 * Swaps symbols on force-stopped reel entities of the Slot408 reels engine for random regular
 * icons. ReplaceTopTapes rewrites row 0 of reels 0 and 4 unconditionally. ReplaceFreeSpinTopTapes
 * works on one reel at row -1 and acts only when the current spin response shows an anticipated
 * icon on that reel and the entity there also holds one. It then removes the watermark at that
 * cell from every watermark engine controller before assigning the new icon. Both methods swallow
 * every exception, so a failure stops the work at that step with no report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot270;
using TelmeRia.Slot.Slot.Slot408.Configs;
using TelmeRia.Slot.Slot.Slot408.Model;
using TelmeRia.Slot.Slot.Slot408.Providers;
using TelmeRia.Slot.Slot.Slot408.Watermark;
using Monosyne.Ext.Utils;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot408.Icons
{
    public class Slot408TopTapesReplacer
    {
        private const int LineIndex = 0;

        private const int FreeSpinLineIndex = -1;

        private readonly Slot408IconsConfig _config;
        private readonly Slot408ParamsConfig _paramsConfig;
        private readonly ISlot408EngineProvider _engineProvider;
        private readonly IResponseProvider<Slot408MaasSpinModel> _responseProvider;
        private readonly IList<ISlot408WatermarkEngineController<Slot270WaterItem>> _engineControllers;
        /// <summary>
        /// Fixed reel indexes rewritten by ReplaceTopTapes; the loop's slotId indexes this list, so
        /// it visits reel 0 and then reel 4.
        /// </summary>
        private readonly List<int> _reelsInFsToReplace = new List<int> {0, 4};

        public Slot408TopTapesReplacer(
            Slot408IconsConfig config,
            Slot408ParamsConfig paramsConfig,
            ISlot408EngineProvider engineProvider,
            IResponseProvider<Slot408MaasSpinModel> responseProvider,
            IList<ISlot408WatermarkEngineController<Slot270WaterItem>> engineControllers
        )
        {
            _config = config;
            _paramsConfig = paramsConfig;
            _engineProvider = engineProvider;
            _responseProvider = responseProvider;
            _engineControllers = engineControllers;
        }

        public void ReplaceTopTapes()
        {
            try
            {
                var engine = _engineProvider.GetEngine();
                // Component slot through which entities store their icon id; the reads and writes
                // below go through it.
                var drawableIndex = engine.EntitiesEngine.GetComponentIndex(ReelsEngine.Components.ComponentNames.DrawableIndex);

                for (var slotId = 0; slotId < _reelsInFsToReplace.Count; slotId++)
                {
                    var entity = engine.GetForceStopedEntity(_reelsInFsToReplace.ElementAt(slotId), LineIndex);
                    entity.Set(drawableIndex, _config.RegularIcons.RandomElement());
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }
        
        public void ReplaceFreeSpinTopTapes(int reelId)
        {
            try
            {
                var engine = _engineProvider.GetEngine();
                var drawableIndex = engine.EntitiesEngine.GetComponentIndex(ReelsEngine.Components.ComponentNames.DrawableIndex);
                
                // Response check comes first: with ViewReels[2] = {3, 25, 7} and 25 among
                // AnticipatedIcons the check passes, while a reel with no anticipated id returns
                // before the entity is fetched.
                if (!ReelContainsJackpot(reelId))
                {
                    return;
                }
                
                var entity = engine.GetForceStopedEntity(reelId, FreeSpinLineIndex);
                
                if (entity == null || !_config.AnticipatedIcons.Contains(entity.Get<int>(drawableIndex)))
                {
                    return;
                }
                
                _engineControllers.ForEach(c => { c.Engine.RemoveWatermark(new Monosyne.Point(reelId, FreeSpinLineIndex)); });
                
                entity.Set(drawableIndex, _config.RegularIcons.RandomElement());
            }
            catch (Exception)
            {
                // ignored
            }
        }

        private bool ReelContainsJackpot(int reel)
        {
            return _responseProvider.Current.ViewReels[reel].Any(i => _config.AnticipatedIcons.Contains(i));
        }
    }
}
