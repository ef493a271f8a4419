/*
 * Pairs a NamedJackpot type with a setter for a long amount.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item
{
    public interface IJackpotControl
    {
        NamedJackpot Type { get; }

        void SetAmount(long amount);
    }
}
