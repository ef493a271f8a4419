/*
 * Crafting background with an image holder and calls for the found and not-found content states.
 */
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.Crafting
{
    public interface IBackgroundUiControl
    {
        ContainerNode BackgroundImgHolder { get; }
        void BackgroundContent_Found();
        void BackgroundContent_NotFound();
    }
}
