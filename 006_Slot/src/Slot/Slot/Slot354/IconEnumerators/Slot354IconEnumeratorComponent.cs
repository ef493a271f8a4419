/*
 * Chooses, for each reel engine, how filler icons are generated. The regular and free-spin engine
 * draws random low or high icons, re-spin engines show only the empty icon, and every other engine
 * falls back to the base behaviour.
 */
using TelmeRia.Slot.MultiEngine;
using System;
using System.Linq;
using Monosyne.Ext.Utils;
using TelmeRia.Slot.Slot.Slot354.Configs;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot354.IconEnumerators
{
    internal class Slot354IconEnumeratorComponent : MultiEngineIconEnumeratorComponent
    {
        private readonly Slot354SlotSwitcherConfig _switcherConfig;
        private readonly Slot354ParamsConfig _baseConfig;
 
        public Slot354IconEnumeratorComponent(Slot354SlotSwitcherConfig switcherConfig, Slot354ParamsConfig baseConfig)
        {
            _switcherConfig = switcherConfig;
            _baseConfig = baseConfig;
        }
 
        protected override Func<int, int> GetIconsRandomFunc(int index)
        {
            // The engine index is compared directly with the mode value. This test runs first, so
            // it wins if that index is also listed as a re-spin engine.
            if (index == _switcherConfig.RegularAndFreeSpinSlotMode)
            {
                // The argument is ignored: the joined low and high list is rebuilt on each call
                // and one element is picked at random.
                return (x => _baseConfig.LowIconIds.Concat(_baseConfig.HighIconIds).ToList().RandomElement());
            }
 
            if (_switcherConfig.GetModeEngineIndexes(_switcherConfig.ReSpinSlotMode).Contains(index))
            {
                return x => _baseConfig.EmptyIconId;
            }
 
            return base.GetIconsRandomFunc(index);
        }
    }
}
