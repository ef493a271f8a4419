namespace TelmeRia.Slot.Slot.Slot401
{
    /// <summary>The names the machine's registrations go by.</summary>
    internal static class Slot401SlotMachineConfiguration
    {
        /// <summary>The reel sound model of the free spins and re-spins.</summary>
        public const string FreeSpinsSounds = "FreeSpinsSounds";
    }
}
