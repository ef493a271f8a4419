namespace TelmeRia.Slot.Slot.Slot148.RandomWild
{
    /// <summary>
    /// The random wild animations of slot 148: how many animated copies ("anim_{icon}_{index}") each random wild icon
    /// has; the reel index picks one of them (reel % AnimationCount).
    /// </summary>
    public interface IRandomWildAnimationParameters
    {
        int AnimationCount { get; }
    }
}
