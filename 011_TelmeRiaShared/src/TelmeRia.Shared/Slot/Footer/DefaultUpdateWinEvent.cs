namespace TelmeRia.Shared.Slot.Footer
{
    /// <summary>Tells the footer to show this win amount in its win box (0: no win).</summary>
    public class DefaultUpdateWinEvent
    {
        public double Amount { get; }

        public DefaultUpdateWinEvent(double amount)
        {
            Amount = amount;
        }
    }
}
