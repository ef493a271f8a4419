namespace TelmeRia.Slot.Slot
{
    /// <summary>
    /// The free spins state of a Slot407-family spin; its member names are the condition ids the progression configs
    /// name (Slot408ProgressionConfig triggers on IsFreeSpinsStart).
    /// </summary>
    public class Slot407FreeSpinsModel
    {
        public bool IsFreeSpinsStart { get; set; }
    }
}
