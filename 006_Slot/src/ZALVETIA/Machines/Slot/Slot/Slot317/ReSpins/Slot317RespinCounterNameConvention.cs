/*
 * Supplies the respin counter panel's state names by overriding the Slot137 convention's three
 * state properties.
 */
using TelmeRia.Slot.Slot.Slot137;

namespace TelmeRia.Slot.Slot.Slot317.ReSpins
{
    internal class Slot317RespinCounterNameConvention : Slot137RespinCounterNameConvention
    {
        public override string PanelShowState => "default";
        public override string PanelUpdateState => "update";
        public override string PanelHideState => string.Empty;
    }
}
