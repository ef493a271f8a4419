using TelmeRia.Slot.Components.ProgressPanel;

namespace TelmeRia.Slot.Slot.Slot138
{
    /// <summary>The free spins panel's view: the common progress panel view (its module gives it no event aggregator).</summary>
    internal class Slot138FreeSpinPanelView : ProgressPanelView
    {
        public Slot138FreeSpinPanelView() : base(null)
        {
        }
    }
}
