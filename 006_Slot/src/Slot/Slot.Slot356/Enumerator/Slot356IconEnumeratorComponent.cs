/*
 * Picks the random icon source for each reel engine according to the mode that engine belongs to.
 * The constructor resolves the engine index lists once through the switcher config.
 * GetIconsRandomFunc checks them in a fixed order. Regular engines get random regular icons and
 * respin engines always get the empty icon. Bonus reel engines get random bonus reel icons, and
 * any other engine falls back to the base component.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot317.Config;
using TelmeRia.Slot.Slot.Slot356.Configs;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot356.Enumerator
{
    internal class Slot356IconEnumeratorComponent : MultiEngineIconEnumeratorComponent
    {
        private readonly int _emptyIconId;
        private readonly IList<int> _regularIconsIds;
        private readonly Slot356SlotSwitcherConfig _config;
        private readonly Slot317BonusReelConfig _bonusReelConfig;

        private readonly IList<int> _regularEngineIndexes;
        private readonly IList<int> _respinEngineIndexes;
        private readonly IList<int> _doubleRespinBonusEngineIndexes;
        private readonly IList<int> _bonusReelEngineIndexes;
        public Slot356IconEnumeratorComponent(
            int emptyIconId,
            IList<int> regularIconsIds,
            int reSpinsSlotMode,
            int reSpinsGiantReelSlotMode,
            Slot356SlotSwitcherConfig config,
            Slot317BonusReelConfig bonusReelConfig,
            ISlotSwitcherEngineConfig switcherConfig) : base()
        {
     
            _emptyIconId = emptyIconId;
            _regularIconsIds = regularIconsIds;
            _config = config;
            _bonusReelConfig = bonusReelConfig;
         
            // The mode ids come from _config, but the indexes come from switcherConfig. With a
            // Slot356SlotSwitcherConfig, an id it has no entry for throws KeyNotFoundException.
            _regularEngineIndexes = switcherConfig.GetModeEngineIndexes(_config.RegularSlotMode);
            _respinEngineIndexes = switcherConfig.GetModeEngineIndexes(reSpinsSlotMode);
            _bonusReelEngineIndexes = switcherConfig.GetModeEngineIndexes(reSpinsGiantReelSlotMode);
            // With a Slot356SlotSwitcherConfig, this combines the left and right bonus reel
            // engines into [8, 12].
            _doubleRespinBonusEngineIndexes = switcherConfig.GetModeEngineIndexes(_config.DoubleReSpinsBonusReelLeftId)
                .Concat(switcherConfig.GetModeEngineIndexes(_config.DoubleReSpinsBonusReelRightId)).ToList();

        }

        protected override Func<int, int> GetIconsRandomFunc(int index)
        {
            // The checks run in this order and the first match wins, so an index listed under
            // several modes takes the regular source.
            if (_regularEngineIndexes.Contains(index))
            {
                return x => _regularIconsIds.RandomElement();
            }

            if (_respinEngineIndexes.Contains(index))
            {
                // The function ignores its argument, so every call gives the same empty icon id.
                return x => _emptyIconId;
            }

            if (_bonusReelEngineIndexes.Contains(index) || _doubleRespinBonusEngineIndexes.Contains(index))
            {
                return x => _bonusReelConfig.IconsIds.RandomElement();
            }

            return base.GetIconsRandomFunc(index);
        }
    }
}
