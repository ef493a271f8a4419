/*
 * Exposes the container node that holds an animation.
 */
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.AnimationActionPopup
{
    public interface IAnimationHolderUI
    {
        ContainerNode AnimationHolder { get; }
    }
}
