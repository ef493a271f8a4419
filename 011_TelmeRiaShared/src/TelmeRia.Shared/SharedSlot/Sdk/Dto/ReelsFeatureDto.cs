namespace TelmeRia.Shared.SharedSlot.Sdk.Dto
{
    /// <summary>The reels feature that a machine event (popup closed, feature started, restored or finished) is about.</summary>
    public class ReelsFeatureDto
    {
        public const string FREE_SPIN_STARTED = "FREE_SPIN_STARTED";
        public const string FREE_SPINS_FINISHED = "FREE_SPINS_FINISHED";
        public const string RESPIN_STARTED = "RESPIN_STARTED";
        public const string RESPIN_FINISH = "RESPIN_FINISH";

        public string Type { get; set; }

        public bool IsFreeSpins() => Type == FREE_SPIN_STARTED || Type == FREE_SPINS_FINISHED;

        public bool IsRespins() => Type == RESPIN_STARTED || Type == RESPIN_FINISH;

        public bool IsFreeSpinsOrRespins() => IsFreeSpins() || IsRespins();
    }
}
