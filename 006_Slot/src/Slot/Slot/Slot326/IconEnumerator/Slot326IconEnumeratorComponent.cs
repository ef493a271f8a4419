/*
 * Picks the random-icon function per reel engine index. The regular-mode engine draws from the low
 * and high icon ids together, re-spin mode engines always get the empty icon, and any other index
 * uses the base behaviour.
 */
using System;
using System.Linq;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot326.Config;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot326.IconEnumerator
{
    class Slot326IconEnumeratorComponent : MultiEngineIconEnumeratorComponent
    {
        private readonly ISlotSwitcherModesEngineConfig _switcherConfig;
        private readonly ISlot326BaseConfig _baseConfig;

        public Slot326IconEnumeratorComponent(ISlotSwitcherModesEngineConfig switcherConfig, ISlot326BaseConfig baseConfig)
        {
            _switcherConfig = switcherConfig;
            _baseConfig = baseConfig;
        }

        protected override Func<int, int> GetIconsRandomFunc(int index)
        {
            if (index == _switcherConfig.RegularSlotMode)
            {
                // The argument is ignored and the combined list is rebuilt on each draw; e.g. 4
                // low and 5 high ids give each a 1-in-9 chance, with a duplicated id counted
                // twice.
                return x => (_baseConfig.LowIconIds.Concat(_baseConfig.HighIconIds)).ToList().RandomElement();
            }

            // Checked after the regular mode, so an index matching both gets random icons.
            if (_switcherConfig.GetModeEngineIndexes(_switcherConfig.RespinSlotMode).Contains(index))
            {
                return x => _baseConfig.EmptyIconId;
            }

            return base.GetIconsRandomFunc(index);
        }
    }
}
