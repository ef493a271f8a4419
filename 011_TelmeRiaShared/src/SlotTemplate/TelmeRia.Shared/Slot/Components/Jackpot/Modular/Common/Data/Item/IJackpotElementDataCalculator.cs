/*
 * Pairs a NamedJackpot type with a method that produces JackpotItemData.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Item
{
    using TelmeRia.Shared.Slot.Components.Jackpot;

    public interface IJackpotElementDataCalculator
    {
        NamedJackpot Type { get; }

        JackpotItemData GetData();
    }
}
