using TelmeRia.Slot.Components.ProgressPanel;

namespace TelmeRia.Slot.Slot.Slot138
{
    /// <summary>Drives the free spins panel with the common progress panel behaviour.</summary>
    internal class Slot138FreeSpinPanelComponent : ProgressPanelComponent<Slot138FreeSpinPanel>
    {
        public Slot138FreeSpinPanelComponent(Slot138FreeSpinPanel progressPanel, ISlotBonus progressBonus) : base(progressPanel, progressBonus)
        {
        }
    }
}
