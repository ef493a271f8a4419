
/*
 * Extends ITrainSound with paired start and stop sound calls for the jackpot panel, the prize
 * selector and the flight to the wheel.
 */
namespace TelmeRia.Slot.Slot.Slot271.Wheel
{
    public interface IWheelSound : ITrainSound
    {
        void JackpotPanel();
        void JackpotPanelStop();
        void PrizeSelector();
        void PrizeSelectorStop();
        void FlightToWheel();
        void FlightToWheelStop();
    }
}
