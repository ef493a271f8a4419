namespace Slots.Common.API.Model.SpotTheDiff
{
    /// <summary>
    /// Represents the response structure containing information about a level in the Spot the Diff game.
    /// </summary>
    public class SpotTheDiffLevelInfoResponse
    {
        public int LevelId { get; set; }
        public string AssetName { get; set; }
        public int TargetElements { get; set; }
    }
}
