namespace TelmeRia.Shared.SharedSlot.Sdk.Dto
{
    /// <summary>A reels feature that has started or is restored, with the win it has gathered so far.</summary>
    public class SharedSlotReelsFeatureStartedModel : ReelsFeatureDto
    {
        public long AccumulatedWin { get; set; }
    }
}
