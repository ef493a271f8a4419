namespace TelmeRia.Shared.SharedSlot.Sdk.Dto
{
    /// <summary>The machine's reels are ready to stop: the result of the spin.</summary>
    public class SpinReelsStoppedDto
    {
        public SharedSlotSpinResponse result { get; set; }
    }
}
