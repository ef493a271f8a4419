/*
 * Carries the chest state at game start for the left and right bowls, each with a target, a
 * current value, and checkpoint arrays.
 */
namespace TelmeRia.Slot.Slot.Slot361.Api.Dto.StartGame
{
    public class Slot361ChestProgressionDto
    {
        public Slot361ChestStatesDto State { get; set; }
    }

    public class Slot361ChestStatesDto
    {
        public Slot361ChestDto LeftBowl { get; set; }
        public Slot361ChestDto RightBowl { get; set; }
    }

    public class Slot361ChestDto
    {
        public double Target { get; set; }
        public double Current { get; set; }
        public double[] CheckPoints { get; set; }
        public double[] UserCheckPoints { get; set; }
    }
}
