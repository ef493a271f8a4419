/*
 * A counter shown on a scene node whose text is set directly as a string.
 */
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot290.Scatter.Counter
{
    public interface ISlot290IconFreeSpinCounter
    {
        AbstractNode Node { get; }

        void SetText(string text);
    }
}
