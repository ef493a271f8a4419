/*
 * Exposes the bonus icon ids as a plain integer list.
 */
namespace TelmeRia.Slot.SlotCommon;

using System.Collections.Generic;

internal interface ICustomBonusGraphicsSlotParams
{
    List<int> BonusIconsList { get; }
}
