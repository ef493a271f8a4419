namespace TelmeRia.Core.AnimationActivators
{
    /// <summary>Starts and stops the animation of an icon on the reels (a wild, an anticipator, ...).</summary>
    public interface IReelAnimationActivator
    {
        /// <summary>The reel engine whose reels the animations play on.</summary>
        ReelEngine Engine { get; set; }

        void Start(int reelNumber, int iconPosition, int iconIndex, int animationNumber);
        void Stop(int reelNumber, int iconPosition, int iconIndex, int animationNumber);
        float AnimationDuration(int reelNumber, int iconPosition, int iconIndex, int animationNumber);
        void Deinitialize();
    }
}
