/*
 * Holds delays after the transform and after the message, a bat flight duration and a wild bat
 * turn id.
 */
namespace TelmeRia.Shared.Slot.SlotCommon.Slot276
{
    public interface ISlot276DraculaConfig
    {
        int DelayAfterDraculaTransform { get; }
        int DelayAfterShowMessage { get; }
        int FlightBatDuration { get; }
        int IdWildBatTurn { get; }
    }
}
