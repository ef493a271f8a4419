using System;
using TelmeRia.Slot.Components.ProgressPanel;

namespace TelmeRia.Slot.Slot.Slot166.Progress
{
    /// <summary>Slot 166's progress panel (and 170's): the progress the server counts, with no progress icons of its own.</summary>
    internal class Slot166ProgressPanel : ProgressPanel<Slot166ProgressPanelView>
    {
        public Slot166ProgressPanel(Slot166ProgressPanelView view) : base(view, Array.Empty<int>())
        {
        }
    }
}
