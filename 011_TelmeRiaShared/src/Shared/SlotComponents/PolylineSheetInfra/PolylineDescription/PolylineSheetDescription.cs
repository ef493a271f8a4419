/*
 * Root of a deserialized polyline sheet, holding one entry per line.
 */
namespace TelmeRia.Shared.Slot.Components.PolylineSheetInfra.PolylineDescription
{
    public class PolylineSheetDescription
    {
        public PolylineDataDescription[] Lines { get; set; }
    }
}
