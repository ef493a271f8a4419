using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot137
{
    /// <summary>
    /// The background of 137 and the machines built on it: the free spins' background while free spins go on, the
    /// regular one otherwise (the background node's "fs" and "default" states).
    /// </summary>
    public class Slot137FreeSpinBackgroundComponent : CustomBackgroundComponent
    {
        public Slot137FreeSpinBackgroundComponent()
        {
        }

        protected override void ChangeBackground(SpinResponse current, SpinResponse previous)
        {
            if (current.FreeSpins.Count > 0)
            {
                ShowFreeSpinBackground();
            }
            else
            {
                ShowRegularBackground();
            }
        }
    }
}
