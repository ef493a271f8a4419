/*
 * Album group background control with its scene root, a holder for background content and a call
 * to show the intro animation.
 */
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.GroupPages
{
    public interface IAlbumGroupBackgroundUiControl
    {
        AbstractNode Scene { get; }
        ContainerNode BackgroundHolder { get; }
        void ShowIntroAnimation();
    }
}
