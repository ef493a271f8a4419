using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Components
{
    /// <summary>
    /// The background of a machine without re-spins: the free spins' background ("fs") while free spins go on, the
    /// regular one ("default") otherwise.
    /// </summary>
    public class FreeSpinsBackgroundComponent : CustomBackgroundComponent
    {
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
