/*
 * Deserialized polyline point: a position and a color. The constructor sets the color to opaque
 * white, so if deserialization never sets Color, the point keeps white.
 */
namespace TelmeRia.Shared.Slot.Components.PolylineSheetInfra.PolylineDescription
{
    public class PolylineItemDescription
    {
        public PolylineItemDescription()
        {
            Color = new ColorDescription()
            {
                R = 255,
                G = 255,
                B = 255,
                A = 255,
            };
        }

        public PointDescription Point { get; set; }

        public ColorDescription Color { get; set; }
    }
}
