/*
 * Immutable pair of a progress value and its size.
 */
namespace TelmeRia.Slot.Slot.Slot307.Progress
{
  public class Slot307ProgressData
  {
    public int Size { get; }
    public int Value { get; }

    public Slot307ProgressData(int value, int size)
    {
      Value = value;
      Size = size;
    }
  }
}
