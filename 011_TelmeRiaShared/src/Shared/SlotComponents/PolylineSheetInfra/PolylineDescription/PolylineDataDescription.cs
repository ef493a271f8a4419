/*
 * One deserialized polyline, with its points in array order.
 */
namespace TelmeRia.Shared.Slot.Components.PolylineSheetInfra.PolylineDescription
{
    public class PolylineDataDescription
    {
        public PolylineItemDescription[] Points { get; set; }
    }
}
