/*
 * Wheel settings: the holder and particle source names are fixed, and the durations and particle
 * delay can be changed.
 */
namespace TelmeRia.Slot.Slot.Slot321.Config;

public class Slot321WheelConfig
{
    public string Holder { get; } = "holder_particles";
    public int RotationDuration { get; set; } = 3000;
    public int WinDuration { get; set; } = 1000;
    public int FoldDuration { get; set; } = 1000;
    public string MultiplierParticleSource { get; } = "koko";
    public int MultiplierParticleAnimationDelay { get; set; } = 200;
}
