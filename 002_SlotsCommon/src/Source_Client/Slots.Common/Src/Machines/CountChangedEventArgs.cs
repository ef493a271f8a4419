using System;

namespace Slots.Common.Machines
{
  /// <summary>What a plugin tells when its points, experience or experience multiplier changed: the new count.</summary>
  public class CountChangedEventArgs : EventArgs
  {
    public CountChangedEventArgs(double count, bool animated)
    {
      Count = count;
      Animated = animated;
    }

    public double Count { get; }

    /// <summary>Whether the change is to be shown animated.</summary>
    public bool Animated { get; }
  }
}
