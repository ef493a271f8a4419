using TelmeRia.Slot.Components.ProgressPanel;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot166.Progress
{
    /// <summary>Slot 166's progress panel view (and 170's): the common progress panel view.</summary>
    internal class Slot166ProgressPanelView : ProgressPanelView
    {
        public Slot166ProgressPanelView(IEventAggregator eventAggregator) : base(eventAggregator)
        {
        }
    }
}
