namespace TelmeRia.Slot.Slot.Slot261.Progress
{
    /// <summary>
    /// A progress read from the spin response: its value and size, whether it started anew (its value fell below the
    /// previous one), and the size of its next step.
    /// </summary>
    public class Slot261ProgressData
    {
        public Slot261ProgressData(int value, int size, bool isNew, int nextStepSize)
        {
            Value = value;
            Size = size;
            IsNew = isNew;
            NextStepSize = nextStepSize;
        }

        public int Value { get; }

        public int Size { get; }

        public bool IsNew { get; }

        public int NextStepSize { get; }

        public override bool Equals(object obj)
        {
            return obj is Slot261ProgressData other
                   && other.Value == Value
                   && other.Size == Size
                   && other.IsNew == IsNew
                   && other.NextStepSize == NextStepSize;
        }

        public override int GetHashCode()
        {
            return ((Value * 397 ^ Size) * 397 ^ NextStepSize) * 397 ^ (IsNew ? 1 : 0);
        }
    }
}
