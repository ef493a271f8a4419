/*
 * Placeholders that receive dynamically loaded assets in the album recompletion popup: the
 * background, plus a background holder and a content holder for each of the not-now and lets-go
 * buttons.
 */
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.RecompletionPopup
{
    public interface IDynamicAssetsAlbumRecompletionPopup
    {
        ContainerNode BackgroundPlaceHolder { get; }
        ContainerNode NotNowButtonBackgroundPlaceholder { get; }
        ContainerNode NotNowButtonPlaceholder { get; }
        ContainerNode LetsGoButtonBackgroundPlaceholder { get; }
        ContainerNode LetsGoButtonPlaceholder { get; }
    }
}
