/*
 * Request payload carrying the X and Y coordinates of a click.
 */
namespace Slots.Common.API.Model.SpotTheDiff
{
    public class SpotTheDiffUserClickRequest
    {
        public int coordinateX;
        public int coordinateY;
    }
}
