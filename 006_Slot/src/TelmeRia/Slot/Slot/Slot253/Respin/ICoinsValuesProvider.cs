namespace TelmeRia.Slot.Slot.Slot253.Respin
{
    /// <summary>The value of a coin icon of slot 253 at the current bet.</summary>
    public interface ICoinsValuesProvider
    {
        double GetValue(int iconId);
    }
}
