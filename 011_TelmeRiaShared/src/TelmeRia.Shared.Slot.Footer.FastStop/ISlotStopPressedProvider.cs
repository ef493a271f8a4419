/*
 * Reports whether stop has been pressed.
 */
namespace TelmeRia.Shared.Slot.Footer.FastStop
{
    public interface ISlotStopPressedProvider
    {
        bool HasStopPressed { get; }
    }
}
