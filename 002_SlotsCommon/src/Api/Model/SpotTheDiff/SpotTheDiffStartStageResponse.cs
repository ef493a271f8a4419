/*
 * Response holding a single integer count of remaining tiles.
 */
namespace Slots.Common.API.Model.SpotTheDiff
{
    public class SpotTheDiffStartStageResponse
    {
        public int RemainingTiles { get; set; }
    }
}
