/*
 * Collects a list of sticked icons and returns interval actions for the multiplier, the icon
 * flight and a forced-finish multiplier animation, plus a Clear reset.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot262.StickyIcons.Multiplier
{
    internal interface ISlot262RespinMultiplierAnimator
    {
        void AddIcons(List<Slot262StickedIcon> icons);
        AbstractIntervalAction GetMultiplierAnimation();
        AbstractIntervalAction GetIconFlyAnimation();
        AbstractIntervalAction GetForceFinishMultiplierAnimation();
        void Clear();
    }
}
