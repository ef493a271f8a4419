namespace TelmeRia.Shared.SharedSlot.Sdk.Dto
{
    /// <summary>A gesture on the reels area that the machine did not handle ("Swipe" or "Touch").</summary>
    public class ReelsAreaUnhandledGestureDto
    {
        public GestureTypeDto type { get; set; }

        public class GestureTypeDto
        {
            public string typeId { get; set; }
        }
    }
}
