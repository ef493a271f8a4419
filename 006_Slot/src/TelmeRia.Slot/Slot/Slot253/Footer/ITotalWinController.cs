namespace TelmeRia.Slot.Slot.Slot253.Footer
{
    /// <summary>Shows the total win in the footer.</summary>
    public interface ITotalWinController
    {
        void SetTotalWin(long value);
    }
}
