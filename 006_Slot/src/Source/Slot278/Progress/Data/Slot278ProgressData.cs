/*
 * Immutable progress snapshot holding the current value, the capacity, and whether the value
 * dropped below the previous one (IsNew).
 */
namespace TelmeRia.Slot.Slot.Slot278.Progress.Data
{
    public class Slot278ProgressData
    {
        public int Value { get; }
        public int Size { get; }
        public bool IsNew { get; }

        public Slot278ProgressData(int value, int size, bool isNew)
        {
            Value = value;
            Size = size;
            IsNew = isNew;
        }
    }
}
