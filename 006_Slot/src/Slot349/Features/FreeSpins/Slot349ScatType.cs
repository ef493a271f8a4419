/*
 * Slot 349 scat kinds, a value or a multiplier; Value is the default.
 */
namespace TelmeRia.Slot.Slot.Slot349.Features.FreeSpins;

public enum Slot349ScatType
{
    Value,
    Multiplier
}
