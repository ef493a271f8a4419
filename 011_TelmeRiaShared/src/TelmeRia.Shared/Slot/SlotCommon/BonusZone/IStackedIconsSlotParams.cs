/*
 * Exposes the icon descriptions that a slot treats as stacked.
 */
using ReelsEngine;

using System.Collections.Generic;

namespace TelmeRia.Slot.SlotCommon;

internal interface IStackedIconsSlotParams
{
    List<IconDescr> StackedIcons { get; }
}
