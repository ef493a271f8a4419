/*
 * Repaints sticky icons on the re-spin reel engines with the icon for the current paytable level.
 * For each configured engine index, it walks the engine's cached entities per reel. It replaces
 * the drawable of every entity at Y position 0 whose current drawable is a sticky icon id. The
 * paytable state holder must already hold a state, because the last state is dereferenced without
 * a null check.
 */
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot290.Config.ReSpin;
using TelmeRia.Slot.Slot.Slot290.Config.Sticky;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Paytable;
using ReelsEngine.EntityTools;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.Upgrade
{
    public class Slot290UpdateCurrentReelSetController
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly Slot290ReSpinConfig _reSpinConfig;
        private readonly Slot290StickyIconConfig _stickyIconConfig;
        private readonly Slot290ReSpinPaytableConfig _paytableConfig;
        private readonly Slot290PaytableStateHolder _stateHolder;

        public Slot290UpdateCurrentReelSetController(IMultiReelEngine multiReelEngine,
                                                     Slot290ReSpinConfig reSpinConfig,
                                                     Slot290StickyIconConfig stickyIconConfig,
                                                     Slot290ReSpinPaytableConfig paytableConfig,
                                                     Slot290PaytableStateHolder stateHolder)
        {
            _multiReelEngine = multiReelEngine;
            _reSpinConfig = reSpinConfig;
            _stickyIconConfig = stickyIconConfig;
            _paytableConfig = paytableConfig;
            _stateHolder = stateHolder;
        }

        public void Update()
        {
            foreach (var engineIndex in _reSpinConfig.EngineIndexes)
            {
                UpdateForEngineByIndex(engineIndex);
            }
        }

        private void UpdateForEngineByIndex(int engineIndex)
        {
            var engine = _multiReelEngine.ReelEngines[engineIndex];
            var lastState = _stateHolder.GetLast();
            // LevelToColorMapping is indexed by the last saved level, and that entry's Id is the
            // drawable written into matching entities.
            var iconData = _paytableConfig.LevelToColorMapping[lastState.Level];
            for (int r = 0; r < engine.ReelConfig.ReelCount; r++)
            {
                var entites = engine.EntityCache[r];
                for (int l = 0; l < entites.Length; l++)
                {
                    // An entity changes only if both conditions hold: its Position.Y is 0 and its
                    // current drawable is a key of the sticky icon config.
                    if (entites[l].Get(engine.EntityComponents.Position).Y == 0 &&
                        _stickyIconConfig.Icons.ContainsKey(entites[l].Get(engine.EntityComponents.DrawableIndex)))
                    {
                        entites[l].Set(engine.EntityComponents.DrawableIndex, iconData.Id);
                    }
                }
            }
        }
    }
}
