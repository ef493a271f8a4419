/*
 * Carries the chest progression update sent with each spin, with one entry for the left bowl and
 * one for the right.
 */
namespace TelmeRia.Slot.Slot.Slot361.Api.Dto.Spin
{
    public class Slot361ChestSpinProgressionDto
    {
        public Slot361UpdateChestStatesDto Update { get; set; }
    }

    public class Slot361UpdateChestStatesDto
    {
        public Slot361UpdateChestDto LeftBowl { get; set; }
        public Slot361UpdateChestDto RightBowl { get; set; }
    }

    /// <summary>
    /// Each bowl reports a delta and a running total, plus checkpoint arrays in matching delta and
    /// total forms.
    /// </summary>
    public class Slot361UpdateChestDto
    {
        public double Delta { get; set; }
        public double Total { get; set; }
        public double[] CheckPointsDelta { get; set; }
        public double[] CheckPointsTotal { get; set; }
    }
}
