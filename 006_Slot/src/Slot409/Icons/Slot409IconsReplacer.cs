/*
 * Writes the current spin response's icons onto the force-stopped entities of the first
 * regular-mode reel engine. Along the way it swaps any icon id found as a value in
 * RegularBigIconReplacementIds for that entry's key.
 */
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot409.Configs;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Entities;
using ReelsEngine.Components;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot409.Icons
{
    public class Slot409IconsReplacer : ISlot409IconsReplacer
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot409IconsConfig _iconsConfig;
        private readonly Slot409SwitcherConfig _switcherConfig;
        
        public Slot409IconsReplacer(
            IMultiReelEngine multiReelEngine,
            IResponseProvider<SpinResponse> responseProvider,
            Slot409IconsConfig iconsConfig,
            Slot409SwitcherConfig switcherConfig)
        {
            _multiReelEngine = multiReelEngine;
            _responseProvider = responseProvider;
            _iconsConfig = iconsConfig;
            _switcherConfig = switcherConfig;
        }
        
        public void SetBaseGameIcons()
        {
            var indexes = _switcherConfig.GetModeEngineIndexes(_switcherConfig.RegularSlotMode);
            // Only the first engine index of the regular mode is updated. First throws if that
            // mode lists no engines.
            var reelEngine = _multiReelEngine.ReelEngines[indexes.First()];
            
            SetBaseGameIconsForEngine(reelEngine);
        }
        
        private void SetBaseGameIconsForEngine(IReelEngine engine)
        {
            var reelCount = engine.ReelConfig.ReelCount;
            var lineCount = engine.ReelConfig.LineCount;
            // The drawable-index component slot is looked up once per engine and then used to set
            // each entity's icon.
            var iconIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

            for (var reel = 0; reel < reelCount; reel++)
            {
                for (var line = 0; line < lineCount; line++)
                {
                    var isFirstLineShifted = IsFirstLineShifted(engine) ? 1 : 0;

                    var entity = engine.GetForceStopedEntity(reel, line + isFirstLineShifted);

                    // Cells with no force-stopped entity are skipped.
                    entity?.Set(iconIndex, GetReplacedIcon(reel, line));
                }
            }
        }

        private int GetReplacedIcon(int reel, int line)
        {
            var iconId = _responseProvider.Current.ViewReels[reel][line];
            // Reverse lookup: takes the key of the first entry whose value equals the response
            // icon. With no match, FirstOrDefault yields a default pair whose key is 0, which
            // means no replacement. For example, an entry {12: 5} turns icon 5 into 12, while an
            // icon 7 with no entry stays 7.
            var replacementIconId = _iconsConfig.RegularBigIconReplacementIds
                .FirstOrDefault(x => x.Value == iconId).Key;

            return replacementIconId != 0 
                ? replacementIconId 
                : iconId;
        }

        private bool IsFirstLineShifted(IReelEngine engine) => 
            !engine.EntityCache.TryGet(0, -1, out _);
    }
}
