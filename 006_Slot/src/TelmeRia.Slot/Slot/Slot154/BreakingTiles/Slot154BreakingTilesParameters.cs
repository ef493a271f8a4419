/*
 * Fixed timing: per-tile stagger step 5, flight 1000 milliseconds.
 */
namespace TelmeRia.Slot.Slot.Slot154.BreakingTiles
{
    public class Slot154BreakingTilesParameters : IBreakingTilesParameters
    {
        public int Delay => 5;
        public int FlyDuration => 1000;
    }
}
