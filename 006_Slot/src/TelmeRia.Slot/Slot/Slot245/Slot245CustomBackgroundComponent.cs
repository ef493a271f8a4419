using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot245
{
    /// <summary>The background of slot 245 (and 288): regular, free spins and re-spins states of one background node.</summary>
    public class Slot245CustomBackgroundComponent : CustomBackgroundComponent
    {
        public Slot245CustomBackgroundComponent(string backgroundId = "background",
            string regularBackground = "default",
            string freeSpinBackground = "fs",
            string respinBackground = "respin")
            : base(backgroundId, regularBackground, freeSpinBackground, respinBackground)
        {
        }
    }
}
