using System.Collections.Generic;
using TelmeRia.Slot.Components.ProgressPanel;

namespace TelmeRia.Slot.Slot.Slot138
{
    /// <summary>The free spins panel: the common progress panel that counts the purple free spins icons.</summary>
    internal class Slot138FreeSpinPanel : ProgressPanel<Slot138FreeSpinPanelView>
    {
        public Slot138FreeSpinPanel(Slot138FreeSpinPanelView view, List<int> progressIcons) : base(view, progressIcons)
        {
        }
    }
}
