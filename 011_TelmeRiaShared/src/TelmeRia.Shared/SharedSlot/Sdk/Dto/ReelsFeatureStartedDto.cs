namespace TelmeRia.Shared.SharedSlot.Sdk.Dto
{
    /// <summary>A reels feature that has started, with the bet it is played with.</summary>
    public class ReelsFeatureStartedDto : ReelsFeatureDto
    {
        public long bet { get; set; }
    }
}
