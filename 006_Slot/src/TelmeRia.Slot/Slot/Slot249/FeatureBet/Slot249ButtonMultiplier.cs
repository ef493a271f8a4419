namespace TelmeRia.Slot.Slot.Slot249.FeatureBet
{
    /// <summary>
    /// The feature bet buttons' multipliers of the custom config ("ButtonMultiplierList"); the config keeps it
    /// and nothing reads its members yet.
    /// </summary>
    public class Slot249ButtonMultiplier
    {
    }
}
