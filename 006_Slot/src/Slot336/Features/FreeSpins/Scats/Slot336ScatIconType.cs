/*
 * Scat icon colour keys, each equal to its own constant name through nameof.
 */
namespace TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Scats;

public static class Slot336ScatIconType
{
    public const string Red = nameof(Red);
    public const string Green = nameof(Green);
    public const string Blue = nameof(Blue);
}
