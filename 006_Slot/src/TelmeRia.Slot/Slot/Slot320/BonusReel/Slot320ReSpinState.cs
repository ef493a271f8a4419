/*
 * Respin bonus reel progress value; Clone copies it so callers can change the copy without
 * touching the held state.
 */
namespace TelmeRia.Slot.Slot.Slot320.BonusReel
{
    public class Slot320ReSpinState
    {
        public int BonusReelState { get; set; }

        public Slot320ReSpinState Clone()
        {
            return new Slot320ReSpinState
            {
                BonusReelState = BonusReelState
            };
        }
    }
}
