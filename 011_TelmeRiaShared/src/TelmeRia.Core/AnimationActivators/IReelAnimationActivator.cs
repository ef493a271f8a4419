namespace TelmeRia.Core.AnimationActivators
{
    /// <summary>Starts and stops the animation of an icon on the reels (a wild, an anticipator, ...).</summary>
    public interface IReelAnimationActivator
    {
        void Start(int reelNumber, int iconPosition, int iconIndex, int animationNumber);
        void Stop(int reelNumber, int iconPosition, int iconIndex, int animationNumber);
        float AnimationDuration(int reelNumber, int iconPosition, int iconIndex, int animationNumber);
        void Deinitialize();
    }
}
