/*
 * Converts a deserialized sheet description into a Monosyne PolylineSheet. Each line becomes a
 * PolylinePoints, and each point becomes a Vector2D position and an RGBA Color, keeping array
 * order.
 */
namespace TelmeRia.Shared.Slot.Components.PolylineSheetInfra.Loader
{
    using Monosyne;
    using Monosyne.Polyline;
    using PolylineDescription;
    using System.Linq;

    public class PolylineSheetConvertor
    {
        public PolylineSheet Convert(PolylineSheetDescription polylineSheetDescription)
        {
            // Null Lines or Points arrays make the LINQ Select throw ArgumentNullException.
            return new PolylineSheet(polylineSheetDescription.Lines.Select(dataDescription => new PolylinePoints(dataDescription.Points.Select(ConvertToPoint).ToArray())).ToArray());
        }

        private static PolylinePoint ConvertToPoint(PolylineItemDescription pointDescription)
        {
            var point = pointDescription.Point;
            var vector = new Vector2D(point.X, point.Y);
            var colorObject = pointDescription.Color;
            // Channels are copied unchanged. An item with no color entry keeps the opaque white
            // that its constructor set.
            var color = new Color(colorObject.R, colorObject.G, colorObject.B, colorObject.A);

            return new PolylinePoint(vector, color);
        }
    }
}
