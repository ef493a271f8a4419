namespace TelmeRia.Shared.Slot.Config.NRE
{
    /// <summary>
    /// Defines the spin types. Is used as multiple values for some game settings.
    /// </summary>
    public enum SpinType
    {
        /// <summary>
        /// Regular base-game spin.
        /// </summary>
        Regular,
        REGULAR = Regular,

        /// <summary>
        /// Free spin. Triggered by a scatter and etc.
        /// </summary>
        FreeSpin,

        /// <summary>
        /// Re-spin. Indicates that during the base-game spin some winnings were received, and the base-game spin continues.
        /// </summary>
        ReSpin,

        // the names other machines give the same spin types
        RegularSpin = Regular,
        FreeSpins = FreeSpin,
        Free = FreeSpin,
        Base = Regular,
        Respin = ReSpin,
        FREE_SPINS = FreeSpin,
    }
}
