/*
 * Gives each engine a random-icon function: the regular engine index gets random regular icons,
 * and every other engine gets the respin empty icon at every position.
 */
using System;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon.Slot242;

namespace TelmeRia.Slot.Slot.Slot242.IconEnumerator
{
    internal class Slot242IconEnumeratorComponent : MultiEngineIconEnumeratorComponent
    {
        private readonly Slot242Config _slotConfig;

        public Slot242IconEnumeratorComponent(Slot242Config slotConfig)
        {
            _slotConfig = slotConfig;
        }

        protected override Func<int, int> GetIconsRandomFunc(int index)
        {
            // The engine index is captured from the outer call, and the lambda's own argument i is
            // ignored.
            return i => index == _slotConfig.Regular.RegularEngineIndex
              ? Slot242Helper.GetRandomIcon(_slotConfig.Regular)
              : _slotConfig.Respins.EmptyIconId;
        }
    }
}
