/*
 * Wraps a single jackpot amount as an immutable value.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data
{
    public class JackpotItemData
    {
        public long Amount { get; }

        public JackpotItemData(long amount)
        {
            Amount = amount;
        }
    }
}
