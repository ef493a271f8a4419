using Monosyne.Scene.V3;

namespace TelmeRia.Core.AnimationActivators
{
    /// <summary>
    /// Plays the anticipation of a reel on that reel's anticipator node (anticipators[reel]), as a wild activator
    /// plays a reel's wild: shown and put in the animation's state when started, back to its initial state when stopped.
    /// </summary>
    public class AnticipatorActivator : WildActivator
    {
        public AnticipatorActivator(ControlNode[] anticipators, IReelAnimationNameConvention nameConvention)
            : base(anticipators, nameConvention)
        {
        }
    }
}
