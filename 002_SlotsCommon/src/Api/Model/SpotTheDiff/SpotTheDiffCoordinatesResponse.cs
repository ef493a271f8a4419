/*
 * Rectangle given by an X/Y coordinate pair plus width and height, all integers.
 */
namespace Slots.Common.API.Model.SpotTheDiff
{
    public class SpotTheDiffCoordinatesResponse
    {
        public int CoordinateX { get; set; }
        public int CoordinateY { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
