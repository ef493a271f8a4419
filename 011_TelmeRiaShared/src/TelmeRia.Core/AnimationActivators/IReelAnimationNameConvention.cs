namespace TelmeRia.Core.AnimationActivators
{
    /// <summary>Names the nodes and states of an animated reel object: the node of an icon, the state of an animation number.</summary>
    public interface IReelAnimationNameConvention
    {
        string GetIconName(int iconId);

        string GetStartStateName(int animationNumber);
    }
}
