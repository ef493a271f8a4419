namespace TelmeRia.Slot.Slot.Slot370.Features.FlyingPeppers.Data
{
    public class Slot370WheelProgressData
    {
        /// <summary>
        /// How many of the player's checkpoints the bowl progress has passed.
        /// </summary>
        public int Checkpoint { get; set; }

        public double Total { get; set; }

        public double Delta { get; set; }
    }
}
