namespace TelmeRia.Shared.SharedSlot.Sdk.Dto
{
    /// <summary>The start of a spin's reward cycle: the base win of the spin.</summary>
    public class SpinRewardCycleStartedDto
    {
        public long baseWin { get; set; }
    }

    /// <summary>One reward animation of a spin's reward cycle: the reward it adds.</summary>
    public class SpinRewardAnimationDto
    {
        public long reward { get; set; }
    }
}
