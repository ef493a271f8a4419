namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Sticky
{
    /// <summary>
    /// The free spins engine modes whose sticky icon processors slot 376 registers; the processors are found by the
    /// mode's engine mode (Slot376FreeSpinsData.EngineMode as text), so the values are those engine modes.
    /// </summary>
    public static class FreeSpinConfigType
    {
        public const int Regular = 1;
        public const int Green = 2;
    }
}
