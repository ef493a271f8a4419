/*
 * Four integers selecting a reel, an icon position, an icon index and an animation number.
 */
namespace TelmeRia.Slot.SlotCommon.Slot94;

public interface IReelActivatorParameters
{
    int ReelNumber { get; }
    int IconPosition { get; }
    int IconIndex { get; }
    int AnimationNumber { get; }
}
