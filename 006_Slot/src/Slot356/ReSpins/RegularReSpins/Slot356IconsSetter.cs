/*
 * Replaces every icon on the default-mode reel engines with one configured empty icon id by
 * writing that id into the drawable index component of each cached reel entity.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.SlotMode;
using Monosyne.Entities;
using ReelsEngine.Components;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.RegularReSpins
{
    internal class Slot356IconsSetter
    {
        private readonly int _emptyIconId;
        private readonly DefaultModeEnginesProvider _deSpinsEngineProvider;
    
        public Slot356IconsSetter(int emptyIconId,
            DefaultModeEnginesProvider deSpinsEngineProvider)
        {
            _emptyIconId = emptyIconId;
            _deSpinsEngineProvider = deSpinsEngineProvider;
        }
    
        public void SetReSpinsIcons()
        {
            _deSpinsEngineProvider.ReelEngines.ForEach(x => SetAllIconsForEngine(x, _emptyIconId));
        }
    
        private void SetAllIconsForEngine(IReelEngine engine, int id)
        {
            int reelCount = engine.ReelConfig.ReelCount;
            int lineCount = engine.ReelConfig.LineCount;
    
            Index drawIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
    
            // Covers reels 0 to ReelCount - 1, and for each reel every entity the cache holds,
            // whatever their number.
            for (int i = 0; i < reelCount; i++)
            {
                engine.EntityCache[i].ForEach(entity => { entity.Set(drawIndex, id); });
            }
        }
    }
}
