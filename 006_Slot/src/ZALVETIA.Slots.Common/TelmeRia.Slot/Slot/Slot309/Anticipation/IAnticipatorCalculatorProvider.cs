using TelmeRia.Shared.Slot.Anticipation;

namespace TelmeRia.Slot.Slot.Slot309.Anticipation
{
    /// <summary>
    /// Provides <see cref="IAnticipatorCalculator"/> dependening on the condition.
    /// </summary>
    public interface IAnticipatorCalculatorProvider
    {
        IAnticipatorCalculator GetAnticipatorCalculator { get; }
    }
}
