using TelmeRia.Slot.Common.Denomination;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot178.Denomination
{
    /// <summary>
    /// An icon of slot 178's denomination panel: its index on the panel and the tooltip it shows when it is switched on.
    /// </summary>
    internal class Slot178DenominationIconItem : DenominationItem
    {
        public int Id { get; set; }
        public ControlNode IconTooltip { get; set; }
    }
}
