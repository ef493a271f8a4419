/*
 * Supplies a fixed progress model size of 10 to the spin progress model.
 */
namespace TelmeRia.Slot.Slot.Slot309.Progress
{
    using TelmeRia.Shared.Slot.Progress;

    public class Slot309ProgressModelSizeProvider : IProgressModelSizeProvider
    {
        public int Size()
        {
            return 10;
        }
    }
}
