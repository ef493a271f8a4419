/*
 * Request payload naming the stage to start by its integer id.
 */
namespace Slots.Common.API.Model.SpotTheDiff
{
    public class SpotTheDiffStartStageRequest
    {
        public int stageId;
    }
}
