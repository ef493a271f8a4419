using System.Linq;
using Monosyne.Scene.V3;

namespace TelmeRia.Core.AnimationActivators
{
    /// <summary>
    /// Plays a slot's feature animation over a reel: the feature scene holds a node for each reel (named by the name
    /// convention), played as a wild activator plays its wilds.
    /// </summary>
    public class FeatureActivator : WildActivator
    {
        public FeatureActivator(ControlNode feature, IReelAnimationNameConvention nameConvention)
            : base(GetReelNodes(feature, nameConvention), nameConvention)
        {
        }

        private static ControlNode[] GetReelNodes(ControlNode feature, IReelAnimationNameConvention nameConvention)
        {
            if (feature == null)
                return new ControlNode[0];
            var nodes = feature.Children.OfType<ControlNode>().ToList();
            var named = Enumerable.Range(0, nodes.Count)
                .Select(reel => nodes.FirstOrDefault(node => node.Id == nameConvention.GetIconName(reel)))
                .ToArray();
            return named.Any(node => node != null) ? named : nodes.ToArray();
        }
    }

    /// <summary>The names of the feature nodes ("feature_&lt;reel&gt;") and of their start states ("anim&lt;number&gt;").</summary>
    public class FeatureNameConvention : IReelAnimationNameConvention
    {
        public string GetIconName(int iconId) => "feature_" + iconId;

        public string GetStartStateName(int animationNumber) => "anim" + animationNumber;
    }
}
