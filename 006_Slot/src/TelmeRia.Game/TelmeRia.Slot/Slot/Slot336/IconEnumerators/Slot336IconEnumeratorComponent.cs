/*
 * Chooses, by engine index, how filler icons are picked for each reel engine in the multi-engine
 * slot.
 */
using System;
using System.Linq;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot336.Configs;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot336.IconEnumerators
{
    internal class Slot336IconEnumeratorComponent : MultiEngineIconEnumeratorComponent
    {
        private readonly Slot336SwitcherConfig _switcherConfig;
        private readonly ISlot336SlotConfig _baseConfig;

        public Slot336IconEnumeratorComponent(Slot336SwitcherConfig switcherConfig, ISlot336SlotConfig baseConfig)
        {
            _switcherConfig = switcherConfig;
            _baseConfig = baseConfig;
        }

        /// <summary>
        /// The checks run in order. Regular and free spin engines draw a random icon from the low
        /// and high icon lists combined. Engines of the base respin mode always show the empty
        /// icon. Any other index falls back to the base class.
        /// </summary>
        protected override Func<int, int> GetIconsRandomFunc(int index)
        {
            if (index == _switcherConfig.RegularSlotMode || index == _switcherConfig.FreeSpinSlotMode)
                return (x) => _baseConfig.LowIconIds.Concat(_baseConfig.HighIconIds).ToList().RandomElement();
            if (_switcherConfig.GetModeEngineIndexes(_switcherConfig.BaseReSpinSlotMode).Contains(index))
                return (x) => this._baseConfig.EmptyIconId;

            return base.GetIconsRandomFunc(index);
        }
    }
}
