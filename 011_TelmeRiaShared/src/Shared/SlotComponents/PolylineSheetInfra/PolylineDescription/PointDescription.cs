/*
 * Deserialized integer X and Y coordinates of a polyline point.
 */
namespace TelmeRia.Shared.Slot.Components.PolylineSheetInfra.PolylineDescription
{
    public class PointDescription
    {
        public int X { get; set; }

        public int Y { get; set; }
    }
}
