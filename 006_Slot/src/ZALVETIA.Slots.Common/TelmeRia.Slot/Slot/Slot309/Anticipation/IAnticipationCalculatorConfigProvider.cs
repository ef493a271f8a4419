/*
 * Exposes one read-only property, GetConfig, that supplies an AnticipationCalculatorConfig; the
 * implementer decides where that config comes from.
 */
using TelmeRia.Shared.Slot.Anticipation.Calculator;

namespace TelmeRia.Slot.Slot.Slot309.Anticipation
{
    /// <summary>
    /// Provides <see cref="AnticipationCalculatorConfig"/>.
    /// </summary>
    public interface IAnticipationCalculatorConfigProvider
    {
        AnticipationCalculatorConfig GetConfig { get; }
    }
}
