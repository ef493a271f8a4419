/*
 * Slot99 parameters, unchanged from the default graphics slot parameters.
 */
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot99;

internal class Slot99SlotParams : DefaultGraphicsSlotParams
{
}
