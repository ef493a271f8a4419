/*
 * Holds a long count that can be set, read, shown and hidden.
 */
namespace TelmeRia.Shared.Slot.Counters
{
    public interface ICounter
    {
        long CurrentValue { get; }

        void SetCount(long value);

        void Show();

        void Hide();
    }
}
