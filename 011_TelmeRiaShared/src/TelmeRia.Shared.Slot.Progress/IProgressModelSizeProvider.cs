/*
 * Gives the progress model size as an int through a method.
 */
namespace TelmeRia.Shared.Slot.Progress
{
    public interface IProgressModelSizeProvider
    {
        int Size();
    }
}
