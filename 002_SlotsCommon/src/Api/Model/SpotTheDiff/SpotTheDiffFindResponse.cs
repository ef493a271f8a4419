/*
 * Find result: a coordinate rectangle, a found-element count and a stage-finished flag.
 */
namespace Slots.Common.API.Model.SpotTheDiff
{
    public class SpotTheDiffFindResponse
    {
        public SpotTheDiffCoordinatesResponse Coordinates { get; set; }
        public int FoundElements { get; set; }
        public bool IsStageFinished { get; set; }
    }
}
