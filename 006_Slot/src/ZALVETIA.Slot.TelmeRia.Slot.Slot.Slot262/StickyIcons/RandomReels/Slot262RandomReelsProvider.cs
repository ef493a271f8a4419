/*
 * Fills the stopped reels of the regular-mode and respin-mode reel engines with random icons, and
 * picks single random icons per engine. The switcher config's mode engine indexes give the engines
 * for each mode, and they are resolved lazily on first use. The random reels config supplies
 * either the regular or the respin icon pool, chosen by which mode an engine belongs to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.Slot262.Config;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using Monosyne.Ext.Utils;
using ReelsEngine.Components;

namespace TelmeRia.Slot.Slot.Slot262.StickyIcons.RandomReels
{
    /// <summary>
    /// Random icons of slot 262: the engines of the regular mode show random regular icons, the engines of the respin
    /// mode random respin icons (on the stopped reels, and in what the reels spin).
    /// </summary>
    internal class Slot262RandomReelsProvider : ISlot262RandomReelsProvider
    {
        protected readonly ISlot262RandomReelsConfig _randomReelsConfig;
        protected readonly Lazy<IList<ReelEngine>> _regularReelEngines;
        protected readonly Lazy<IList<ReelEngine>> _respinReelEngines;
        private readonly ISlotSwitcherModesEngineConfig _switcherConfig;

        public Slot262RandomReelsProvider(ISlotSwitcherModesEngineConfig switcherConfig,
            ISlot262RandomReelsConfig randomReelsConfig, IMultiReelEngine multiReelEngine)
        {
            _switcherConfig = switcherConfig;
            _randomReelsConfig = randomReelsConfig;
            // The lookup runs on the first Value access, not here, so the multi reel engine's
            // ReelEngines only needs to hold those indexes by then.
            _regularReelEngines = new Lazy<IList<ReelEngine>>(() => GetEngines(multiReelEngine, switcherConfig.RegularSlotMode));
            _respinReelEngines = new Lazy<IList<ReelEngine>>(() => GetEngines(multiReelEngine, switcherConfig.RespinSlotMode));
        }

        public virtual void SetRandomBaseReels()
        {
            SetRandomIcons(_regularReelEngines.Value, _randomReelsConfig.RegularIconsIds);
        }

        public virtual void SetInitialRespinReels()
        {
            SetRandomIcons(_respinReelEngines.Value, _randomReelsConfig.RespinIconsIds);
        }

        public int GetRandomIcon(int engineIndex)
        {
            // Any index outside the respin mode's engines, unknown indexes included, gets a
            // regular icon.
            var isRespinEngine = _switcherConfig.GetModeEngineIndexes(_switcherConfig.RespinSlotMode).Contains(engineIndex);
            return RandomUtils.RandomElement(isRespinEngine ? _randomReelsConfig.RespinIconsIds : _randomReelsConfig.RegularIconsIds);
        }

        private IList<ReelEngine> GetEngines(IMultiReelEngine multiReelEngine, int mode)
        {
            return _switcherConfig.GetModeEngineIndexes(mode).Select(index => multiReelEngine.ReelEngines[index]).ToList();
        }

        private static void SetRandomIcons(IEnumerable<ReelEngine> engines, IList<int> icons)
        {
            foreach (var engine in engines)
            {
                // The drawable index component slot is looked up once per engine and reused for
                // every cell of it.
                var drawableIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
                for (var reel = 0; reel < engine.ReelConfig.ReelCount; reel++)
                for (var line = 0; line < engine.ReelConfig.LineCount; line++)
                    engine.GetStopedEntity(reel, line)?.Set(drawableIndex, RandomUtils.RandomElement(icons));
            }
        }
    }
}
