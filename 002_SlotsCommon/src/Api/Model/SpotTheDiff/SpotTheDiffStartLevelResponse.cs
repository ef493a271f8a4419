namespace Slots.Common.API.Model.SpotTheDiff
{
    /// <summary>
    /// Represents the response structure containing information about the start level time of the STD game.
    /// </summary>
    public class SpotTheDiffStartLevelResponse
    {
        public long RemainingTime { get; set; }

        public int LevelId { get; set; }
    }
}
