/*
 * Describes one free spin mode: its id and name, its engine mode index, and its feature flags.
 */
namespace TelmeRia.Slot.Slot.Slot376.Model.FreeSpins;

public class Slot376FreeSpinsData
{
    public int Id { get; set; }
    public string Mode { get; set; } = null!;

    public int EngineMode { get; set; }
    public bool IsExtendedGridMode { get; set; }
    public bool IsPowerMode { get; set; }
    public bool HasCustomProgression { get; set; }
}
