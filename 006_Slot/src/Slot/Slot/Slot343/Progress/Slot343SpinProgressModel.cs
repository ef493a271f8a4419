/*
 * Adds a public way to change the inherited progress size after construction; used before
 * completion checks.
 */
using TelmeRia.Slot.Slot.Slot261.SpinProgress;
using TelmeRia.Slot.Slot.Slot309.Progress;

namespace TelmeRia.Slot.Slot.Slot343.Progress
{
    public class Slot343SpinProgressModel : Slot261SpinProgressModel
    {
        public Slot343SpinProgressModel(int progressSize) : base(progressSize)
        {
        }

        public void SetProgressSize(int size) => ProgressSize = size;
    }
}
