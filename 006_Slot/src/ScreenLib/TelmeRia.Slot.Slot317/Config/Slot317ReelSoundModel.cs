namespace TelmeRia.Slot.Slot.Slot317.Config
{
    /// <summary>The keys of the 317 family's reel sound models (IReelSoundModel, keyed by these names).</summary>
    public enum Slot317ReelSoundModel
    {
        RegularSounds,
        FreeSpinsSounds
    }
}
