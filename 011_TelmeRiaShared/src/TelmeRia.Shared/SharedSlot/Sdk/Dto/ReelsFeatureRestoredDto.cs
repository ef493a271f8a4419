namespace TelmeRia.Shared.SharedSlot.Sdk.Dto
{
    /// <summary>A reels feature that is restored when the machine opens, with the bet it is played with.</summary>
    public class ReelsFeatureRestoredDto : ReelsFeatureDto
    {
        public long bet { get; set; }
    }
}
