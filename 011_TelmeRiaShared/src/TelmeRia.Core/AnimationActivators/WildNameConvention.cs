namespace TelmeRia.Core.AnimationActivators
{
    /// <summary>The names of the wild nodes ("wild_&lt;icon id&gt;") and of their start states ("anim&lt;number&gt;").</summary>
    public class WildNameConvention : IReelAnimationNameConvention
    {
        public string GetIconName(int iconId) => "wild_" + iconId;

        public string GetStartStateName(int animationNumber) => "anim" + animationNumber;
    }
}
