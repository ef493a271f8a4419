namespace TelmeRia.Slot.Slot.Slot349.Sounds
{
    /// <summary>
    /// The re-spin modes by the mode id the spin response gives (Slot349ParamsConfig: RegularReSpinModeId,
    /// JackpotReSpinModeId, DoubleJackpotReSpinModeId); each has its background sound.
    /// </summary>
    internal enum ReSpinMode
    {
        Simple = 1,
        Jackpot = 2,
        MegaJackpot = 3
    }
}
