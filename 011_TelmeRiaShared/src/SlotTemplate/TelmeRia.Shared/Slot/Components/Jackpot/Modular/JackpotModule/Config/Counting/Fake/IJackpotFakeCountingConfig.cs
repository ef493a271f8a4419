/*
 * Supplies three int settings: a counting delta, a step amount and step delays.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Counting.Fake
{
    public interface IJackpotFakeCountingConfig
    {
        int CountingDelta { get; }

        int CountingStepAmount { get; }

        int CountingStepDelays { get; }
    }
}
