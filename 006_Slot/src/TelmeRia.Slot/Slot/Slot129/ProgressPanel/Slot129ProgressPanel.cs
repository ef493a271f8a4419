using System.Collections.Generic;
using TelmeRia.Slot.Components.ProgressPanel;

namespace TelmeRia.Slot.Slot.Slot129.ProgressPanel
{
    /// <summary>The progress panel of 129 and the machines built on it (135, 140): the common panel on 129's view.</summary>
    internal class Slot129ProgressPanel : ProgressPanel<Slot129ProgressPanelView>
    {
        public Slot129ProgressPanel(Slot129ProgressPanelView view, List<int> progressIcons) : base(view, progressIcons)
        {
        }
    }
}
