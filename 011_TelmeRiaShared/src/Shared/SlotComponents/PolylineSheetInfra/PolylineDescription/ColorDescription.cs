/*
 * Deserialized RGBA color of a polyline point, with each channel from 0 to 255.
 */
namespace TelmeRia.Shared.Slot.Components.PolylineSheetInfra.PolylineDescription
{
    public class ColorDescription
    {
        public byte R { get; set; }

        public byte G { get; set; }

        public byte B { get; set; }

        public byte A { get; set; }
    }
}
