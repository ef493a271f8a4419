namespace TelmeRia.Shared.SharedSlot.Events
{
    /// <summary>Asks the shared slot's machine for a spin (free spins, auto spins, a tap on the reels).</summary>
    public class RequestSpinEvent
    {
    }
}
