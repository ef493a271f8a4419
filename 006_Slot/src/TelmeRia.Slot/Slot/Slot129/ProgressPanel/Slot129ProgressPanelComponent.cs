using TelmeRia.Slot.Components.ProgressPanel;

namespace TelmeRia.Slot.Slot.Slot129.ProgressPanel
{
    /// <summary>Drives 129's progress panel and its bonus with the common progress panel behaviour.</summary>
    internal class Slot129ProgressPanelComponent : ProgressPanelComponent<Slot129ProgressPanel>
    {
        public Slot129ProgressPanelComponent(Slot129ProgressPanel progressPanel, ISlotBonus progressBonus) : base(progressPanel, progressBonus)
        {
        }
    }
}
