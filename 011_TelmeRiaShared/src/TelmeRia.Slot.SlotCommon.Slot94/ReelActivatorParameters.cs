/*
 * Immutable carrier of four integers describing a reel activation. All four are set once through
 * the constructor and exposed as read-only properties for IReelActivatorParameters.
 */
namespace TelmeRia.Slot.SlotCommon.Slot94
{
  public class ReelActivatorParameters : IReelActivatorParameters
  {
    public int ReelNumber { get; private set; }

    public int IconPosition { get; private set; }

    public int IconIndex { get; private set; }

    public int AnimationNumber { get; private set; }

    public ReelActivatorParameters(int reelNumber, int iconPosition, int iconIndex, int animationNumber)
    {
      ReelNumber = reelNumber;
      IconPosition = iconPosition;
      IconIndex = iconIndex;
      AnimationNumber = animationNumber;
    }
  }
}
